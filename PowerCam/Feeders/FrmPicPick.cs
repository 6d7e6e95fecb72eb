using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerCam.Feeders
{
    /// <summary>
    /// Shows a captured picture of the screen over the whole primary screen, so the user can drag
    /// the rectangle to take out of it (screen capture into a theme). The picked rectangle is in
    /// the picture's pixels, which the caller also uses as the place of the new image on a canvas
    /// of nMaxWidth x nMaxHeight; with bLimitSize the rectangle can be no larger than that canvas.
    /// Left drag picks and ends with OK; Esc or the right button cancels.
    /// </summary>
    public class FrmPicPick : Form
    {
        private Bitmap m_bmpScreen;
        private int m_nMaxWidth;
        private int m_nMaxHeight;
        private bool m_bLimitSize;

        private bool m_bPicking = false;
        private Point m_ptStart;
        private Rectangle m_rcPick = Rectangle.Empty;

        public FrmPicPick(Bitmap bmpScreen, int nMaxWidth, int nMaxHeight, bool bLimitSize)
        {
            m_bmpScreen = bmpScreen;
            m_nMaxWidth = nMaxWidth;
            m_nMaxHeight = nMaxHeight;
            m_bLimitSize = bLimitSize;

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
        }

        /// <summary>
        /// The picked rectangle; empty until the user has picked one.
        /// </summary>
        public Rectangle GetResultRect()
        {
            return m_rcPick;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawImage(m_bmpScreen, 0, 0, m_bmpScreen.Width, m_bmpScreen.Height);

            // The screen is dimmed outside the picked rectangle.
            using (Region rgnDim = new Region(new Rectangle(0, 0, m_bmpScreen.Width, m_bmpScreen.Height)))
            using (Brush brDim = new SolidBrush(Color.FromArgb(128, 0, 0, 0)))
            {
                if (m_rcPick.Width > 0 && m_rcPick.Height > 0)
                    rgnDim.Exclude(m_rcPick);
                g.FillRegion(brDim, rgnDim);
            }

            if (m_rcPick.Width > 0 && m_rcPick.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                {
                    g.DrawRectangle(pen, m_rcPick.X, m_rcPick.Y, m_rcPick.Width - 1, m_rcPick.Height - 1);
                }
                string strSize = m_rcPick.Width.ToString() + " x " + m_rcPick.Height.ToString();
                int nTextTop = (m_rcPick.Top >= 20) ? m_rcPick.Top - 18 : m_rcPick.Bottom + 2;
                TextRenderer.DrawText(g, strSize, Font, new Point(m_rcPick.Left, nTextTop), Color.White, Color.Black);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;

            m_bPicking = true;
            m_ptStart = ClampToScreen(e.Location);
            m_rcPick = Rectangle.Empty;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_bPicking)
                return;

            Point pt = ClampToScreen(e.Location);
            int nWidth = Math.Abs(pt.X - m_ptStart.X);
            int nHeight = Math.Abs(pt.Y - m_ptStart.Y);
            if (m_bLimitSize)
            {
                nWidth = Math.Min(nWidth, m_nMaxWidth);
                nHeight = Math.Min(nHeight, m_nMaxHeight);
            }
            // The start point stays a corner; the rectangle grows toward the mouse.
            int nLeft = (pt.X < m_ptStart.X) ? m_ptStart.X - nWidth : m_ptStart.X;
            int nTop = (pt.Y < m_ptStart.Y) ? m_ptStart.Y - nHeight : m_ptStart.Y;
            m_rcPick = new Rectangle(nLeft, nTop, nWidth, nHeight);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_bPicking || e.Button != MouseButtons.Left)
                return;

            m_bPicking = false;
            // A click without a drag picks nothing; the user can drag again.
            if (m_rcPick.Width > 0 && m_rcPick.Height > 0)
                DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        private Point ClampToScreen(Point pt)
        {
            return new Point(Math.Max(0, Math.Min(pt.X, m_bmpScreen.Width)), Math.Max(0, Math.Min(pt.Y, m_bmpScreen.Height)));
        }
    }
}
