using System;
using System.Drawing;
using System.Windows.Forms;

namespace BasicUtility
{
    /// <summary>
    /// A flat button drawn from bitmaps, one per state (normal, hover, pressed, disabled,
    /// checked). A toggled button flips Checked on each click, before its Click handlers run.
    /// </summary>
    public class ImageButton : Button
    {
        private bool m_bChecked = false;
        private bool m_bHover = false;
        private bool m_bPress = false;
        private bool m_bNineGrid = false;
        private int m_nGridLeft, m_nGridTop, m_nGridRight, m_nGridBottom;

        public Bitmap BmpNormal { get; set; }
        public Bitmap BmpHover { get; set; }
        public Bitmap BmpPress { get; set; }
        public Bitmap BmpDisable { get; set; }
        public Bitmap BmpChecked { get; set; }
        public Image ImageHover { get; set; }
        public Image ImagePress { get; set; }
        public Image ImageDisable { get; set; }
        public Image ImageChecked { get; set; }

        /// <summary>Clicks switch Checked on and off.</summary>
        public bool Toggled { get; set; }

        /// <summary>The picture moves one pixel down and right while the button is pressed.</summary>
        public bool ClickImageOffset { get; set; }

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                m_bChecked = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Stretches the bitmaps over the whole button, keeping the given borders unscaled.
        /// </summary>
        public void SetNineGridStretch(int nLeft, int nTop, int nRight, int nBottom)
        {
            m_bNineGrid = true;
            m_nGridLeft = nLeft;
            m_nGridTop = nTop;
            m_nGridRight = nRight;
            m_nGridBottom = nBottom;
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.Toggled)
                m_bChecked = !m_bChecked;
            base.OnClick(e);
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bHover = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bHover = false;
            m_bPress = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                m_bPress = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bPress = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        private Bitmap CurrentBitmap()
        {
            if (!this.Enabled)
                return BmpDisable ?? BmpNormal;
            if (m_bPress)
                return BmpPress ?? BmpHover ?? BmpNormal;
            if (m_bChecked && BmpChecked != null)
                return BmpChecked;
            if (m_bHover)
                return BmpHover ?? BmpNormal;
            return BmpNormal;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Rectangle rc = this.ClientRectangle;
            // A colour set at run time is the button's face, as on Windows, where setting it turns
            // UseVisualStyleBackColor off; an unset one is the parent's.
            using (SolidBrush brush = new SolidBrush(this.BackColor))
                g.FillRectangle(brush, rc);
            // A checked button without its own checked picture, or a hovered one without a hover
            // picture, is marked by a frame.
            if ((m_bChecked && BmpChecked == null) || (m_bHover && BmpHover == null && this.Enabled))
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(m_bChecked ? 96 : 48, 50, 152, 255)))
                    g.FillRectangle(brush, rc);
                using (Pen pen = new Pen(Color.FromArgb(50, 152, 255)))
                    g.DrawRectangle(pen, 0, 0, rc.Width - 1, rc.Height - 1);
            }

            Bitmap bmp = CurrentBitmap();
            if (bmp != null)
            {
                Rectangle rcImage;
                if (m_bNineGrid)
                    rcImage = rc;
                else
                    rcImage = new Rectangle((rc.Width - bmp.Width) / 2, (rc.Height - bmp.Height) / 2, bmp.Width, bmp.Height);
                if (m_bPress && this.ClickImageOffset)
                    rcImage.Offset(1, 1);
                if (m_bNineGrid && (m_nGridLeft + m_nGridTop + m_nGridRight + m_nGridBottom) > 0)
                    FSUtility.DrawNineGrid(g, rcImage, bmp, m_nGridLeft, m_nGridTop, m_nGridRight, m_nGridBottom);
                else
                    g.DrawImage(bmp, rcImage);
            }

            if (!string.IsNullOrEmpty(this.Text))
            {
                Color fore = this.Enabled ? this.ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(g, this.Text, this.Font, rc, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }
    }
}
