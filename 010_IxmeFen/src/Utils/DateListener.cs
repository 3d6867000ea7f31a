using System.Windows.Threading;

namespace IxmeFen.Utils
{
    /// <summary>
    /// Clock of a window on its dispatcher: SecondsChanged every second, MinuteChanged when the
    /// minute of the time of day turns, from Start until Shut.
    /// </summary>
    public class DateListener
    {
        private readonly DispatcherTimer m_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private int m_lastMinute = -1;

        public event EventHandler SecondsChanged;
        public event EventHandler MinuteChanged;

        public DateListener()
        {
            m_timer.Tick += OnTick;
        }

        public void Start()
        {
            m_lastMinute = DateTime.Now.Minute;
            m_timer.Start();
        }

        public void Shut()
        {
            m_timer.Stop();
        }

        private void OnTick(object sender, EventArgs eArgs)
        {
            SecondsChanged?.Invoke(this, EventArgs.Empty);
            int minute = DateTime.Now.Minute;
            if (minute != m_lastMinute)
            {
                m_lastMinute = minute;
                MinuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
