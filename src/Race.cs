/*
 * Runs the app as a message-loop context that needs no main form. A launch timer shows car windows
 * at random gaps, a second timer stops launching after raceLength seconds, and a sound resource
 * starts playing. Each car is a Form1 that its own Animator moves from off the left edge to off
 * the right edge along the bottom of the primary screen. When an animation finishes, its window
 * closes and is counted, and the app exits once the count of cars that left equals the count that
 * entered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaceCar
{
    public class Race : ApplicationContext
    {
        private int raceLength = 12; //seconds
        private Timer raceTimer;
        private bool keepShowingCars = true;
        private Random random;
        private Timer totalTimer;
        private int carsEnteredCount = 0;
        private int carsLeftCount = 0;

        public Race()
        {
            random = new Random();

            raceTimer = new Timer();
            raceTimer.Interval = 500;
            raceTimer.Tick += new EventHandler(raceTimer_Tick);
            // The first car appears after 500 ms; raceTimer_Tick sets every later gap.
            raceTimer.Start();

            totalTimer = new Timer();
            totalTimer.Interval = raceLength * 1000;
            totalTimer.Tick += new EventHandler(totalTimer_Tick);
            totalTimer.Start();

            System.Media.SoundPlayer snd = new System.Media.SoundPlayer(Properties.Resources.cars);
            snd.Play();
        }

        private void raceTimer_Tick(object sender, EventArgs e)
        {
            if (keepShowingCars)
            {
                EnterRacer();
                // Random.Next excludes its upper bound, so the next gap is 10 to 499 ms.
                raceTimer.Interval = random.Next(10, 500);
            }
        }

        private void totalTimer_Tick(object sender, EventArgs e)
        {
            // Once this is false, any later launch tick adds no car.
            keepShowingCars = false;
            raceTimer.Stop();
        }

        private void EnterRacer()
        {
            const int IMAGE_WIDTH = 200;
            const int IMAGE_HEIGHT = 64;

            // With a working area 1040 pixels high, the car starts at (-200, 988), fully past the
            // left edge.
            Point startPoint = new Point(0 - IMAGE_WIDTH, Screen.PrimaryScreen.WorkingArea.Height - IMAGE_HEIGHT + 12); //12 pixels lower so bottom of image is not visible (transparent border);
            Point finishPoint = new Point(Screen.PrimaryScreen.WorkingArea.Width + IMAGE_WIDTH, startPoint.Y);

            Form1 form = new Form1();
            form.Show();
            form.Location = startPoint;

            // At 120 fps, a 500 ms run works out to 60 frames.
            Animator animator = new Animator(form, 120);

            // Each car takes 450 to 549 ms, so the cars cross at slightly different speeds.
            int millisecondsToComplete = random.Next(450, 550);
            animator.Animate(startPoint, finishPoint, millisecondsToComplete);

            // Subscribing after Animate still works because ticks run on this same UI thread and
            // cannot fire before this method returns. A car that has crossed closes its window
            // before it is counted.
            animator.AnimationFinished += (sender, e) => form.Close();
            animator.AnimationFinished += new Animator.AnimationFinishedEventHandler(animator_AnimationFinished);
            carsEnteredCount += 1;
        }

        void animator_AnimationFinished(object sender, EventArgs e)
        {
            carsLeftCount += 1;

            // The app exits whenever the leaving count catches up with the entered count, so it
            // only waits for cars that have already been launched.
            if (carsLeftCount == carsEnteredCount)
            {
                Application.Exit();
            }
        }
    }
}
