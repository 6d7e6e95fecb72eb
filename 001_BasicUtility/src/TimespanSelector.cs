/*
 * Wraps a NumericUpDown that holds seconds with one decimal place. The int properties convert
 * milliseconds and tenths of a second to and from it, and each value change raises
 * TimespanChanged.
 */
using System;
using System.Windows.Forms;

namespace BasicUtility
{
    /// <summary>
    /// Edits a time span in milliseconds, shown as seconds with tenths; the arrows step by
    /// ChangeUnit tenths of a second, within Minimum and Maximum (milliseconds).
    /// </summary>
    public class TimespanSelector : UserControl
    {
        private NumericUpDown m_spin;

        public TimespanSelector()
        {
            m_spin = new NumericUpDown();
            m_spin.DecimalPlaces = 1;
            m_spin.Increment = 0.1m;
            // NumericUpDown's default Maximum is 100, which would clamp spans above 100 seconds.
            m_spin.Maximum = decimal.MaxValue;
            m_spin.Dock = DockStyle.Fill;
            m_spin.ValueChanged += (s, e) => OnTimespanChanged(EventArgs.Empty);
            this.Controls.Add(m_spin);
        }

        public event EventHandler TimespanChanged;

        protected virtual void OnTimespanChanged(EventArgs e)
        {
            if (TimespanChanged != null)
                TimespanChanged(this, e);
        }

        public int ChangeUnit
        {
            get { return (int)(m_spin.Increment * 10); }
            // For example, 5 gives an increment of 0.5 seconds, and reading multiplies by 10
            // again.
            set { m_spin.Increment = value / 10m; }
        }

        public int Minimum
        {
            get { return (int)(m_spin.Minimum * 1000); }
            set { m_spin.Minimum = value / 1000m; }
        }

        public int Maximum
        {
            get { return (int)(m_spin.Maximum * 1000); }
            set { m_spin.Maximum = value / 1000m; }
        }

        public int TimespanInMs
        {
            get { return (int)(m_spin.Value * 1000); }
            // For example, 2500 ms becomes 2.5; with Maximum 2000 ms it is clamped to 2.0.
            set { m_spin.Value = Math.Max(m_spin.Minimum, Math.Min(m_spin.Maximum, value / 1000m)); }
        }
    }
}
