/*
 * Wraps System.Timers.Timer as a one-shot timer. Each elapse stops the timer before raising
 * Elapsed, so Start must be called again for it to fire again.
 */
using System;
using System.Timers;

namespace SelraDex.Admob
{
    public class Timer
    {
        private System.Timers.Timer timer = new System.Timers.Timer();

        private string Name = "timer";

        public event EventHandler Elapsed;

        public Timer(int min, int sec, int millisec,string name="")
        {
            Name = name;

            timer.Elapsed += OnTimedEvent;

            // For example, 1 min, 30 sec and 250 ms give 60000 + 30000 + 250 = 90250 ms; if all
            // arguments are zero the Interval setter throws.
            timer.Interval = min * 60 * 1000 + sec * 1000 + millisec;

            Running = false;
        }

        public bool Running { get; set; }

        public void Start()
        {
            timer.Enabled = true;

            timer.Start();

            Running = true;
        }

        public void Stop()
        {
            timer.Stop();

            Running = false;
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            Stop();

            // Elapsed is raised with null event args, so handlers must not read them.
            Elapsed?.Invoke(this, null);
        }
    }
}
