// Stand-in for the WindowsFormsAero glass library: only the members RaceCar calls, with no
// desktop composition behind them.
using System.Windows.Forms;

namespace WindowsFormsAero.Dwm.Helpers
{
    /// <summary>
    /// A plain form that the glass sheet is laid over.
    /// </summary>
    public class GlassForm : Form
    {
    }
}

namespace WindowsFormsAero.Dwm
{
    /// <summary>
    /// Turns on glass for a form.
    /// </summary>
    public static class DwmManager
    {
        /// <summary>
        /// Glass over the whole client area: the form's background colour becomes see-through.
        /// </summary>
        public static void EnableGlassSheet(Form form)
        {
            form.TransparencyKey = form.BackColor;
        }
    }
}
