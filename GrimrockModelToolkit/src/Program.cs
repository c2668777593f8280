/*
 * Starts the application by building the main form, then starts a timer that every 16 ms sends
 * RenderTimerTick the seconds since its previous tick, and runs the message loop until the form
 * closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace GrimrockModelToolkit
{
    static class Program
    {
        public delegate void RenderTimerTickHandler(float elapsedSeconds);

        /// <summary>
        /// Raised about 60 times a second with the seconds since the last tick; the 3D view
        /// renders on it.
        /// </summary>
        public static event RenderTimerTickHandler RenderTimerTick;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Main mainForm = new Main();

            Stopwatch stopWatch = Stopwatch.StartNew();
            Timer renderTimer = new Timer();
            renderTimer.Interval = 16;
            renderTimer.Tick += delegate
            {
                // Restarting right after each read means each tick measures only the time since
                // the tick before it. The timer only ticks inside Application.Run, so the first
                // value also includes the start-up time.
                float elapsed = (float)stopWatch.Elapsed.TotalSeconds;
                stopWatch.Restart();
                // The handler is copied to a local first, so a listener that unsubscribes between
                // the null check and the call cannot cause a null call.
                RenderTimerTickHandler handler = RenderTimerTick;
                if (handler != null)
                {
                    handler(elapsed);
                }
            };
            renderTimer.Start();

            Application.Run(mainForm);
        }
    }
}
