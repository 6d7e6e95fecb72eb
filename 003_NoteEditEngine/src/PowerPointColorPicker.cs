/*
 * Shows a fixed-size palette of 70 color swatch buttons in ten columns of seven, plus a button
 * that opens the standard color dialog, and reports the chosen color through events. The
 * constructor scales layout sizes for DPI, fills m_listGenerateColor column by column and prepares
 * shared border bitmaps. The Load handler then creates one button per color in the same order, so
 * an index into m_listGenerateBtn also indexes m_listGenerateColor. Hovering a swatch raises
 * ClrPreviewChange and leaving it raises RestoreClrPreview. A pick goes through SelectedColor,
 * whose setter redraws the selection frame, before OnColorSelected is raised.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public partial class PowerPointColorPicker : UserControl
    {
        /// <summary>
        /// Raised after a swatch click or an OK from the color dialog, once SelectedColor already
        /// holds the new value.
        /// </summary>
        public event EventHandler OnColorSelected;

        /// <summary>
        /// 即時顏色預覽 (主題顏色、標準顏色)
        /// </summary>
        public event ColorPreviewHandler ClrPreviewChange;

        /// <summary>
        /// 即時顏色預覽 (自訂顏色)
        /// </summary>
        public event RestoreColorPreviewHandler RestoreClrPreview;

        private const int GENERATE_COUNT = 5;
        private const int COLUMN_COUNT = 10;
        private const int THEME_ROW_COUNT = 6;
        /// <summary>
        /// Pixel sizes at 96 DPI; they are not constants because the constructor replaces each with
        /// its DPI-scaled value before any bitmap or button is sized from it.
        /// </summary>
        private int PICKER_SIZE = 13;
        private int LEFT_OFFSET = 3;
        private int TOP_OFFSET = 24;
        private int EACH_OFFSET_X = 4;
        private int FIRST_OFFSET_Y = 5;
        private int LAST_OFFSET_Y = 26;

        private Color[] m_StandardColor;
        /// <summary>
        /// Indexed [column, row]: row 0 is the base color of each column and rows 1 to 5 are its
        /// shades.
        /// </summary>
        private Color[,] m_ThemeColor;

        /// <summary>
        /// Seven colors per column, six theme shades followed by that column's standard color, so
        /// index i belongs to column i / 7 and row i % 7; 70 entries in all.
        /// </summary>
        private System.Collections.Generic.List<Color> m_listGenerateColor;
        private System.Collections.Generic.List<BasicUtility.ImageButton> m_listGenerateBtn;

        private Bitmap m_bmpHover;
        private Bitmap m_bmpNormal;
        private Bitmap m_bmpNormalTop;
        private Bitmap m_bmpNormalCenter;
        private Bitmap m_bmpNormalBottom;
        private Bitmap m_bmpSelected;

        public PowerPointColorPicker()
        {
            // InitialText writes to labels created here, so it must come second.
            InitializeComponent();
            InitialText();

            // Scaling has to happen before the bitmaps below are created, because they are
            // PICKER_SIZE square.
            PICKER_SIZE = BasicUtility.FSUtility.ScaleX_ByDpi(PICKER_SIZE);
            LEFT_OFFSET = BasicUtility.FSUtility.ScaleX_ByDpi(LEFT_OFFSET);
            TOP_OFFSET = BasicUtility.FSUtility.ScaleY_ByDpi(TOP_OFFSET);
            EACH_OFFSET_X = BasicUtility.FSUtility.ScaleX_ByDpi(EACH_OFFSET_X);
            FIRST_OFFSET_Y = BasicUtility.FSUtility.ScaleY_ByDpi(FIRST_OFFSET_Y);
            LAST_OFFSET_Y = BasicUtility.FSUtility.ScaleY_ByDpi(LAST_OFFSET_Y);

            //次要色彩
            m_StandardColor = new Color[COLUMN_COUNT] { 
                Color.FromArgb(192, 0, 0),
                Color.FromArgb(255, 0, 0),
                Color.FromArgb(255, 192, 0),
                Color.FromArgb(255, 255, 0),
                Color.FromArgb(146, 208, 80),
                Color.FromArgb(0, 176, 80),
                Color.FromArgb(0, 176, 240),
                Color.FromArgb(0, 112, 192),
                Color.FromArgb(0, 32, 96),
                Color.FromArgb(112, 48, 160)
            };

            //主題色系
            m_ThemeColor = new Color[COLUMN_COUNT, THEME_ROW_COUNT] { 
               {Color.FromArgb(255, 255, 255),	Color.FromArgb(242, 242, 242),	Color.FromArgb(216, 216, 216),	Color.FromArgb(191, 191, 191),	Color.FromArgb(165, 165, 165),	Color.FromArgb(128, 128, 128)}, 
               {Color.FromArgb(0, 0, 0),	Color.FromArgb(127, 127, 127),	Color.FromArgb(89, 89, 89),	Color.FromArgb(63, 63, 63),	Color.FromArgb(38, 38, 38),	Color.FromArgb(12, 12, 12)}, 
               {Color.FromArgb(238, 236, 225),	Color.FromArgb( 221, 217, 195),	Color.FromArgb(196, 189, 151),	Color.FromArgb(147, 137, 83),	Color.FromArgb(73, 68, 41),	Color.FromArgb(29, 27, 16)}, 
               {Color.FromArgb(31, 73, 125),	Color.FromArgb(198, 217, 240),	Color.FromArgb(141, 179, 226),	Color.FromArgb(84, 141, 212),	Color.FromArgb(24, 54, 93),	Color.FromArgb(15, 36, 62)}, 
               {Color.FromArgb(79, 129, 189),	Color.FromArgb(219, 229, 241),	Color.FromArgb(184, 204, 228),	Color.FromArgb(149, 179, 215),	Color.FromArgb(54, 96, 146),	Color.FromArgb(36, 64, 97)}, 
               {Color.FromArgb(192, 80, 77),	Color.FromArgb(242, 220, 219),	Color.FromArgb(229, 185, 183),	Color.FromArgb(217, 150, 148),	Color.FromArgb(149, 55, 52),	Color.FromArgb(99, 36, 35)}, 
               {Color.FromArgb(155, 187, 89),	Color.FromArgb(235, 241, 221),	Color.FromArgb(215, 227, 188),	Color.FromArgb(195, 214, 155),	Color.FromArgb(118, 146, 60),	Color.FromArgb(79, 97, 40)}, 
               {Color.FromArgb(128, 100, 162),	Color.FromArgb(229, 224, 236),	Color.FromArgb(204, 193, 217),	Color.FromArgb(178, 161, 199),	Color.FromArgb(95, 73, 122),	Color.FromArgb(63, 49, 81)}, 
               {Color.FromArgb(75, 172, 198),	Color.FromArgb(219, 238, 243),	Color.FromArgb(183, 221, 232),	Color.FromArgb(146, 205, 220),	Color.FromArgb(49, 133, 155),	Color.FromArgb(32, 88, 103)}, 
               {Color.FromArgb(247, 150, 70),	Color.FromArgb(253, 234, 218),	Color.FromArgb(251, 213, 181),	Color.FromArgb(250, 192, 143),	Color.FromArgb(227, 108, 9),	Color.FromArgb(151, 72, 6)} 
            };

            m_listGenerateColor = new System.Collections.Generic.List<Color>();
            for (int nX = 0; nX < COLUMN_COUNT; nX++)
            {
                for (int nY = 0; nY < THEME_ROW_COUNT; nY++)
                {
                    // For column 0 this adds the six grays from (255, 255, 255) down to (128, 128,
                    // 128) at indexes 0 to 5, then (192, 0, 0) at index 6.
                    m_listGenerateColor.Add(m_ThemeColor[nX, nY]);
                }
                m_listGenerateColor.Add(m_StandardColor[nX]);
            }

            m_listGenerateBtn = new System.Collections.Generic.List<BasicUtility.ImageButton>();

            //Create hover bmp for reuse
            m_bmpHover = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            using (Graphics g = Graphics.FromImage(m_bmpHover))
            {
                // The rectangle is one pixel smaller than the bitmap because DrawRectangle covers
                // width + 1 pixels; the inner ring, inset by one, makes a two-pixel frame, and the
                // rest of the new bitmap stays transparent.
                Rectangle rect = new Rectangle(0, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                Pen outerBorder = new Pen(Color.FromArgb(242, 148, 54));
                Pen innerBorder = new Pen(Color.FromArgb(255, 226, 148));
                g.DrawRectangle(outerBorder, rect);
                rect.Inflate(-1, -1);
                g.DrawRectangle(innerBorder, rect);
            }

            //Create selected bmp for reuse
            m_bmpSelected = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            // Same two-ring frame as the hover bitmap but with another outer color; it becomes
            // BmpNormal of each swatch that matches SelectedColor.
            using (Graphics g = Graphics.FromImage(m_bmpSelected))
            {
                Rectangle rect = new Rectangle(0, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                Pen outerBorder = new Pen(Color.FromArgb(239, 72, 16));
                Pen innerBorder = new Pen(Color.FromArgb(255, 226, 148));
                g.DrawRectangle(outerBorder, rect);
                rect.Inflate(-1, -1);
                g.DrawRectangle(innerBorder, rect);
            }

            //Create normal bmp for reuse
            m_bmpNormal = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            // Full one-pixel outline for the swatches that stand apart from their neighbors: row 0
            // and the standard row 6.
            using (Graphics g = Graphics.FromImage(m_bmpNormal))
            {
                Pen borderPen = new Pen(Color.FromArgb(226, 228, 231));
                g.DrawLine(borderPen, 0, 0, PICKER_SIZE - 1, 0);
                g.DrawLine(borderPen, PICKER_SIZE - 1, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                g.DrawLine(borderPen, PICKER_SIZE - 1, PICKER_SIZE - 1, 0, PICKER_SIZE - 1);
                g.DrawLine(borderPen, 0, PICKER_SIZE - 1, 0, 0);
            }

            ///
            /// 連續的上下左右間隔線可以縮減 為單一 線條  (提升效能)
            ///
            m_bmpNormalTop = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            // Rows 1 to 5 touch with no gap, so the top piece drops its bottom edge, the center
            // piece keeps only the sides and the bottom piece drops its top edge; together the
            // five form one outlined strip with no lines between shades.
            using (Graphics g = Graphics.FromImage(m_bmpNormalTop))
            {
                Pen borderPen = new Pen(Color.FromArgb(226, 228, 231));
                g.DrawLine(borderPen, 0, 0, PICKER_SIZE - 1, 0);
                g.DrawLine(borderPen, PICKER_SIZE - 1, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                g.DrawLine(borderPen, 0, PICKER_SIZE - 1, 0, 0);
            }
            m_bmpNormalCenter = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            using (Graphics g = Graphics.FromImage(m_bmpNormalCenter))
            {
                Pen borderPen = new Pen(Color.FromArgb(226, 228, 231));
                g.DrawLine(borderPen, PICKER_SIZE - 1, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                g.DrawLine(borderPen, 0, PICKER_SIZE - 1, 0, 0);
            }
            m_bmpNormalBottom = new Bitmap(PICKER_SIZE, PICKER_SIZE);
            using (Graphics g = Graphics.FromImage(m_bmpNormalBottom))
            {
                Pen borderPen = new Pen(Color.FromArgb(226, 228, 231));
                g.DrawLine(borderPen, PICKER_SIZE - 1, 0, PICKER_SIZE - 1, PICKER_SIZE - 1);
                g.DrawLine(borderPen, PICKER_SIZE - 1, PICKER_SIZE - 1, 0, PICKER_SIZE - 1);
                g.DrawLine(borderPen, 0, PICKER_SIZE - 1, 0, 0);
            }

            OtherColorBtn.SetNineGridStretch(0, 0, 0, 0);
        }

        private void InitialText()
        {
            // Texts are looked up under this control's Name, which InitializeComponent sets, and
            // replace the placeholder texts from the designer.
            ThemeColorLbl.Text = BasicUtility.Lang.GetResource(this.Name, "ThemeColorLbl", "");
            StandardColorLbl.Text = BasicUtility.Lang.GetResource(this.Name, "StandardColorLbl", "");
            OtherColorBtn.Text = BasicUtility.Lang.GetResource(this.Name, "OtherColorBtn", "");
        }

        private void PowerPointColorPicker_Load(object sender, EventArgs e)
        {
            // Buttons are created here rather than in the constructor; button i gets column i / 7
            // and row i % 7, so index 20 becomes column 2, row 6, a standard color.
            int nCount = 0;
            foreach (Color clr in m_listGenerateColor)
            {
                BasicUtility.ImageButton btn = CreateImageButton(nCount / 7, nCount % 7);
                btn.BackColor = clr;
                // A SelectedColor set before Load ran UpdateSelectedBtn over an empty button list,
                // so the frame has to be applied here. ToArgb ignores color names; the default
                // empty color gives 0, which no swatch matches because FromArgb(r, g, b) sets
                // alpha 255.
                if (clr.ToArgb() == m_clrSelected.ToArgb())
                {
                    btn.BmpNormal = m_bmpSelected;
                }
                m_listGenerateBtn.Add(btn);
                nCount++;
            }
        }

        /// <summary>
        /// Gives the selected frame to every swatch whose color matches and the row-based border to
        /// the rest, so a dialog color that is not on the grid leaves no swatch framed. Recomputing
        /// rows from nCount relies on m_listGenerateBtn being in creation order.
        /// </summary>
        private void UpdateSelectedBtn()
        {
            int nCount = 0;
            foreach (BasicUtility.ImageButton btn in m_listGenerateBtn)
            {
                if (btn.BackColor.ToArgb() == m_clrSelected.ToArgb())
                {
                    btn.BmpNormal = m_bmpSelected;
                }
                else
                {
                    btn.BmpNormal = GetNormalBitmap(nCount / 7, nCount % 7);
                }
                nCount++;
            }
        }

        /// <summary>
        /// Chooses the border piece by row alone: row 1 gets the top piece, rows 2 to 4 the center
        /// piece, row 5 the bottom piece, and rows 0 and 6 the full outline.
        /// </summary>
        private Bitmap GetNormalBitmap(int nX, int nY)
        {
            if (nY == 1)
            {
                return m_bmpNormalTop;
            }
            else if (nY > 1 && nY < 5)
            {
                return m_bmpNormalCenter;
            }
            else if (nY == 5)
            {
                return m_bmpNormalBottom;
            }
            else
            {
                return m_bmpNormal;
            }
        }

        /// <summary>
        /// X steps by swatch width plus gap; Y stacks rows edge to edge, adds FIRST_OFFSET_Y below
        /// row 0 and LAST_OFFSET_Y more before row 6. At unscaled sizes column 2, row 3 lands at (3
        /// + 2 * 17, 24 + 39 + 5) = (37, 68), and row 6 at y = 24 + 78 + 5 + 26 = 133, just under
        /// the standard color label that ends at 131.
        /// </summary>
        private BasicUtility.ImageButton CreateImageButton(int nX, int nY)
        {
            Point point = new Point();
            point.X = LEFT_OFFSET + nX * (PICKER_SIZE + EACH_OFFSET_X);
            point.Y = TOP_OFFSET + nY * PICKER_SIZE;
            if (nY > 0)
            {
                point.Y += FIRST_OFFSET_Y;
            }
            if (nY > 5)
            {
                point.Y += LAST_OFFSET_Y;
            }

            BasicUtility.ImageButton imgBtn = new BasicUtility.ImageButton();
            imgBtn.BmpDisable = null;
            // Every swatch is handed the same hover bitmap instance for both the hover and the
            // press state.
            imgBtn.BmpHover = m_bmpHover;
            imgBtn.BmpNormal = GetNormalBitmap(nX, nY);
            imgBtn.BmpPress = m_bmpHover;
            imgBtn.Location = point;
            imgBtn.Name = "ColorBtn" + nX.ToString() + nY.ToString();
            imgBtn.Size = new Size(PICKER_SIZE, PICKER_SIZE);
            imgBtn.UseVisualStyleBackColor = true;
            imgBtn.MouseEnter += new EventHandler(this.ColorPreviewSet);
            imgBtn.MouseLeave += new EventHandler(this.ColorPreviewRestore);
            imgBtn.Click += new EventHandler(this.ColorBtn_Click);
            this.Controls.Add(imgBtn);

            return imgBtn;
        }

        /// <summary>
        /// Sends the hovered swatch's own BackColor, which is the color stored for that swatch.
        /// </summary>
        private void ColorPreviewSet(object sender, EventArgs e)
        {
            if (ClrPreviewChange != null)
            {
                ClrPreviewChange(((BasicUtility.ImageButton)sender).BackColor);
            }
        }

        private void ColorPreviewRestore(object sender, EventArgs e)
        {
            // ColorBtn_Click passes the string "ColorBtn_Click" as sender, so the flag tells
            // handlers whether the preview ends because of a pick or because the mouse left a
            // swatch, where the sender is the button.
            bool bColorClick = (sender.ToString() == "ColorBtn_Click");
            if (RestoreClrPreview != null)
            {
                RestoreClrPreview(bColorClick);
            }
        }

        private void ColorBtn_Click(object sender, EventArgs e)
        {
            // Both lists were filled in the same order, so the button's position in
            // m_listGenerateBtn is also the index of its color.
            int nIndex = m_listGenerateBtn.IndexOf((BasicUtility.ImageButton)sender);
            // The selection is stored and redrawn before the preview ends and OnColorSelected is
            // raised, so handlers read the new SelectedColor.
            SelectedColor = m_listGenerateColor[nIndex];
            ColorPreviewRestore("ColorBtn_Click", e);
            if (this.OnColorSelected != null)
            {
                this.OnColorSelected(this, new EventArgs());
            }
        }

        private void OtherColorBtn_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current color and on the custom colors kept in
            // NoteEditUtility.m_nCustomColors; they are written back only on OK, while Cancel
            // changes nothing and raises no event.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = m_clrSelected;
            colorDialog.CustomColors = NoteEditUtility.m_nCustomColors;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                SelectedColor = colorDialog.Color;
                NoteEditUtility.m_nCustomColors = colorDialog.CustomColors;
                if (OnColorSelected != null)
                {
                    OnColorSelected(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 目前選取的顏色
        /// </summary>
        public Color SelectedColor
        {
            get { return m_clrSelected; }
            set
            {
                // Stores first, then reframes the swatches; before Load the button list is empty,
                // so the Load handler draws the frame instead.
                m_clrSelected = value;
                UpdateSelectedBtn();
            }
        }
        /// <summary>
        /// Starts as the default empty color, so no swatch is framed until a value is set.
        /// </summary>
        private Color m_clrSelected;
    }
}
