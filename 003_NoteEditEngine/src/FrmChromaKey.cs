/*
 * Runs a modal dialog in which the user picks up to five key colours by clicking on a displayed
 * image, sets a tolerance for each, previews the keyed result, and stores the settings on a note.
 * The caller must call SetSourceBitmap and SetNote before the form loads, because Load uses the
 * bitmap to compute the fit zoom and reads any saved keys from the note. Each key owns one entry
 * in six parallel lists: its colour, tolerance slider, hue slider, two value labels and a remove
 * button, all added and removed at the same index. Any change to keys, sliders or colour space
 * goes through UpdateDstImage, which runs NoteEditApi.ChromaKey, rebuilds the grayscale mask and
 * repaints. OK writes the keys back to the note; Cancel only closes the form, so the note keeps
 * its earlier settings.
 */
namespace NoteEditEngine
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using NoteEditEngine.Notes;
    
    public partial class FrmChromaKey : Form
    {
        /// <summary>
        /// Layout constants for the per-key rows. The remove button is this wide, and
        /// GetColorDisplayPosition and UpdateSliderPosition both use the width to place the swatch
        /// to its right.
        /// </summary>
        static int REMOVE_BTN_WIDTH = 55;
        static int LEFT_OFFSET = 15;
        static int RIGHT_OFFSET = 5;
        static int TOP_OFFSET = 10;
        static int OFFSET = 10;
        static int MIDDLE_PADDING = 5;
        static int COLOR_DISPLAY_WIDTH = 43;
        static int COLOR_DISPLAY_HEIGHT = 24;
        /// <summary>
        /// These three are negative offsets from the client area's bottom and right edges, so
        /// FrmChromaKey_Resize keeps OK and Cancel pinned to the bottom-right corner.
        /// </summary>
        static int OKCANCALBTN_TOP = -35;
        static int OKBTN_LEFT = -168;
        static int CANCELBTN_LEFT = -87;
        /// <summary>
        /// Upper limit on picked colours; both MouseMove and MouseDown stop offering or adding keys
        /// once the list reaches it.
        /// </summary>
        const int MAX_CHROMAKEY_COUT = 5;
        const int BORDER_SIZE = 2;
        const int BUTTON_LEFT_DEVIATION = 1;    //按鈕往左偏差值

        /// <summary>
        /// m_bmpSrc is the caller's bitmap and is never resized here. m_bmpDst is a 32bpp ARGB copy
        /// that receives the keyed output, m_bmpTempResult is the extra buffer handed to ChromaKey,
        /// and m_bmpAlpha holds the alpha of m_bmpDst as an opaque grayscale image.
        /// </summary>
        Bitmap m_bmpSrc;
        Bitmap m_bmpDst;
        Bitmap m_bmpTempResult;
        Bitmap m_bmpAlpha;

        /// <summary>
        /// Colour under the cursor, last set by UpdateColor; MouseDown adds it as a new key.
        /// </summary>
        Color m_clrCurMouse;
        CNoteObject m_note;
        /// <summary>
        /// Picked key colours. Index i here matches index i in every control list below.
        /// </summary>
        List<Color> m_listChromaKey;

        List<TrackBar> m_listTolerance;
        List<Label> m_listToleranceValue;
        List<Label> m_listHToleranceValue;
        List<TrackBar> m_listHTolerance;
        List<Button> m_listRemoveBtn;
        /// <summary>
        /// Index of the tolerance label being edited inline through TxtValueEdit, or -1 before any
        /// edit has started.
        /// </summary>
        int m_nCurrEditToleranceIndex;
        /// <summary>
        /// True while Load builds controls from saved keys, so slider and radio handlers do not
        /// re-run the keying for each value they set.
        /// </summary>
        bool m_bInitialingUI;
        /// <summary>
        /// Set by Esc in TxtValueEdit_KeyPress so the Leave event that follows hiding the box does
        /// not commit the typed value.
        /// </summary>
        bool m_bSkipTxtLeave;

        /// <summary>
        /// Optional undo manager. When it is not null, OKBtn_Click calls it before it changes the
        /// note.
        /// </summary>
        public IUndoMgr m_curUndoMgr;
        
        Cursor m_ColorPicker;

        /// <summary>
        /// The lists are created before InitializeComponent. Setting comboBox1.SelectedIndex at the
        /// end raises SelectedIndexChanged, which only invalidates the form.
        /// </summary>
        public FrmChromaKey()
        {
            m_listChromaKey = new List<Color>();
            m_listTolerance = new List<TrackBar>();
            m_listHTolerance = new List<TrackBar>();
            m_listToleranceValue = new List<Label>();
            m_listHToleranceValue = new List<Label>();
            m_listRemoveBtn = new List<Button>();
            // Cursor built from an icon resource; MouseMove shows it while the pointer is over a
            // pickable image.
            m_ColorPicker = new Cursor(NoteEditEngine.Properties.Resources.color_picker.GetHicon());
            InitializeComponent();
            this.Resize += new EventHandler(FrmChromaKey_Resize);
            m_nCurrEditToleranceIndex = -1;
            m_bSkipTxtLeave = false;
            // Runs after InitializeComponent because it overwrites the designer texts of the
            // controls it creates.
            InitialText();

            // Item order matters: FrmChromaKey_Paint shows the mask bitmap only when index 1 is
            // selected, and the normal result for index 0.
            comboBox1.Items.Add(BasicUtility.Lang.GetResource(this.Name, "OriginalResult"));
            comboBox1.Items.Add(BasicUtility.Lang.GetResource(this.Name, "MaskResult"));
            comboBox1.SelectedIndex = 0;
        }

        private void InitialText()
        {
            this.Text = BasicUtility.Lang.GetResource(this.Name, this.Name);
            SourceLbl.Text = BasicUtility.Lang.GetResource(this.Name, "SourceLbl");
            ResultLbl.Text = BasicUtility.Lang.GetResource(this.Name, "ResultLbl");
            OKBtn.Text = BasicUtility.Lang.GetResource(this.Name, "OKBtn");
            CancelBtn.Text = BasicUtility.Lang.GetResource(this.Name, "CancelBtn");
        }

        /// <summary>
        /// 設定原始圖片
        /// </summary>
        /// <param name="bmpSrc">不能重算大小，否則會有參數計算上的偏差</param>
        public void SetSourceBitmap(Bitmap bmpSrc)
        {
            // The bitmap is kept by reference, and UpdateDstImage locks it on every update.
            m_bmpSrc = bmpSrc;
            // Drawing into a new 32bpp ARGB bitmap gives every later buffer four bytes per pixel,
            // whatever the source format.
            m_bmpDst = new Bitmap(m_bmpSrc.Width, m_bmpSrc.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(m_bmpDst))
            {
                g.DrawImage(m_bmpSrc, new Point(0, 0));
            }
            m_bmpTempResult = new Bitmap(m_bmpDst); //Clone same size
            m_bmpAlpha = new Bitmap(m_bmpDst);
            // Reads m_bmpDst's pixels and writes m_bmpAlpha, which at this point is an identical
            // copy and gets overwritten.
            BitmapData srcinfo = m_bmpDst.LockBits(new Rectangle(0, 0, m_bmpDst.Width, m_bmpDst.Height), ImageLockMode.ReadWrite, m_bmpDst.PixelFormat);
            BitmapData dstinfo = m_bmpAlpha.LockBits(new Rectangle(0, 0, m_bmpAlpha.Width, m_bmpAlpha.Height), ImageLockMode.ReadWrite, m_bmpAlpha.PixelFormat);
            int byteCount = srcinfo.Stride * srcinfo.Height;
            byte[] pixelValues = new byte[byteCount];
            Marshal.Copy(srcinfo.Scan0, pixelValues, 0, byteCount);
            // For a 32bpp bitmap each row is Width*4 bytes, so pixel i starts at i*4. Its bytes
            // are blue, green, red, alpha, and the loop copies alpha into the three colour bytes
            // and makes the pixel opaque. A pixel with alpha 128 becomes gray 128,128,128.
            for( int i = 0 ; i < srcinfo.Width*srcinfo.Height ; i++  )
                {
                   byte tmpByte = pixelValues[i*4+3];
                   pixelValues[i*4+0] = tmpByte;
                   pixelValues[i*4+1] = tmpByte;
                   pixelValues[i*4+2] = tmpByte;
                   pixelValues[i*4+3] = 255;
                }
            Marshal.Copy(pixelValues, 0, dstinfo.Scan0, byteCount);
            m_bmpDst.UnlockBits(srcinfo);
            m_bmpAlpha.UnlockBits(dstinfo);
        }
        
        public void SetNote(CNoteObject note)
        {
            m_note = note;
        }

        /// <summary>
        /// Left preview panel: half of the width left after the margins, minus a scroll bar and the
        /// border, placed below the label. With a 772-wide client area this gives X 17, Y 32 and
        /// width 352. The height follows the source aspect ratio, so a 704x528 image gives 264.
        /// </summary>
        private Rectangle GetLeftPosition()
        {
            Rectangle rc = new Rectangle(LEFT_OFFSET, 10 + SourceLbl.Height, (ClientRectangle.Width - LEFT_OFFSET - RIGHT_OFFSET - RIGHT_OFFSET) / 2 - vScrollBarLeft.Width, 0);
            rc.Y += BORDER_SIZE;
            rc.X += BORDER_SIZE;
            rc.Width -= BORDER_SIZE * 2;
            rc.Height = rc.Width * m_bmpSrc.Height / m_bmpSrc.Width;
            return rc;
        }

        private Rectangle GetRightPosition()
        {
            // Same as the left panel, shifted right by half the usable width plus a margin; with a
            // 772-wide client area X becomes 395.
            Rectangle rc = new Rectangle(LEFT_OFFSET + (ClientRectangle.Width - LEFT_OFFSET - RIGHT_OFFSET - RIGHT_OFFSET) / 2 + RIGHT_OFFSET, 10 + SourceLbl.Height, (ClientRectangle.Width - LEFT_OFFSET - RIGHT_OFFSET - RIGHT_OFFSET) / 2 - vScrollBarRight.Width, 0);
            rc.Y += BORDER_SIZE;
            rc.X += BORDER_SIZE;
            rc.Width -= BORDER_SIZE * 2;
            rc.Height = rc.Width * m_bmpSrc.Height / m_bmpSrc.Width;
            return rc;
        }

        private Rectangle GetColorDisplayPosition(int nIndex)
        {
            // Even key indices put their controls under the left panel and odd ones under the
            // right, so keys fill two columns.
            Rectangle rcTarget = (nIndex % 2 == 0) ? GetLeftPosition() : GetRightPosition();
            // Rows are 34 pixels apart, the 24-pixel swatch height plus a 10-pixel gap; nIndex/2
            // is the row. Index 3 goes in the right column, second row. X skips the remove button
            // and a gap: under the left panel, 17-2+55+10 gives 80.
            Rectangle rc = new Rectangle(rcTarget.Left - BORDER_SIZE + REMOVE_BTN_WIDTH + OFFSET, ZoomRatioCtrl.Bottom + 10 + (34) * (nIndex / 2), COLOR_DISPLAY_WIDTH, COLOR_DISPLAY_HEIGHT);  //預留 10 pixel 填上 移上slider
            return rc;
        }

        /// <summary>
        /// L顯示
        /// </summary>
        private Rectangle GetLeftRealPos()
        {
            // At the fit ratio the image fills the panel exactly, so the panel rectangle is
            // returned unchanged.
            Rectangle rcDisplay = GetLeftPosition();    
            // Zoomed in beyond fit: the rectangle takes the full zoomed size and is moved back by
            // the scroll positions. It spills past the panel, and Paint clips it.
            if (m_nFitZoomRatio < m_nCurZoomRatio)
            {
                rcDisplay.Width = m_bmpSrc.Width * m_nCurZoomRatio / 100;
                rcDisplay.Height = m_bmpSrc.Height * m_nCurZoomRatio / 100;
                rcDisplay.X -= hScrollBarLeft.Value;
                rcDisplay.Y -= vScrollBarLeft.Value;
            }
            else if (m_nFitZoomRatio != m_nCurZoomRatio)
            {
                // Zoomed out below fit: the smaller image is centred in the panel. A 704x528 image
                // at 25% is 176x132, so in a 352-wide panel X moves from 17 to 17+(352-176)/2 =
                // 105.
                int nWidth = rcDisplay.Width;
                int nHeight = rcDisplay.Height;
                rcDisplay.Width = m_bmpSrc.Width * m_nCurZoomRatio / 100;
                rcDisplay.Height = m_bmpSrc.Height * m_nCurZoomRatio / 100;
                rcDisplay.X = rcDisplay.X + (nWidth - rcDisplay.Width) / 2;
                rcDisplay.Y = rcDisplay.Y + (nHeight - rcDisplay.Height) / 2;
            }

			return rcDisplay;
        }

        /// <summary>
        /// R顯示
        /// </summary>
        private Rectangle GetRightRealPos()
        {
            // Mirrors GetLeftRealPos using the right-hand scroll bars. The scroll handlers keep
            // those in step with the left ones, so both images show the same region.
            Rectangle rcDisplay = GetRightPosition();
            if (m_nFitZoomRatio < m_nCurZoomRatio)
            {
                rcDisplay.Width = m_bmpSrc.Width * m_nCurZoomRatio / 100;
                rcDisplay.Height = m_bmpSrc.Height * m_nCurZoomRatio / 100;
                rcDisplay.X -= hScrollBarRight.Value;
                rcDisplay.Y -= vScrollBarRight.Value;
            }
            else if (m_nFitZoomRatio != m_nCurZoomRatio)
            {
                int nWidth = rcDisplay.Width;
                int nHeight = rcDisplay.Height;
                rcDisplay.Width = m_bmpSrc.Width * m_nCurZoomRatio / 100;
                rcDisplay.Height = m_bmpSrc.Height * m_nCurZoomRatio / 100;
                rcDisplay.X = rcDisplay.X + (nWidth - rcDisplay.Width) / 2;
                rcDisplay.Y = rcDisplay.Y + (nHeight - rcDisplay.Height) / 2;
            }
			return rcDisplay;
        }

        /// <summary>
        /// The left panel shows m_bmpTempResult. The right one shows m_bmpDst, or the grayscale
        /// mask when the combo box selects index 1.
        /// </summary>
        private void FrmChromaKey_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rcLeft = GetLeftPosition();
            Rectangle rcRight = GetRightPosition();

            Rectangle rcLeftReal = GetLeftRealPos();
            Rectangle rcRightReal = GetRightRealPos();

            // Nearest-neighbour keeps zoomed pixels sharp, so single pixels stay distinct when the
            // user picks a colour.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            // Clipping to the panel hides the parts of a zoomed-in image that lie outside the
            // visible area.
            e.Graphics.SetClip(rcLeft);
            e.Graphics.DrawImage(m_bmpTempResult, rcLeftReal);
            e.Graphics.ResetClip();
            e.Graphics.SetClip(rcRight);
            e.Graphics.DrawImage(comboBox1.SelectedIndex == 1 ? m_bmpAlpha : m_bmpDst, rcRightReal);
            e.Graphics.ResetClip();

            // DrawRectangle covers width+1 by height+1 pixels, so the size is reduced by one
            // first. A white frame and then a black frame are drawn just outside the image.
            rcLeft.Width -= 1;
            rcLeft.Height -= 1;
            rcLeft.Inflate(1, 1);
            e.Graphics.DrawRectangle(Pens.White, rcLeft);
            rcLeft.Inflate(1, 1);
            e.Graphics.DrawRectangle(Pens.Black, rcLeft);

            rcRight.Width -= 1;
            rcRight.Height -= 1;
            rcRight.Inflate(1, 1);
            e.Graphics.DrawRectangle(Pens.White, rcRight);
            rcRight.Inflate(1, 1);
            e.Graphics.DrawRectangle(Pens.Black, rcRight);

            // Draws one swatch per key where GetColorDisplayPosition places it, next to the slider
            // row that UpdateSliderPosition lays out for the same index.
            for (int i = 0; i < m_listChromaKey.Count; i++)
            {
                Brush brush = new SolidBrush(m_listChromaKey[i]);
                Rectangle rcClickColor = GetColorDisplayPosition(i);
                e.Graphics.FillRectangle(brush, rcClickColor);
                brush.Dispose();
            }
        }

        /// <summary>
        /// Maps a point in a display rectangle back to bitmap coordinates by scaling. With the
        /// rectangle at left 17, width 352 and a 704-wide bitmap, nX 117 gives (117-17)*704/352 =
        /// 200.
        /// </summary>
        private Color GetPixel(Bitmap bmp, int nX, int nY, Rectangle rcRect)
        {
            int x = (nX - rcRect.Left) * bmp.Width / rcRect.Width;
            int y = (nY - rcRect.Top) * bmp.Height / rcRect.Height;
            Color clr = bmp.GetPixel(x, y);
            return clr;
        }

        /// <summary>
        /// A point counts only if it lies in both the panel and the drawn image. When zoomed in,
        /// the panel test excludes the clipped overflow; when zoomed out, the image test excludes
        /// the empty margin.
        /// </summary>
        private bool UpdateColor(int nX, int nY)
        {
            Rectangle rcLBefore = GetLeftPosition();
            Rectangle rcRBefore = GetRightPosition();
            Rectangle rcLAfter = GetLeftRealPos();
            Rectangle rcRAfter = GetRightRealPos();

            if (rcLBefore.Contains(nX, nY) && rcLAfter.Contains(nX, nY))
            {
                // Stores the colour that NoteEditUtility.GetControlColor returns for this client
                // point; MouseDown uses it as the picked key.
                m_clrCurMouse = NoteEditUtility.GetControlColor(this, nX, nY);
                return true;
            }
            if (rcRBefore.Contains(nX, nY) && rcRAfter.Contains(nX, nY))
            {
                m_clrCurMouse = NoteEditUtility.GetControlColor(this, nX, nY);
                return true;
            }
            return false;
        }

        private void UpdateDstImage()
        {
            // All four bitmaps stay locked until the native call and the mask rebuild finish. Each
            // one is unlocked at the end.
            BitmapData srcinfo = m_bmpSrc.LockBits(new Rectangle(0, 0, m_bmpSrc.Width, m_bmpSrc.Height), ImageLockMode.ReadOnly, m_bmpSrc.PixelFormat);
            BitmapData dstinfo = m_bmpDst.LockBits(new Rectangle(0, 0, m_bmpDst.Width, m_bmpDst.Height), ImageLockMode.ReadWrite, m_bmpDst.PixelFormat);
            BitmapData tempinfo = m_bmpTempResult.LockBits(new Rectangle(0, 0, m_bmpTempResult.Width, m_bmpTempResult.Height), ImageLockMode.ReadWrite, m_bmpTempResult.PixelFormat);
            BitmapData alphainfo = m_bmpAlpha.LockBits(new Rectangle(0, 0, m_bmpAlpha.Width, m_bmpAlpha.Height), ImageLockMode.ReadWrite, m_bmpAlpha.PixelFormat);
            // Only Format32bppArgb is reported as 32 bits; every other source format is passed as
            // 24.
            int nSrcBit = (m_bmpSrc.PixelFormat == PixelFormat.Format32bppArgb) ? 32 : 24;
            int nSrcLineWidth = srcinfo.Stride;

            // Builds the key array from the parallel lists at matching indices. If there are no
            // keys the array is empty and the count passed is 0.
            NoteEditApi.ChromaKeyInfo[] array = new NoteEditApi.ChromaKeyInfo[m_listChromaKey.Count];
            for (int i = 0; i < m_listChromaKey.Count; i++)
            {
                array[i].nChromaKey = m_listChromaKey[i].ToArgb();
                array[i].nTolerance = m_listTolerance[i].Value;
                array[i].nHueTolerance = m_listHTolerance[i].Value;
            }

            // Defaults to 1 (YCbCr) when neither radio button is checked. The same 1/2 codes are
            // stored on the note and read back in Load.
            int nChromaKeyColorSpace = 1;
            if (YCbCrRadioBtn.Checked)
            {
                nChromaKeyColorSpace = 1;
            }
            else if (HSVRadioBtn.Checked)
            {
                nChromaKeyColorSpace = 2;
            }

            // The source is passed with its own stride and bit depth. m_bmpDst and m_bmpTempResult
            // are handed over through their write-locked buffers.
            NoteEditApi.ChromaKey(srcinfo.Scan0, m_bmpSrc.Width, m_bmpSrc.Height, nSrcLineWidth, nSrcBit,
                                    dstinfo.Scan0, array, m_listChromaKey.Count, nChromaKeyColorSpace, tempinfo.Scan0);
            // Rebuilds the mask from the alpha bytes in m_bmpDst after the call, using the same
            // byte shuffle as SetSourceBitmap, so the mask view always matches the latest result.
            int byteCount = dstinfo.Stride * dstinfo.Height;
            byte[] pixelValues = new byte[byteCount];
            Marshal.Copy(dstinfo.Scan0, pixelValues, 0, byteCount);
            for( int i = 0 ; i < dstinfo.Width*dstinfo.Height ; i++  )
                    {
                       byte tmpByte = pixelValues[i*4+3];
                       pixelValues[i*4+0] = tmpByte;
                       pixelValues[i*4+1] = tmpByte;
                       pixelValues[i*4+2] = tmpByte;
                       pixelValues[i*4+3] = 255;
                    }
            Marshal.Copy(pixelValues, 0, alphainfo.Scan0, byteCount);
            m_bmpSrc.UnlockBits(srcinfo);
            m_bmpDst.UnlockBits(dstinfo);
            m_bmpTempResult.UnlockBits(tempinfo);
            m_bmpAlpha.UnlockBits(alphainfo);
            // Repaints both panels and the swatches with the new buffers.
            Invalidate();
        }

        private void FrmChromaKey_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the picker cursor only where a click would add a key: over an image, with
            // fewer than five keys. Invalidate repaints on each such move.
            if (UpdateColor(e.X, e.Y) && m_listChromaKey.Count < MAX_CHROMAKEY_COUT)
            {
                Invalidate();
                Cursor = m_ColorPicker;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        private TrackBar CreateToleranceSlider()
        {
            TrackBar slider = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(slider)).BeginInit();
            // New controls start at the bottom edge of the client area, out of sight, until
            // UpdateSliderPosition moves them into their row.
            slider.Location = new System.Drawing.Point(0, ClientRectangle.Height);
            // Tolerance ranges from 0 to 255 and starts at 50. TxtValueEdit_Leave clamps typed
            // values to this range.
            slider.Maximum = 255;
            // Called after MouseDown adds the colour, so the count already includes the new key:
            // the first key's controls get suffix 1.
            slider.Name = "ToleranceSlider" + m_listChromaKey.Count.ToString();
            slider.TickStyle = System.Windows.Forms.TickStyle.None;
            slider.Value = 50;
            slider.ValueChanged += new System.EventHandler(ToleranceSlider_ValueChanged);
            slider.AutoSize = false;
            this.Controls.Add(slider);
            ((System.ComponentModel.ISupportInitialize)(slider)).EndInit();
            return slider;
        }

        private TrackBar CreateHToleranceSlider()
        {
            TrackBar slider = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(slider)).BeginInit();
            slider.Location = new System.Drawing.Point(0, ClientRectangle.Height);
            // Hue tolerance ranges from 0 to 180 and starts at 15. It is created hidden, but its
            // value is still sent with every key and saved on OK.
            slider.Maximum = 180;
            slider.Name = "ToleranceSlider" + m_listChromaKey.Count.ToString();
            slider.TickStyle = System.Windows.Forms.TickStyle.None;
            slider.Value = 15;
            slider.ValueChanged += new System.EventHandler(ToleranceSlider_ValueChanged);
            this.Controls.Add(slider);
            // Hidden after being added to Controls; UpdateSliderPosition still positions it to the
            // right of the visible slider.
            slider.Visible = false;
            ((System.ComponentModel.ISupportInitialize)(slider)).EndInit();
            return slider;
        }

        /// <summary>
        /// Builds a clickable value label. Clicking opens the inline editor, and the label's text
        /// is updated by ToleranceSlider_ValueChanged.
        /// </summary>
        private Label CreateToleranceValueLbl(int nToleranceValue, bool bVisible = true)
        {
            Label lbl = new Label();
            lbl.Location = new System.Drawing.Point(0, ClientRectangle.Height);
            lbl.Name = "HToleranceValue" + m_listChromaKey.Count.ToString();
            lbl.Text = nToleranceValue.ToString();
            lbl.AutoSize = false;
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbl.BorderStyle = BorderStyle.FixedSingle;
            lbl.Cursor = Cursors.Hand;
            lbl.Click += new System.EventHandler(HToleranceValue_Click);
            this.Controls.Add(lbl);
            lbl.Visible = bVisible;
            return lbl;
        }

        /// <summary>
        /// The edit index comes from m_listToleranceValue. Hue labels are not in that list, but
        /// they are created hidden and cannot be clicked.
        /// </summary>
        private void HToleranceValue_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            m_nCurrEditToleranceIndex = m_listToleranceValue.IndexOf(lbl);
            // The text box takes the label's place and size and the label is hidden; Leave or Esc
            // shows it again.
            TxtValueEdit.Location = lbl.Location;
            TxtValueEdit.Width = lbl.Width;
            TxtValueEdit.Text = lbl.Text;
            TxtValueEdit.Visible = true;
            TxtValueEdit.Focus();
            lbl.Visible = false;
        }

        private Button CreateRemoveBtn()
        {
            Button btn = new System.Windows.Forms.Button();
            btn.Location = new System.Drawing.Point(0, ClientRectangle.Height);
            btn.Name = "RemoveColorBtn" + m_listChromaKey.Count.ToString();
            // Fixed at REMOVE_BTN_WIDTH so the swatch offset in GetColorDisplayPosition leaves
            // exactly room for it.
            btn.Size = new System.Drawing.Size(REMOVE_BTN_WIDTH, 23);
            btn.Text = BasicUtility.Lang.GetResource(this.Name, "RemoveColorBtn");
            btn.UseVisualStyleBackColor = true;
            btn.Click += new System.EventHandler(RemoveColor_Click);
            this.Controls.Add(btn);
            return btn;
        }

        private void FrmChromaKey_MouseDown(object sender, MouseEventArgs e)
        {
            // Adds a key only under the same conditions that show the picker cursor in MouseMove.
            if (UpdateColor(e.X, e.Y) && m_listChromaKey.Count < MAX_CHROMAKEY_COUT)
            {
                // The colour and its five controls are appended together, keeping all six lists
                // the same length and index-aligned. RemoveColor_Click and UpdateDstImage depend
                // on that.
                m_listChromaKey.Add(m_clrCurMouse);
                TrackBar hTolerance = CreateToleranceSlider();
                m_listTolerance.Add(hTolerance);

                m_listToleranceValue.Add(CreateToleranceValueLbl(hTolerance.Value));

                TrackBar hHTolerance = CreateHToleranceSlider();
                m_listHTolerance.Add(hHTolerance);
                m_listHToleranceValue.Add(CreateToleranceValueLbl(hHTolerance.Value, false));

                m_listRemoveBtn.Add(CreateRemoveBtn());

                // Layout comes before UpdateDstImage, so the new row is in place when the repaint
                // runs.
                UpdateSliderPosition();
                UpdateDstImage();
            }
        }

        /// <summary>
        /// Zoom percentages. Fit is the ratio at which the source exactly fills a panel's width;
        /// current is what the panels show. Scroll bars appear only when current is above fit.
        /// </summary>
        private int m_nFitZoomRatio;
        private int m_nCurZoomRatio;

        private void FrmChromaKey_Load(object sender, EventArgs e)
        {
            // Set first so that restoring saved slider values and the colour-space radio does not
            // trigger a keying pass for each one.
            m_bInitialingUI = true;

            Point loc = new Point();
            Rectangle rcLeft = GetLeftPosition();
            // Rounds panel width over image width to a whole percent. A 352-wide panel and a
            // 704-wide image give 50; the same panel and a 1000-wide image give 35.2+0.5, floored
            // to 35.
            m_nFitZoomRatio = (int)Math.Floor((float)rcLeft.Width / (float)m_bmpSrc.Width * 100.0f + 0.5f);
            m_nCurZoomRatio = m_nFitZoomRatio;

            // Lets zooming go down to half the fit ratio when that is under 50%. Fit 50 gives a
            // minimum of 25.
            ZoomRatioCtrl.MinPosition = Math.Min(50, m_nFitZoomRatio / 2);
            ZoomRatioCtrl.MaxPosition = 800;
            ZoomRatioCtrl.BlockedMaxSize = 800;
            ZoomRatioCtrl.SetPositionMap(new float[] { 0.5f, 2.0f / 3.0f, 5.0f / 6.0f },
                                         new int[] { 100, 200, 400 });
            ZoomRatioCtrl.Value = m_nFitZoomRatio;

            // The scroll bars sit just outside the border, so the panel is first inflated by the
            // border width.
            rcLeft.Inflate(BORDER_SIZE, BORDER_SIZE);
            SourceLbl.Top = 10;
            SourceLbl.Left = rcLeft.Left;
            loc.X = rcLeft.Right;
            loc.Y = rcLeft.Top;
            vScrollBarLeft.Location = loc;
            vScrollBarLeft.Height = rcLeft.Height;
            loc.X = rcLeft.Left;
            loc.Y = rcLeft.Bottom;
            hScrollBarLeft.Location = loc;
            hScrollBarLeft.Width = rcLeft.Width;

            Rectangle rcRight = GetRightPosition();
            rcRight.Inflate(BORDER_SIZE, BORDER_SIZE);
            ResultLbl.Top = 10;
            ResultLbl.Left = rcRight.Left;
            loc.X = rcRight.Right;
            loc.Y = rcRight.Top;
            vScrollBarRight.Location = loc;
            vScrollBarRight.Height = rcRight.Height;
            loc.X = rcRight.Left;
            // Uses the left panel's bottom edge; both panels share the same top and height, so the
            // two bottoms are equal.
            loc.Y = rcLeft.Bottom;
            hScrollBarRight.Location = loc;
            hScrollBarRight.Width = rcRight.Width;

            ZoomRatioCtrl.Location = new Point(rcRight.Right - ZoomRatioCtrl.Width, hScrollBarLeft.Bottom + 5);
            comboBox1.Location = new Point(rcLeft.Left, hScrollBarLeft.Bottom + 5);

            // Only these four note types carry chroma-key fields. For any other type nothing is
            // restored and YCbCr stays selected.
            NoteEditApi.ChromaKeyInfo[] keyArray = null;
            int nKeyColorSpaceType = 1;
            if (m_note is CNoteMultiPos)
            {
                keyArray = ((CNoteMultiPos)m_note).m_arrayChromaKeyInfo;
                nKeyColorSpaceType = ((CNoteMultiPos)m_note).m_nChromaKeyColorSpaceType;
            }
            else if (m_note is CNoteImage)
            {
                keyArray = ((CNoteImage)m_note).m_arrayChromaKeyInfo;
                nKeyColorSpaceType = ((CNoteImage)m_note).m_nChromaKeyColorSpaceType;
            }
            else if (m_note is CNoteTeacherGrid)
            {
                keyArray = ((CNoteTeacherGrid)m_note).m_arrayChromaKeyInfo;
                nKeyColorSpaceType = ((CNoteTeacherGrid)m_note).m_nChromaKeyColorSpaceType;
            }
            else if (m_note is CNoteFsGrid)
            {
                keyArray = ((CNoteFsGrid)m_note).m_arrayChromaKeyInfo;
                nKeyColorSpaceType = ((CNoteFsGrid)m_note).m_nChromaKeyColorSpaceType;
            }
            
            // Restores each saved key with its two tolerances, in saved order, so the indices
            // match what OK wrote.
            if (keyArray != null && keyArray.Length > 0)
            {
                foreach (NoteEditApi.ChromaKeyInfo item in keyArray)
                {
                    m_listChromaKey.Add(Color.FromArgb(item.nChromaKey));
                    TrackBar tolerance = CreateToleranceSlider();
                    tolerance.Value = item.nTolerance;
                    m_listTolerance.Add(tolerance);
                    m_listToleranceValue.Add(CreateToleranceValueLbl(tolerance.Value));

                    TrackBar hTolerance = CreateHToleranceSlider();
                    hTolerance.Value = item.nHueTolerance;
                    m_listHTolerance.Add(hTolerance);
                    m_listHToleranceValue.Add(CreateToleranceValueLbl(hTolerance.Value, false));

                    m_listRemoveBtn.Add(CreateRemoveBtn());
                }

                // Restores the colour-space radio from the saved code: 1 selects YCbCr, 2 selects
                // HSV.
                switch (nKeyColorSpaceType)
                {
                    case 1:
                        YCbCrRadioBtn.Checked = true;
                        break;
                    case 2:
                        HSVRadioBtn.Checked = true;
                        break;
                    default:
                        MessageBox.Show("bug");
                        break;
                }
                // Lays out the restored rows and runs one keying pass with all keys, since the
                // per-change handlers were suppressed.
                UpdateSliderPosition();
                UpdateDstImage();
            }
            m_bInitialingUI = false;
        }

        /// <summary>
        /// Shared by both tolerance and hue sliders; the sender is looked up in both lists to find
        /// which label to update.
        /// </summary>
        private void ToleranceSlider_ValueChanged(object sender, EventArgs e)
        {
            if (m_bInitialingUI)
            {
                return;
            }

            TrackBar slider = (TrackBar)sender;
            int nIndex = m_listTolerance.IndexOf(slider);
            if (nIndex >= 0)
            {
                m_listToleranceValue[nIndex].Text = slider.Value.ToString();
            }

            int nIndex2 = m_listHTolerance.IndexOf(slider);
            if (nIndex2 >= 0)
            {
                m_listHToleranceValue[nIndex2].Text = slider.Value.ToString();
            }

            UpdateDstImage();
        }

        /// <summary>
        /// For key i: the remove button goes left of the swatch, a 30-wide value label goes right
        /// of it, and the slider fills up to 10 pixels before the panel's right edge. Under the
        /// left panel the button X is 80-10-55-1 = 14, the label starts at 133, and the slider runs
        /// from 173 to 359.
        /// </summary>
        private void UpdateSliderPosition()
        {
            for (int i = 0; i < m_listTolerance.Count; i++)
            {
                Rectangle rcDisplay = GetColorDisplayPosition(i);

                Point ptLoc = new Point(rcDisplay.Left - 10 - REMOVE_BTN_WIDTH - BUTTON_LEFT_DEVIATION, rcDisplay.Top + (rcDisplay.Height - m_listRemoveBtn[i].Size.Height) / 2);
                m_listRemoveBtn[i].Location = ptLoc;

                Rectangle rcTVL = new Rectangle(rcDisplay.Right + 10, rcDisplay.Top, 30, COLOR_DISPLAY_HEIGHT);
                m_listToleranceValue[i].Location = rcTVL.Location;
                m_listToleranceValue[i].Size = rcTVL.Size;

                Rectangle rcT = new Rectangle(rcDisplay.Right + 10 + rcTVL.Width, rcDisplay.Top, 100, COLOR_DISPLAY_HEIGHT);
                Rectangle rcIMG = (i % 2 == 0) ? GetLeftPosition() : GetRightPosition();
                rcT.Width = rcIMG.Right - 10 - rcT.Left; 

                m_listTolerance[i].Location = rcT.Location;
                m_listTolerance[i].Size = rcT.Size;                

                Rectangle rcHTVL = rcT;
                // The hidden hue slider takes the visible slider's size, 10 pixels to its right.
                rcHTVL.Location = new Point(rcT.Right + 10, rcT.Top);
                m_listHTolerance[i].Location = rcHTVL.Location;
                m_listHTolerance[i].Size = rcHTVL.Size; 
            }
        }

        /// <summary>
        /// Re-lays the key rows and pins OK and Cancel to the bottom-right. For a 772x462 client
        /// area OK goes to (604,427) and Cancel to (685,427).
        /// </summary>
        private void FrmChromaKey_Resize(object sender, EventArgs e)
        {
            UpdateSliderPosition();

            Point okbtn, cancelbtn;
            okbtn = new Point(this.ClientRectangle.Size.Width + OKBTN_LEFT, this.ClientRectangle.Height + OKCANCALBTN_TOP);
            cancelbtn = new Point(this.ClientRectangle.Size.Width + CANCELBTN_LEFT, this.ClientRectangle.Height + OKCANCALBTN_TOP);
            CancelBtn.Location = cancelbtn;
            OKBtn.Location = okbtn;
        }

        /// <summary>
        /// The sender's index in the button list identifies the key. Its controls leave the form
        /// and the same index is removed from all six lists, so later keys move up one slot.
        /// </summary>
        private void RemoveColor_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            int nIndex = m_listRemoveBtn.IndexOf(btn);
            Controls.Remove(m_listTolerance[nIndex]);
            Controls.Remove(m_listHTolerance[nIndex]);
            Controls.Remove(m_listRemoveBtn[nIndex]);
            Controls.Remove(m_listToleranceValue[nIndex]);
            Controls.Remove(m_listHToleranceValue[nIndex]);

            m_listChromaKey.RemoveAt(nIndex);
            m_listTolerance.RemoveAt(nIndex);
            m_listHTolerance.RemoveAt(nIndex);
            m_listRemoveBtn.RemoveAt(nIndex);
            m_listToleranceValue.RemoveAt(nIndex);
            m_listHToleranceValue.RemoveAt(nIndex);
            // Re-laying out moves later keys into the freed slot and may swap their left/right
            // column. The image is then keyed again without the removed colour.
            UpdateSliderPosition();
            UpdateDstImage();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Called before any note field changes.
            if (m_curUndoMgr != null)
                m_curUndoMgr.CheckInUndo(1, null);
            NoteEditApi.ChromaKeyInfo[] keyArray;
            int nKeyColorSpace = 1;
            // The colour-space code is written only when keys exist. With none, the key array
            // becomes null and the note's earlier colour-space value is left as it was.
            if (m_listChromaKey.Count > 0)
            {
                keyArray = new NoteEditApi.ChromaKeyInfo[m_listChromaKey.Count];
                for (int i = 0 ; i < m_listChromaKey.Count; i++)
                {
                    keyArray[i].nChromaKey = m_listChromaKey[i].ToArgb();
                    keyArray[i].nTolerance = m_listTolerance[i].Value;
                    keyArray[i].nHueTolerance = m_listHTolerance[i].Value;
                }

                if (YCbCrRadioBtn.Checked)
                {
                    nKeyColorSpace = 1;
                }
                else if (HSVRadioBtn.Checked)
                {
                    nKeyColorSpace = 2;
                }

                if (m_note is CNoteMultiPos)
                {
                    ((CNoteMultiPos)m_note).m_nChromaKeyColorSpaceType = nKeyColorSpace;
                }
                else if (m_note is CNoteImage) 
                {
                    ((CNoteImage)m_note).m_nChromaKeyColorSpaceType = nKeyColorSpace;
                }
                else if (m_note is CNoteTeacherGrid)
                {
                    ((CNoteTeacherGrid)m_note).m_nChromaKeyColorSpaceType = nKeyColorSpace;
                }
                else if (m_note is CNoteFsGrid)
                {
                    ((CNoteFsGrid)m_note).m_nChromaKeyColorSpaceType = nKeyColorSpace;
                }
            }
            else
            {
                keyArray = null;
            }

            // The same four note types as in Load. For any other type nothing is written, but the
            // dialog still closes with OK.
            if (m_note is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_note).m_arrayChromaKeyInfo = keyArray;
            }
            else if (m_note is CNoteImage) 
            {
                ((CNoteImage)m_note).m_arrayChromaKeyInfo = keyArray;
            }
            else if (m_note is CNoteTeacherGrid)
            {
                ((CNoteTeacherGrid)m_note).m_arrayChromaKeyInfo = keyArray;
            }
            else if (m_note is CNoteFsGrid)
            {
                ((CNoteFsGrid)m_note).m_arrayChromaKeyInfo = keyArray;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Both radio buttons are hidden in the designer, so these handlers run only if they are
        /// shown elsewhere; each one re-keys with the newly checked space.
        /// </summary>
        private void YCbCrRadioBtn_Click(object sender, EventArgs e)
        {
            if (m_bInitialingUI)
            {
                return;
            }

            UpdateDstImage();
        }

        private void HSVRadioBtn_Click(object sender, EventArgs e)
        {
            if (m_bInitialingUI)
            {
                return;
            }

            UpdateDstImage();
        }

        /// <summary>
        /// Switches the zoom and, above fit, sizes all four scroll bars to the zoomed image, with
        /// LargeChange set to the panel size. The left panel's size is used for both sides, which
        /// works because both panels have the same size when the two vertical scroll bars are
        /// equally wide.
        /// </summary>
        private void SetZoomRatio(int nZoomRatio)
        {
            int nPrevZoomRatio = m_nCurZoomRatio;
            m_nCurZoomRatio = nZoomRatio;
            bool bVisable = (m_nCurZoomRatio > m_nFitZoomRatio);

            hScrollBarLeft.Visible = bVisable;
            hScrollBarRight.Visible = bVisable;
            vScrollBarLeft.Visible = bVisable;
            vScrollBarRight.Visible = bVisable;

            if (bVisable)
            {
                Rectangle rcDisplay = GetLeftPosition();
                int nWidth = m_bmpSrc.Width * m_nCurZoomRatio / 100;
                int nHeight = m_bmpSrc.Height * m_nCurZoomRatio / 100;
                vScrollBarLeft.Maximum = nHeight;
                vScrollBarLeft.LargeChange = rcDisplay.Height;
                vScrollBarRight.Maximum = nHeight;
                vScrollBarRight.LargeChange = rcDisplay.Height;
                hScrollBarLeft.Maximum = nWidth;
                hScrollBarLeft.LargeChange = rcDisplay.Width;
                hScrollBarRight.Maximum = nWidth;
                hScrollBarRight.LargeChange = rcDisplay.Width;

                // Going from one zoomed-in ratio to another keeps the same image point at the
                // panel centre. From 100% to 200% with a 264-high panel and scroll value 100:
                // (100+132)*200/100-132 = 332, then clamped to 0..(1056-264).
                bool bPrevStateIsNotFitMode = (nPrevZoomRatio > m_nFitZoomRatio);
                if (bPrevStateIsNotFitMode)
                {
                    int nNewValue = (vScrollBarLeft.Value + rcDisplay.Height / 2) * m_nCurZoomRatio / nPrevZoomRatio - rcDisplay.Height / 2;
                    nNewValue = Math.Max(0, nNewValue);
                    nNewValue = Math.Min(nNewValue, nHeight - rcDisplay.Height);
                    vScrollBarLeft.Value = nNewValue;

                    nNewValue = (hScrollBarLeft.Value + rcDisplay.Width / 2) * m_nCurZoomRatio / nPrevZoomRatio - rcDisplay.Width / 2;
                    nNewValue = Math.Max(0, nNewValue);
                    nNewValue = Math.Min(nNewValue, nWidth - rcDisplay.Width);
                    hScrollBarLeft.Value = nNewValue;
                }
                else
                {
                    // Coming from fit or below, the view starts centred: a 1056-high image in a
                    // 264-high panel gives (1056-264)/2 = 396.
                    vScrollBarLeft.Value = (nHeight - rcDisplay.Height) / 2;
                    hScrollBarLeft.Value = (nWidth - rcDisplay.Width) / 2;
                }

                // The right bars copy the left ones so both previews show the same region.
                vScrollBarRight.Value = vScrollBarLeft.Value;
                hScrollBarRight.Value = hScrollBarLeft.Value;
            }

            Invalidate();
        }

        /// <summary>
        /// Each pair of scroll bars mirrors the other. Setting a bar to the value it already has
        /// raises no ValueChanged, so the mirroring stops after one hop.
        /// </summary>
        private void vScrollBarLeft_ValueChanged(object sender, EventArgs e)
        {          
            vScrollBarRight.Value = vScrollBarLeft.Value;
            Invalidate();
        }

        private void vScrollBarRight_ValueChanged(object sender, EventArgs e)
        {          
            vScrollBarLeft.Value = vScrollBarRight.Value;
            Invalidate();
        }

        private void hScrollBarLeft_ValueChanged(object sender, EventArgs e)
        {          
            hScrollBarRight.Value = hScrollBarLeft.Value;
            Invalidate();
        }

        private void hScrollBarRight_ValueChanged(object sender, EventArgs e)
        {
            hScrollBarLeft.Value = hScrollBarRight.Value;
            Invalidate();
        }

        /// <summary>
        /// Fit mode returns to the fit ratio, and the control is set back to show that value.
        /// </summary>
        private void ZoomRatioCtrl_FitModeChange(object sender, EventArgs e)
        {
            SetZoomRatio(m_nFitZoomRatio);
            ZoomRatioCtrl.Value = m_nFitZoomRatio;
        }

        private void ZoomRatioCtrl_ValueChange(object sender, EventArgs e)
        {
            SetZoomRatio(ZoomRatioCtrl.Value);
        }

        /// <summary>
        /// Restores the normal cursor, since MouseMove no longer runs once the pointer leaves the
        /// form.
        /// </summary>
        private void FrmChromaKey_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Commits the inline tolerance edit. Empty text counts as 0, non-numeric text keeps the
        /// slider's current value, and anything out of range is clamped: "300" becomes 255.
        /// </summary>
        private void TxtValueEdit_Leave(object sender, EventArgs e)
        {
            if (m_bSkipTxtLeave)
            {
                m_bSkipTxtLeave = false;
                return;
            }

            TextBox tb = (TextBox)sender;
            if (m_nCurrEditToleranceIndex >= 0)
            {
                int nValue = 0;
                if (tb.Text != "" && !int.TryParse(tb.Text, out nValue))
                {
                    nValue = m_listTolerance[m_nCurrEditToleranceIndex].Value;
                }
                if (nValue > m_listTolerance[m_nCurrEditToleranceIndex].Maximum)
                {
                    nValue = m_listTolerance[m_nCurrEditToleranceIndex].Maximum;
                }
                else if (nValue < m_listTolerance[m_nCurrEditToleranceIndex].Minimum)
                {
                    nValue = m_listTolerance[m_nCurrEditToleranceIndex].Minimum;
                }
                // Setting the slider raises ToleranceSlider_ValueChanged, which updates the label
                // text and re-keys the image.
                m_listTolerance[m_nCurrEditToleranceIndex].Value = nValue;
                tb.Visible = false;
                m_listToleranceValue[m_nCurrEditToleranceIndex].Visible = true;
            }
        }

        private void TxtValueEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters such as Backspace, Enter and Esc reach the text
            // box.
            if (!Char.IsDigit(e.KeyChar) 
             && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }

        	TextBox tb = (TextBox)sender;
            // Enter commits right away through the Leave handler.
            if ( e.KeyChar == '\r' )
            {
                TxtValueEdit_Leave(sender, new EventArgs());
            }
            else if ( e.KeyChar == 27 ) //ESC
            {
                m_bSkipTxtLeave = true;
                tb.Visible = false;
                m_listToleranceValue[m_nCurrEditToleranceIndex].Visible = true;
            }
        }

        /// <summary>
        /// The designer sets this button's DialogResult to Cancel, and the note is not touched on
        /// this path.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
