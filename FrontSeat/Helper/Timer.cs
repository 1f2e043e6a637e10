/*
 * Provides a time-of-day delay calculation and a one-shot wrapper around System.Timers.Timer that
 * stops itself and raises Elapsed.
 */
using System;
using System.Timers;

namespace FrontSeat.Helper
{
    public static class Timing
    {
        /// <summary>
        /// Returns the milliseconds until desired, wrapping past midnight. At 22:00 with a target
        /// of 06:00 it returns 24h − 22h + 6h = 8h = 28,800,000; equal times give 0.
        /// </summary>
        public static long GetTimeBetween(TimeSpan currentTime, TimeSpan desired)
        {
            if (currentTime > desired)
            {
                var day = new TimeSpan(0, 24, 0, 0, 0);
                var newtime = day - currentTime + desired;
                return (long)newtime.TotalMilliseconds;
            }
            return (long)(desired - currentTime).TotalMilliseconds;
        }
    }

    public class Timer
    {
        public event EventHandler Elapsed;

        private System.Timers.Timer aTimer = new System.Timers.Timer();
        private string Name = "timer";

        /// <summary>
        /// The interval is summed from the parts, so (1, 30, 0) gives 90,000 ms, and a total of
        /// zero or less makes the Interval setter throw. The name parameter replaces the field
        /// default, so omitting it leaves an empty name.
        /// </summary>
        public Timer(int min, int sec, int millisec, string name = "")
        {
            Name = name;
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = (min * 60 * 1000) + (sec * 1000) + millisec;
        }

        public void start()
        {
            Debug.Print(Name + " has started");
            aTimer.Enabled = true;
            aTimer.Start();
        }

        public void Stop()
        {
            aTimer.Stop();
            Debug.Print(Name + " has stopped");
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread. Stopping first makes the timer fire once, and Elapsed
            // handlers that touch the UI must marshal to the main thread.
            Debug.Print(Name + " has elasped");
            Stop();
            // Handlers receive null in place of EventArgs.
            Elapsed?.Invoke(this, null);
        }
    }
}
