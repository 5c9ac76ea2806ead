using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaceCar
{
    /// <summary>
    /// Moves a form in a straight line with a WinForms timer, taking a fixed pixel step each tick.
    /// </summary>
    public class Animator
    {
        public delegate void AnimationFinishedEventHandler(object sender, EventArgs e);

        //define events that form will interact with
        public event AnimationFinishedEventHandler AnimationFinished;

        //total amount of time to animate
        private int totalDuration = 500; //milliseconds

        //this determine number of steps in animation (total frames is this * second)
        private int fps = 60;

        private int oldX = 0;
        private int oldY = 0;
        private int newX = 0;
        private int newY = 0;

        private int currentX = 0;
        private int currentY = 0;

        //Total number of frames in animation
        private int totalFrames;

        //distance needed to animate from start and end points
        private int distanceX = 0;
        private int distanceY = 0;

        //form that will be animated and timer to handle animation positioning
        private Form1 form;
        private Timer AnimationTimer;

        /// <summary>
        /// The fps only sets how many frames are computed; the real pace depends on the timer
        /// interval.
        /// </summary>
        public Animator(Form1 formToAnimate, int framesPerSecond)
        {
            //set fps for animation
            fps = framesPerSecond;
            //set form that will be animated and needed variables
            form = formToAnimate;

            //create timer and associated event to handle animation
            AnimationTimer = new Timer();
            AnimationTimer.Tick += new EventHandler(AnimationTimer_Tick);
        }

        private void CalculateTotalFrames()
        {
            //calculate total frames from total duration and fps
            // E.g. 120 fps over 500 ms gives 60 frames.
            totalFrames = (int)Math.Round(fps * (totalDuration / 1000f));

        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            AnimationStep(form);
        }

        public void Animate(Point startPoint, Point finishPoint, int totalDurationMilliseconds)
        {
            //this handler starts the timer
            totalDuration = totalDurationMilliseconds;

            // Integer division: 500 / 120 gives 4 ms. Timer.Interval must be above zero, so the
            // duration must be at least fps milliseconds.
            AnimationTimer.Interval = totalDuration / fps;

            CalculateTotalFrames();

            //set start point variables and finish point variables and current position variables
            oldX = startPoint.X;
            oldY = startPoint.Y;
            newX = finishPoint.X;
            newY = finishPoint.Y;

            currentX = oldX;
            currentY = oldY;

            // A 1920-wide screen gives 1920 + 200 - (-200) = 2320 pixels in X; Y stays the same,
            // so distanceY is 0.
            distanceX = newX - oldX;
            distanceY = newY - oldY;

            AnimationTimer.Start();
        }

        private void AnimationStep(Form1 form)
        {
            //calculates the position to move the form to based on current position.
            float oneFrameDistanceX = (float)distanceX / totalFrames;
            float oneFrameDistanceY = (float)distanceY / totalFrames;

            // The step is rounded once and applied every tick: 2320 / 60 = 38.67 becomes 39, so
            // the path only approximately hits the target. A zero-distance axis gets a step of 0
            // and does not move.
            int oneFrameDistanceXRounded = Math.Abs((int)Math.Round(oneFrameDistanceX));
            int oneFrameDistanceYRounded = Math.Abs((int)Math.Round(oneFrameDistanceY));

            //move in X direction
            if (currentX < newX)
            {
                //moving to right
                currentX += oneFrameDistanceXRounded;
            }
            else
            {
                if (currentX > newX)
                {
                    //moving to left
                    currentX -= oneFrameDistanceXRounded;
                }
            }

            //move in Y direction
            if (currentY < newY)
            {
                //moving down
                currentY += oneFrameDistanceYRounded;
            }
            else
            {
                if (currentY > newY)
                {
                    //moving up
                    currentY -= oneFrameDistanceYRounded;
                }
            }

            //set location for animation frame
            form.Location = new Point(currentX, currentY);
            
            //determine if animation end point has been reached,
            //if so, stop timer and raise event
            //with wider tolerance for X to compensate for odd rounding on last frame
            if (((currentX > newX - oneFrameDistanceXRounded - 2) && (currentX < newX + oneFrameDistanceXRounded + 2)) || (currentX == newX))
            {
                // A tolerance of step + 2 on each side catches the last frame even if rounding
                // would overshoot. With a 39 px step, the end is reached within 41 px of the
                // target.
                if (((currentY > newY - oneFrameDistanceYRounded -2) && (currentY < newY + oneFrameDistanceYRounded + 2)) || (currentY == newY))
                {
                    //animation stopped, goto end point and call event
                    AnimationTimer.Stop();
                    // Snap to the exact finish so any rounding drift is removed before listeners
                    // are told.
                    form.Location = new Point(newX, newY);
                    // Raised with no null check, so a handler must already be attached by the time
                    // the first tick finishes.
                    AnimationFinished(this, null);
                }
            }
            
        }

        
    }
}
