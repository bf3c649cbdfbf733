// Stand-in for DevExpress XtraScheduler (scheduler host; outside UI suite, not served here): only the members Back end calls.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    /// <summary>A scheduler: shown here as a month calendar of its Start date.</summary>
    public class SchedulerControl : UserControl
    {
        private readonly MonthCalendar m_kalendarz = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1 };

        public SchedulerControl() { Controls.Add(m_kalendarz); }

        public DateTime Start { get { return m_kalendarz.SelectionStart; } set { m_kalendarz.SetDate(value); } }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>Chooses the view of a scheduler (a plain combo here).</summary>
    public class ViewSelector : ComboBox
    {
        public DevExpress.XtraScheduler.SchedulerControl SchedulerControl { get; set; }
    }
}
