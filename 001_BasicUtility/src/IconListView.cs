/*
 * Owner-drawn large-icon list view that draws each item's bitmap inside a nine-grid shadow, adds a
 * blue overlay when the item is selected and optionally a 1-based number, centers the label under
 * the picture, and draws a horizontal insertion line while dragging or indicating. The bitmap
 * comes from the item's Tag or the overridable GetDrawIcon, and GetPrefix lets subclasses prepend
 * text to labels. The label-edit overrides record which item is being edited so OnDrawItem skips
 * its text. WndProc drops mouse button messages by hit-test location and removes the horizontal
 * scroll style during non-client sizing, using the 32/64-bit GetWindowLong and SetWindowLong
 * wrappers.
 */
using DDF;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BasicUtility
{
    public class IconListView : ListViewNF
    {
        /// <summary>
        /// Window-style index and scroll-bar style bits passed to the GetWindowLong and
        /// SetWindowLong wrappers.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_VSCROLL = 0x200000;
        private const int WS_HSCROLL = 0x100000;

        public IconListView()
        {
            // -1 means no label is being edited, so every item's text is drawn.
            this.m_nEditingLabel = -1;        
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // IconListView
            this.LabelEdit = true;
            this.OwnerDraw = true;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The plain entry points serve 32-bit processes and the Ptr entry points serve 64-bit
        /// ones; the wrappers at the end of the class pick between them.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLong32(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr32(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, int dwNewLong);

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // A disabled list gets a flat light gray fill instead of the standard background.
            if (this.Enabled)
            {
                e.DrawBackground();
            }
            else
            {
                Brush solidBrush = new SolidBrush(Color.FromArgb(240, 240, 240));
                e.Graphics.FillRectangle(solidBrush, e.Bounds);
                solidBrush.Dispose();
            }
            Bitmap drawIcon = null;
            // A Bitmap in the item's Tag takes priority, otherwise a subclass supplies one through
            // GetDrawIcon; null skips the picture, its shadow and the number.
            if (e.Item.Tag is Bitmap)
            {
                drawIcon = (Bitmap)e.Item.Tag;
            }
            else
            {
                drawIcon = this.GetDrawIcon(e);
            }
            if (drawIcon != null && LargeImageList != null)
            {

                Rectangle rect = e.Item.GetBounds(ItemBoundsPortion.Icon);
                rect.Inflate(-6, -6);
                // The target box is the image size less 12 pixels, centered in the icon bounds
                // after they shrink by 6 on each side; a 96x96 image list gives an 84x84 box.
                Rectangle rect2 = new Rectangle(rect.Left + (rect.Width - (this.LargeImageList.ImageSize.Width - 12)) / 2, rect.Top + (rect.Height - (this.LargeImageList.ImageSize.Height - 12)) / 2, this.LargeImageList.ImageSize.Width - 12, this.LargeImageList.ImageSize.Height - 12);
                Rectangle rectangle3 = FSUtility.ComputeFitRect(rect2, drawIcon.Width, drawIcon.Height);
                Rectangle bounds = rectangle3;
                // Growing the fitted rectangle by 6 leaves room for the shadow's 6-pixel nine-grid
                // borders.
                bounds.Inflate(6, 6);

                Bitmap _shadow = Properties.Resources.listview_shadow;
                if (!this.Enabled)
                {
                    _shadow = Properties.Resources.listview_disable_shadow;
                }

                FSUtility.DrawNineGrid(e.Graphics, bounds, _shadow, 6, 6, 6, 6);
                e.Graphics.DrawImage(drawIcon, rectangle3);
                if (e.Item.Selected)
                {
                    // A half-transparent blue fill over the picture marks selection.
                    Brush brush = new SolidBrush(Color.FromArgb(127, 50, 152, 255));
                    e.Graphics.FillRectangle(brush, rectangle3);
                    
                }

                if (this.m_bDrawNum == true)
                {
                    // The number sits in a 16-pixel column just left of the shadow and spans the
                    // picture's height.
                    RectangleF layoutRectangle = new RectangleF(bounds.Left - 16, rectangle3.Top, 16, rectangle3.Height);
                    Font font = new Font("Arial", 8f, FontStyle.Bold);
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;                    
                    e.Graphics.DrawString((e.ItemIndex + 1).ToString(), font, Brushes.Black, layoutRectangle, format);
                }
            }
            Rectangle rect3 = e.Item.GetBounds(ItemBoundsPortion.Label);
            Rectangle rectangle5 = e.Item.GetBounds(ItemBoundsPortion.Icon);
            // The label rectangle takes the icon's horizontal extent so the text centers under the
            // picture.
            rect3.X = rectangle5.X;
            rect3.Width = rectangle5.Width;
            string prefix = this.GetPrefix(e);
            // The item being edited gets no text, so nothing is drawn behind the edit box.
            if (e.ItemIndex != this.m_nEditingLabel)
            {
                TextRenderer.DrawText(e.Graphics, prefix + e.Item.Text, e.Item.Font, rect3, e.Item.ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.TextBoxControl | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            if ((this.m_bDragging == true) || (this.m_bIndicating == true))
            {
                // While dragging, the line follows m_nDropIndex, otherwise m_nInsertIndicator; an
                // index past the last item draws below it, 0 draws above the first item, and any
                // other valid index draws midway between items num-1 and num, so a bottom of 76
                // and a top of 80 give y 78.
                int num = (this.m_bDragging == true) ? this.m_nDropIndex : this.m_nInsertIndicator;

                {
                    using (Pen pen = new Pen(Brushes.Gray, 1))
                    {
                        if (num > (base.Items.Count - 1))
                        {
                            e.Graphics.DrawLine(pen, new Point(this.Bounds.Left, this.Items[this.Items.Count - 1].Bounds.Bottom), new Point(this.Bounds.Right, this.Items[this.Items.Count - 1].Bounds.Bottom));
                        }
                        else if (num == 0 && Items.Count>0)
                        {
                            e.Graphics.DrawLine(pen, new Point(this.Bounds.Left, this.Items[0].Bounds.Top), new Point(this.Bounds.Right, this.Items[0].Bounds.Top));
                        }
                        else if ((0 < num) && (num < this.Items.Count))
                        {
                            e.Graphics.DrawLine(pen, new Point(this.Bounds.Left, (this.Items[num].Bounds.Top + this.Items[num - 1].Bounds.Bottom) / 2), new Point(this.Bounds.Right, (this.Items[num].Bounds.Top + this.Items[num - 1].Bounds.Bottom) / 2));
                        }
                    }
                }
            }
        }

        protected virtual Bitmap GetDrawIcon(DrawListViewItemEventArgs e)
        {
            return null;
        }

        protected virtual string GetPrefix(DrawListViewItemEventArgs e)
        {
            return "";            
        }

        /// <summary>
        /// Insertion index and switch for showing the line when no drag is in progress.
        /// </summary>
        public int m_nInsertIndicator = -1;
        public bool m_bIndicating = false;

        /// <summary>
        /// When false, WndProc swallows clicks on empty space.
        /// </summary>
        public bool m_bEnableSelectEmpty = true;
        /// <summary>
        /// Turns on the item numbers beside each picture.
        /// </summary>
        public bool m_bDrawNum = false;
        
        /// <summary>
        /// Uses only nY: returns the first index i whose following item starts below nY, or
        /// Items.Count when nY is at or below the last item's top; with tops 0, 40 and 80, nY 50
        /// gives 1 and nY 100 gives 3.
        /// </summary>
        public int MyHitTest(int nX, int nY)
        {
            for(int i=0; i<this.Items.Count-1; i++)
            {
                if (nY < Items[i+1].Bounds.Top)
                    return i;
            }
            return this.Items.Count;
        }

        private int m_nEditingLabel;

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            this.m_nEditingLabel = -1;
            base.OnAfterLabelEdit(e);
        }

        protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
        {
            // OnDrawItem leaves this item's text out until OnAfterLabelEdit resets the index to
            // -1.
            this.m_nEditingLabel = e.Item;
            base.OnBeforeLabelEdit(e);
        }

        protected override void WndProc(ref Message m)
        {
            // 513 through 521 are the Windows mouse button down, up and double-click messages; the
            // low word of LParam holds x and the high word holds y.
            if ((m.Msg >= 513) && (m.Msg <= 521))
            {
                Point pt;
                IntPtr ptr2 = m.LParam;
                pt = new Point(ptr2.ToInt32() & 0xffff, ((int)m.LParam) >> 0x10);
                ListViewHitTestInfo info = this.HitTest(pt);
                switch (info.Location)
                {
                    case ListViewHitTestLocations.AboveClientArea:
                    case ListViewHitTestLocations.BelowClientArea:
                    case ListViewHitTestLocations.LeftOfClientArea:
                    case ListViewHitTestLocations.RightOfClientArea:
                        // Returning without calling base.WndProc drops the click entirely.
                        return;

                    default:
                        if (this.m_bEnableSelectEmpty == false && info.Location == ListViewHitTestLocations.None)
                        {
                            return;
                        }
                        break;
                }
            }

            
            // 0x83 is WM_NCCALCSIZE; clearing WS_HSCROLL before the base handler sizes the
            // non-client area keeps a horizontal scroll bar from taking space.
            if (m.Msg == 0x83)
            {


                int wndstyle = IconListView.GetWindowLong(this.Handle, GWL_STYLE);
                if ((wndstyle & WS_HSCROLL) == WS_HSCROLL)
                {
                    IconListView.SetWindowLong(this.Handle, GWL_STYLE, wndstyle & ~WS_HSCROLL);
                }
            }
            
            base.WndProc(ref m);
        }

        static public int GetWindowLong(IntPtr hWnd, int nIndex)
        {
            // An IntPtr.Size of 4 means a 32-bit process; on 64-bit the result is narrowed to int,
            // which still holds the style bits read here.
            if (IntPtr.Size == 4)
            {
                return (int)GetWindowLong32(hWnd, nIndex);
            }
            else
            {
                return (int)(long)GetWindowLongPtr64(hWnd, nIndex);
            }

        }
        /// <summary>
        /// Same process-size split as GetWindowLong; the previous value comes back narrowed to int.
        /// </summary>
        static public int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong)
        {
            if (IntPtr.Size == 4)
            {
                return (int)SetWindowLongPtr32(hWnd, nIndex, dwNewLong);
            }
            else
            {
                return (int)(long)SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
            }

        }

    }
}
