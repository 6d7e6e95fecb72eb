using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public partial class PowerPointColorPickerDropDown : Form,IMessageFilter
    {
        public PowerPointColorPickerDropDown()
        {
            InitializeComponent();
            m_bHasSelectColor = false;
            // The filter sees every message of this thread's message loop, so the drop-down closes
            // on the first message that arrives after it has lost activation.
            Application.AddMessageFilter(this);
        }

        #region IMessageFilter 成员
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            // Setting m_Freeze to true keeps the drop-down open even while another form is active.
            if (!m_Freeze)
            {
                if (Visible)
                {
                    // Under X the drop-down becomes active late or never: until it has been active,
                    // only a left click outside it closes it.
                    if (ActiveForm == this)
                    {
                        m_bActivated = true;
                    }
                    else if (m_bActivated || (m.Msg == Win32API.WM_LBUTTONDOWN && !Bounds.Contains(Cursor.Position)))
                    {
                        Close();
                    }
                }
            }
            // Returning false lets every message reach its target. The filter only observes
            // messages.
            return false;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The filter is removed on closing so that a closed form no longer receives messages.
            Application.RemoveMessageFilter(this);
            base.OnClosing(e);
        }
        #endregion

        #region private method
        private void ColorPicker_OnColorSelected(object sender, EventArgs e)
        {
            m_bHasSelectColor = true;
            m_clrSelected = ColorPicker.SelectedColor;
            Close();
        }
        #endregion
        #region public interface

        public bool m_Freeze;
        public bool m_bHasSelectColor;
        public Color SelectedColor
        {
            get { return m_clrSelected; }
            set
            {
                m_clrSelected = value;
                ColorPicker.SelectedColor = value;
            }
        }
        #endregion
        private Color m_clrSelected;
        private bool m_bActivated;


    }
}
