using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Race calls Application.Exit, which closes every window of the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaceCar.Tests
{
    /// <summary>
    /// The race and a car's crossing, each run in a message loop of its own.
    /// </summary>
    public class RaceTests
    {
        [Fact]
        public void RaceEndsByItselfOnceTheTwelveSecondsAreOver()
        {
            Stopwatch watch = Stopwatch.StartNew();
            int mostOpen = 0;
            Assert.True(RunsToEnd(() =>
            {
                System.Windows.Forms.Timer counter = new System.Windows.Forms.Timer();
                counter.Interval = 100;
                counter.Tick += (sender, e) => mostOpen = System.Math.Max(mostOpen, Application.OpenForms.Count);
                counter.Start();
                Application.Run(new Race());
                counter.Dispose();
            }, 30000), "the race never ended");
            Assert.InRange(watch.ElapsedMilliseconds, 12000, 30000);
            // A car that has crossed is closed, so only the cars still on their way stay open.
            Assert.InRange(mostOpen, 1, 20);
        }

        [Fact]
        public void CarEndsExactlyOnTheFinishPoint()
        {
            // Right and down, then left and up.
            Assert.Equal(new Point(400, 100), Cross(new Point(-200, 0), new Point(400, 100)));
            Assert.Equal(new Point(-200, 0), Cross(new Point(400, 100), new Point(-200, 0)));
        }

        // Animates a car window from start to finish; null when AnimationFinished was never raised.
        private static Point? Cross(Point start, Point finish)
        {
            Point? end = null;
            RunsToEnd(() =>
            {
                Form1 form = new Form1();
                Animator animator = new Animator(form, 120);
                animator.AnimationFinished += (sender, e) =>
                {
                    end = form.Location;
                    form.Close();
                };
                animator.Animate(start, finish, 500);
                Application.Run(form);
            }, 10000);
            return end;
        }

        // Mono's WinForms runs a second message loop only on the thread that ran the first, so
        // every loop of these tests runs on this one thread.
        private static readonly BlockingCollection<ThreadStart> loops = StartLoopThread();

        private static BlockingCollection<ThreadStart> StartLoopThread()
        {
            BlockingCollection<ThreadStart> queue = new BlockingCollection<ThreadStart>();
            Thread thread = new Thread(() =>
            {
                foreach (ThreadStart loop in queue.GetConsumingEnumerable())
                {
                    loop();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        // False when the loop is still running after the timeout.
        private static bool RunsToEnd(ThreadStart loop, int timeoutMilliseconds)
        {
            ManualResetEvent ended = new ManualResetEvent(false);
            loops.Add(() =>
            {
                loop();
                ended.Set();
            });
            return ended.WaitOne(timeoutMilliseconds);
        }
    }
}
