/*
 * Shows a countdown of whole seconds until a target time. SetCounterTime stops any running
 * countdown and starts a 50 ms timer unless the target has passed. Each tick writes the remaining
 * seconds to CounterText, whose setter restarts the fade-out storyboard on each change; at zero
 * the text is cleared and the timer stops.
 */
#pragma warning disable CS0114 // Member hides inherited member; missing override keyword
namespace Visualizer.Controls.Common
{
    /// <summary>
    /// Counter
    /// </summary>
    public sealed partial class Counter : Visualizer.Controls.BaseControl
    {

        private string counterText;
        public string CounterText
        {
            get
            {
                return counterText;
            }
            set
            {
                // Ticks arrive every 50 ms but the digit changes about once a second, so the fade
                // restarts only when SetField reports a change.
                if (!this.SetField(ref counterText, value)) { return; }


                FadeOutStoryboard.Begin();
            }
        }

        private readonly global::Microsoft.UI.Xaml.DispatcherTimer timer;

        public Counter()
        {
            InitializeComponent();

            this.timer = new()
            {
                Interval = System.TimeSpan.FromMilliseconds(50)
            };
            timer.Tick += Timer_Tick;
        }

        System.DateTime counterTime;

        private void Timer_Tick(object? sender, object e)
        {
            // Remaining time is recomputed from the clock on each tick rather than counted down.
            var timespan = counterTime.Subtract(System.DateTime.Now);
            var seconds = timespan.TotalSeconds;
            if (seconds <= 0)
            {
                CounterText = string.Empty;
                timer.Stop();
                return;
            }

            // Truncates and adds one: 2.3 s left shows "3" and 0.4 s shows "1", so "0" never
            // appears.
            CounterText = ((int)seconds + 1).ToString();

        }

        public void SetCounterTime(System.DateTime tarTime)
        {
            if (timer.IsEnabled)
            {
                timer.Stop();
                CounterText = string.Empty;
            }

            // A target already reached leaves the control idle.
            if (System.DateTime.Now >= tarTime)
            {
                return;
            }

            counterTime = tarTime;
            timer.Start();
        }
    }
}
#pragma warning restore CS0114
