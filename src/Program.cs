using System;
using System.Windows.Forms;

namespace RaceCar
{
    /// <summary>
    /// Starts the race; the program ends when Race exits the application.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Race());
        }
    }
}
