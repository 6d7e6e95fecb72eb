/*
 * A borderless, topmost status popup centred on screen that shows one line of text. The first
 * constructor can animate trailing dots every half second. The second shows the text for a given
 * time and then fades the window out and disposes it. Load starts StayTimer, its tick hands off to
 * ClosingTimer, and ClosingTimer lowers the opacity every 5 ms until the form is gone.
 */
namespace NoteEditEngine
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmStatus : Form
    {
        private IContainer components;
        private Panel panelBg;
        private Label lStatus;
        private Timer TmrWaitAni;
        private Timer ClosingTimer;
        private Timer StayTimer;
        /// <summary>
        /// Number of dots the wait animation has currently appended, from 0 to 3.
        /// </summary>
        private int m_nWaitDotCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            panelBg = new Panel();
            lStatus = new Label();
            TmrWaitAni = new Timer(components);
            ClosingTimer = new Timer(components);
            StayTimer = new Timer(components);
            panelBg.SuspendLayout();
            SuspendLayout();
            panelBg.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            panelBg.BorderStyle = BorderStyle.FixedSingle;
            panelBg.Controls.Add(lStatus);
            panelBg.Dock = DockStyle.Fill;
            panelBg.Location = new Point(0, 0);
            panelBg.Name = "panelBg";
            panelBg.Size = new Size(0x189, 0x31);
            panelBg.TabIndex = 0;
            lStatus.AutoSize = true;
            lStatus.Font = new Font("Microsoft JhengHei", 12f, FontStyle.Bold, GraphicsUnit.Point, 0x88);
            lStatus.Location = new Point(1, 15);
            lStatus.Name = "lStatus";
            lStatus.Size = new Size(0x91, 0x15);
            lStatus.TabIndex = 0;
            lStatus.Text = "Initializing Project";
            lStatus.TextAlign = ContentAlignment.MiddleCenter;
            TmrWaitAni.Interval = 500;
            TmrWaitAni.Tick += new EventHandler(TmrWaitAni_Tick);
            ClosingTimer.Tick += new EventHandler(ClosingTimer_Tick);
            StayTimer.Tick += new EventHandler(StayTimer_Tick);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0x189, 0x31);
            base.Controls.Add(panelBg);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmStatus";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            Text = "frmStatus";
            base.TopMost = true;
            panelBg.ResumeLayout(false);
            panelBg.PerformLayout();
            ResumeLayout(false);
        }

        public FrmStatus(string statusText, bool bWaitAnimate = false)
        {
            InitializeComponent();
            lStatus.Text = statusText;
            int num = (Width - lStatus.Width) / 2;
            int num2 = (Height - lStatus.Height) / 2;
            lStatus.Location = new Point(num, num2);
            if (bWaitAnimate)
            {
                m_nWaitDotCount = 0;
                // Dots are appended after this space, so the text cycles through "text ", "text
                // .", "text ..", "text ...".
                lStatus.Text += " ";
                TmrWaitAni.Enabled = true;
            }
        }

        public FrmStatus(string statusText, float statusStayingTime)
        {
            InitializeComponent();
            lStatus.Text = statusText;
            // At twice the label width, the centring below leaves half a label width of margin on
            // each side.
            Width = lStatus.Width * 2;
            int num = (Width - lStatus.Width) / 2;
            int num2 = (Height - lStatus.Height) / 2;
            lStatus.Location = new Point(num, num2);
            // StayTimer starts only on Load, so the stay time counts from when the form is shown.
            Load += new EventHandler(FrmStatus_Load);
            // Converts seconds to milliseconds, e.g. 1.5 becomes 1500.
            StayTimer.Interval = (int)(statusStayingTime * 1000f);
            ClosingTimer.Interval = 5;
        }

        private void FrmStatus_Load(object Event, EventArgs e)
        {
            StayTimer.Enabled = true;
        }

        private void TmrWaitAni_Tick(object sender, EventArgs e)
        {
            if (m_nWaitDotCount < 3)
            {
                lStatus.Text += ".";
                m_nWaitDotCount++;
            }
            else
            {
                // Removes exactly the three dots appended earlier, leaving the text and its
                // trailing space.
                lStatus.Text = lStatus.Text.Substring(0, lStatus.Text.Length - 3);
                m_nWaitDotCount = 0;
            }
        }
        private void ClosingTimer_Tick(object sender, EventArgs e)
        {
            if (Opacity > 0.0)
            {
                // A step of 0.1 takes roughly ten ticks to fade from fully opaque to invisible.
                Opacity -= 0.1;
            }
            else
            {
                ClosingTimer.Enabled = false;
                Dispose();
            }
        }
        private void StayTimer_Tick(object sender, EventArgs e)
        {
            // Stopping here makes the stay phase fire once before the fade begins.
            StayTimer.Enabled = false;
            ClosingTimer.Enabled = true;
        }
    }
}
