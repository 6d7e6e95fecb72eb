/*
 * Event handlers for a note property dialog that edit the note in m_curEditNote: fill mode,
 * gradient, fill, border and shadow colours, transparency, line caps, and the size of image and
 * video notes. Each handler writes the chosen value into the note's fields, adjusts the dialog's
 * controls, and calls m_pParent.Invalidate() so the owner redraws. The m_bInitialUIValue flag
 * makes handlers return at once while controls are set from code. m_bChangingImageSize stops the
 * ratio and pixel up-downs from re-entering each other. A colour change opens a
 * PowerPointColorPickerDropDown kept in m_PPTColorPickerDropDown, and its FormClosed handler
 * copies the picked RGB into the note and disposes the picker.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class FrmNoteProperty : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the fill slider's transparency to the background colour and mirrors the value
        /// onto the gradient page's slider, so both pages show the same transparency.
        /// </summary>
        private void FillTransSld_Scroll(object sender, System.EventArgs e)
        {                                                                 
            if (m_bInitialUIValue)
                return;
            // Raising the flag before moving the twin slider makes any handler fired by that
            // assignment return early, so the value is applied only once.
            m_bInitialUIValue = true;
            SetBKColorTrans(FillTransSld.Value);
            FillGradientTransSld.Value = FillTransSld.Value;
            m_bInitialUIValue = false;
        }

        /// <summary>
        /// Twin of FillTransSld_Scroll: the same transparency is applied from the gradient slider
        /// and copied back to the plain fill slider.
        /// </summary>
        private void FillGradientTransSld_Scroll(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            m_bInitialUIValue = true;
            SetBKColorTrans(FillGradientTransSld.Value);
            FillTransSld.Value = FillGradientTransSld.Value;
            m_bInitialUIValue = false;
        }

        /// <summary>
        /// "No fill" mode: clears m_bFillBackground and hides both fill option groups; notes that
        /// are not CNoteShape are left as they are.
        /// </summary>
        private void EmptyRadBtn_Click(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;

            // Only shape notes carry a background fill, so other note kinds ignore the click.
            if (m_curEditNote is CNoteShape)
            {
                ((CNoteShape)m_curEditNote).m_bFillBackground = false;
                FillColorGrpBox.Visible = false;
                FillGradientGrpBox.Visible = false;
                m_pParent.Invalidate();
            }
        }

        /// <summary>
        /// Solid fill: turns the background fill on and sets the gradient type to None, which is
        /// what separates a solid fill from a gradient.
        /// </summary>
        private void SolidRadBtn_Click(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;

            if (m_curEditNote is CNoteShape)
            {
                ((CNoteShape)m_curEditNote).m_bFillBackground = true;
                ((CNoteShape)m_curEditNote).m_gtGradientType = GradientType.None;
                FillColorGrpBox.Visible = true;
                FillGradientGrpBox.Visible = false;
                m_pParent.Invalidate();
            }
        }

        /// <summary>
        /// Gradient fill: turns the background on and shows the gradient group. An existing
        /// gradient type is kept, so switching away and back restores it.
        /// </summary>
        private void GradientRadBtn_Click(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;

            if (m_curEditNote is CNoteShape)
            {
                ((CNoteShape)m_curEditNote).m_bFillBackground = true;
                // A type is taken from the combo only when the shape has none yet, and the
                // direction list is then rebuilt for that type.
                if (((CNoteShape)m_curEditNote).m_gtGradientType == GradientType.None)
                {
                    ((CNoteShape)m_curEditNote).m_gtGradientType = (GradientType)(GradientTypeCmb.SelectedIndex + 1);
                    InitialGradientDirectionCmb();
                }
                FillColorGrpBox.Visible = false;
                FillGradientGrpBox.Visible = true;
                m_pParent.Invalidate();
            }
        }

        //用ppt的居中颜色对话框来实现选颜色的效果
        private void FillColorBtn_Click(object sender, System.EventArgs e)
        {
            // Shared by FillColorBtn and GradientStartColorLbl, so the sender is used for
            // placement instead of a fixed control.
            Control frmbtn = (Control)sender;

            m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();
            // Location is relative to the control's parent, so the point at the sender's right
            // edge is converted with the parent's PointToScreen. The picker then opens just to the
            // right of the clicked control, level with its top.
            Point pt = new Point(frmbtn.Location.X + frmbtn.Width, frmbtn.Location.Y);
            pt = frmbtn.Parent.PointToScreen(pt);

            m_PPTColorPickerDropDown.Location = pt;
            // The picker is given the colour with full alpha, because only the RGB part is chosen
            // there; the closed handler puts the note's own alpha back.
            m_PPTColorPickerDropDown.SelectedColor = Color.FromArgb(255, ((CNoteShape)m_curEditNote).m_clrBKColor);
            // The close handler is attached only for the two fill senders; from any other sender
            // the picker opens but the choice is never applied.
            if (sender.Equals(FillColorBtn) || sender.Equals(GradientStartColorLbl))
                m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(FillColor_DropDownClosed);
            m_PPTColorPickerDropDown.Show();
        }

        /// <summary>
        /// Opens the picker for either the shape shadow or the text shadow, depending on the
        /// sender, starting from the note shadow's colour.
        /// </summary>
        private void ShadowColorBtn_Click(object sender, System.EventArgs e)
        {
            Control frmbtn = (Control)sender;

            m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();
            Point pt = new Point(frmbtn.Location.X + frmbtn.Width, frmbtn.Location.Y);
            pt = frmbtn.Parent.PointToScreen(pt);

            m_PPTColorPickerDropDown.Location = pt;
            m_PPTColorPickerDropDown.SelectedColor = Color.FromArgb(255, m_curEditNote.m_Shadow.m_ShadowColor);
            // The button that was clicked decides which shadow object the closed handler writes
            // to.
            if (sender.Equals(ShadowColorBtn))
                m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(Shadow_DropDownClosed);
            else if (sender.Equals(TxtShadowColorBtn))
                m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(TextShadow_DropDownClosed);
            m_PPTColorPickerDropDown.Show();
        }


        /// <summary>
        /// Runs when the fill picker closes: keeps the background colour's alpha (transparency) and
        /// takes R, G and B from the picker. For example, a background of alpha 128 with blue
        /// picked becomes alpha 128 blue.
        /// </summary>
        private void FillColor_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            // The picker is disposed and the field cleared here, so a second close event for the
            // same picker does not touch it again.
            if (m_PPTColorPickerDropDown != null)
            {

                ((CNoteShape)m_curEditNote).m_clrBKColor = Color.FromArgb(((CNoteShape)m_curEditNote).m_clrBKColor.A, m_PPTColorPickerDropDown.SelectedColor);
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;

            }
            // The canvas, the gradient start swatch, the preview label, the fill button image and
            // the direction combo all draw from the background colour, so each is refreshed.
            m_pParent.Invalidate();
            GradientStartColorLbl.BackColor = ((CNoteShape)m_curEditNote).m_clrBKColor;
            GradientDisplayLbl.Invalidate();
            UpdateFillColorBtnImage();
            GradientDirectionCmb.Invalidate();
        }

        /// <summary>
        /// Stores the picked RGB in the note's shadow and keeps the shadow's existing alpha.
        /// </summary>
        private void Shadow_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            CNoteShadow pShadow = m_curEditNote.m_Shadow;
            if (m_PPTColorPickerDropDown != null)
            {

                // Color.FromArgb(alpha, color) keeps the old transparency and changes only the
                // hue.
                pShadow.m_ShadowColor = Color.FromArgb(pShadow.m_ShadowColor.A, m_PPTColorPickerDropDown.SelectedColor);
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;
            }
            m_pParent.Invalidate();
            GradientStartColorLbl.BackColor = pShadow.m_ShadowColor;
            GradientDisplayLbl.Invalidate();
            UpdateShadowColorBtnImage();
            GradientDirectionCmb.Invalidate();


        }
        /// <summary>
        /// Same as Shadow_DropDownClosed, but writes to the text shadow held in the shape's
        /// m_ntNoteText, so the note must be a CNoteShape here.
        /// </summary>
        private void TextShadow_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            CNoteShadow pShadow = (m_curEditNote as CNoteShape).m_ntNoteText.m_TextShadow;
            if (m_PPTColorPickerDropDown != null)
            {
                pShadow.m_ShadowColor = Color.FromArgb(pShadow.m_ShadowColor.A, m_PPTColorPickerDropDown.SelectedColor);
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;
            }

            m_pParent.Invalidate();
            GradientStartColorLbl.BackColor = pShadow.m_ShadowColor;
            GradientDisplayLbl.Invalidate();
            UpdateShadowColorBtnImage();
            GradientDirectionCmb.Invalidate();


        }

        /// <summary>
        /// Changing the gradient type resets the direction to 0 and rebuilds the direction combo,
        /// because each type can offer a different set of directions.
        /// </summary>
        private void GradientTypeCmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            // Choosing the type that is already set does nothing, so the current direction is
            // kept.
            if (((CNoteShape)m_curEditNote).m_gtGradientType == (GradientType)(GradientTypeCmb.SelectedIndex + 1))
                return;
            ((CNoteShape)m_curEditNote).m_gtGradientType = (GradientType)(GradientTypeCmb.SelectedIndex + 1);
            ((CNoteShape)m_curEditNote).m_nGradientDirection = 0;
            InitialGradientDirectionCmb();
        }

        /// <summary>
        /// The combo's SelectedIndex is stored directly as the direction, so the list order must
        /// match the direction numbering.
        /// </summary>
        private void GradientDirectionCmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            ((CNoteShape)m_curEditNote).m_nGradientDirection = GradientDirectionCmb.SelectedIndex;
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Sends the start swatch click to FillColorBtn_Click, which treats this label as a fill
        /// sender, because the gradient start colour is the background colour.
        /// </summary>
        private void GradientStartColorLbl_Click(object sender, System.EventArgs e)
        {
            FillColorBtn_Click(sender, e);
        }

        /// <summary>
        /// Opens the picker next to the gradient end swatch, set to the current end colour with
        /// full alpha.
        /// </summary>
        private void GradientEndColorLbl_Click(object sender, System.EventArgs e)
        {
            m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();
            Point pt = new Point(GradientEndColorLbl.Location.X + GradientEndColorLbl.Width, GradientEndColorLbl.Location.Y);
            pt = GradientEndColorLbl.Parent.PointToScreen(pt);

            m_PPTColorPickerDropDown.Location = pt;
            m_PPTColorPickerDropDown.SelectedColor = Color.FromArgb(255, ((CNoteShape)m_curEditNote).m_clrGradientEnd);
            m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(GradientEnd_DropDownClosed);
            m_PPTColorPickerDropDown.Show();

        }

        /// <summary>
        /// Keeps the alpha of m_clrGradientEnd and takes the RGB from the picker, then updates the
        /// end swatch and the preview label.
        /// </summary>
        private void GradientEnd_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            if (m_PPTColorPickerDropDown != null)
            {

                ((CNoteShape)m_curEditNote).m_clrGradientEnd = Color.FromArgb(((CNoteShape)m_curEditNote).m_clrGradientEnd.A, m_PPTColorPickerDropDown.SelectedColor);
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;
            }

            m_pParent.Invalidate();
            GradientEndColorLbl.BackColor = ((CNoteShape)m_curEditNote).m_clrGradientEnd;
            GradientDisplayLbl.Invalidate();

        }

        /// <summary>
        /// "No border": a border width of 0 stands for no border for shapes, images and
        /// multi-position notes, and the border colour and style groups are hidden.
        /// </summary>
        private void NoBorderRadBtn_Click(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;

            if (m_curEditNote is CNoteShape || m_curEditNote is CNoteImage || m_curEditNote is CNoteMultiPos)
            {
                // Each note kind has its own m_nBorderWidth field, so the note is cast to its real
                // type before writing.
                if (m_curEditNote is CNoteShape)
                {
                    ((CNoteShape)m_curEditNote).m_nBorderWidth = 0;
                }
                else if (m_curEditNote is CNoteImage)
                {
                    ((CNoteImage)m_curEditNote).m_nBorderWidth = 0;
                }
                else if (m_curEditNote is CNoteMultiPos)
                {
                    ((CNoteMultiPos)m_curEditNote).m_nBorderWidth = 0;
                }
                BorderColorGrpBox.Visible = false;
                BorderStyleGrpBox.Visible = false;
                m_pParent.Invalidate();
                GradientDirectionCmb.Invalidate();
            }
        }

        /// <summary>
        /// Solid border: restores a visible width and shows the border groups. A width that is
        /// already non-zero is kept.
        /// </summary>
        private void SolidBorderRadBtn_Click(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            if (m_curEditNote is CNoteShape || m_curEditNote is CNoteImage || m_curEditNote is CNoteMultiPos)
            {
                if (m_curEditNote is CNoteShape)
                {
                    // A width of 0 means the border was off, so it is given the default of 3.
                    if (((CNoteShape)m_curEditNote).m_nBorderWidth == 0)
                        ((CNoteShape)m_curEditNote).m_nBorderWidth = 3;
                    // Setting the up-down from code with the guard down raises
                    // BorderWidthUpDown_ValueChanged, which writes the same width back into the
                    // note.
                    BorderWidthUpDown.Value = Convert.ToDecimal(((CNoteShape)m_curEditNote).m_nBorderWidth);
                }
                else if (m_curEditNote is CNoteImage)
                {
                    if (((CNoteImage)m_curEditNote).m_nBorderWidth == 0)
                        ((CNoteImage)m_curEditNote).m_nBorderWidth = 3;
                    BorderWidthUpDown.Value = Convert.ToDecimal(((CNoteImage)m_curEditNote).m_nBorderWidth);
                }
                else if (m_curEditNote is CNoteMultiPos)
                {
                    if (((CNoteMultiPos)m_curEditNote).m_nBorderWidth == 0)
                        ((CNoteMultiPos)m_curEditNote).m_nBorderWidth = 3;
                    BorderWidthUpDown.Value = Convert.ToDecimal(((CNoteMultiPos)m_curEditNote).m_nBorderWidth);
                }
                BorderColorGrpBox.Visible = true;
                BorderStyleGrpBox.Visible = true;
                m_pParent.Invalidate();
            }
        }

        /// <summary>
        /// Opens the border colour picker. For lines the pen colour acts as the border colour.
        /// </summary>
        private void BorderColorBtn_Click(object sender, System.EventArgs e)
        {
            // Black is the start colour when the note is none of the four handled kinds.
            Color clrTmp = Color.Black;
            if (m_curEditNote is CNoteShape)
            {
                clrTmp = ((CNoteShape)m_curEditNote).m_clrBorderColor;
            }
            else if (m_curEditNote is CNoteLine)
            {
                clrTmp = ((CNoteLine)m_curEditNote).m_clrPenColor;
            }
            else if (m_curEditNote is CNoteImage)
            {
                clrTmp = ((CNoteImage)m_curEditNote).m_clrBorderColor;
            }
            else if (m_curEditNote is CNoteMultiPos)
            {
                clrTmp = ((CNoteMultiPos)m_curEditNote).m_clrBorderColor;
            }

            // Placed to the right of BorderColorBtn in screen coordinates, in the same way as the
            // fill picker.
            m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();
            Point pt = new Point(BorderColorBtn.Location.X + BorderColorBtn.Width, BorderColorBtn.Location.Y);
            pt = BorderColorBtn.Parent.PointToScreen(pt);

            m_PPTColorPickerDropDown.Location = pt;
            m_PPTColorPickerDropDown.SelectedColor = Color.FromArgb(255, clrTmp);
            m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(BorderColor_DropDownClosed);
            m_PPTColorPickerDropDown.Show();
        }

        /// <summary>
        /// Keeps the current alpha of the border or pen colour and takes the RGB from the picker,
        /// then refreshes the canvas and the button image.
        /// </summary>
        private void BorderColor_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            if (m_PPTColorPickerDropDown != null)
            {

                // The type checks here match BorderColorBtn_Click, so the colour that was read is
                // the one written back.
                if (m_curEditNote is CNoteShape)
                {
                    ((CNoteShape)m_curEditNote).m_clrBorderColor = Color.FromArgb(((CNoteShape)m_curEditNote).m_clrBorderColor.A, m_PPTColorPickerDropDown.SelectedColor);
                }
                else if (m_curEditNote is CNoteLine)
                {
                    ((CNoteLine)m_curEditNote).m_clrPenColor = Color.FromArgb(((CNoteLine)m_curEditNote).m_clrPenColor.A, m_PPTColorPickerDropDown.SelectedColor);
                }
                else if (m_curEditNote is CNoteImage)
                {
                    ((CNoteImage)m_curEditNote).m_clrBorderColor = Color.FromArgb(((CNoteImage)m_curEditNote).m_clrBorderColor.A, m_PPTColorPickerDropDown.SelectedColor);
                }
                else if (m_curEditNote is CNoteMultiPos)
                {
                    ((CNoteMultiPos)m_curEditNote).m_clrBorderColor = Color.FromArgb(((CNoteMultiPos)m_curEditNote).m_clrBorderColor.A, m_PPTColorPickerDropDown.SelectedColor);
                }
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;
            }
            m_pParent.Invalidate();
            UpdateBorderColorBtnImage();
        }

        /// <summary>
        /// Turns a transparency value into an alpha with NoteEditUtility.TransparentToAlpha using a
        /// scale of 100. Only the alpha of the border or pen colour changes; its RGB stays the
        /// same.
        /// </summary>
        private void SetBorderTrans(int nTrans)
        {
            if (m_curEditNote is CNoteShape)
                ((CNoteShape)m_curEditNote).m_clrBorderColor = Color.FromArgb(NoteEditUtility.TransparentToAlpha(nTrans, 100), ((CNoteShape)m_curEditNote).m_clrBorderColor);
            else if (m_curEditNote is CNoteLine)
                ((CNoteLine)m_curEditNote).m_clrPenColor = Color.FromArgb(NoteEditUtility.TransparentToAlpha(nTrans, 100), ((CNoteLine)m_curEditNote).m_clrPenColor);
            else if (m_curEditNote is CNoteImage)
                ((CNoteImage)m_curEditNote).m_clrBorderColor = Color.FromArgb(NoteEditUtility.TransparentToAlpha(nTrans, 100), ((CNoteImage)m_curEditNote).m_clrBorderColor);
            else if (m_curEditNote is CNoteMultiPos)
                ((CNoteMultiPos)m_curEditNote).m_clrBorderColor = Color.FromArgb(NoteEditUtility.TransparentToAlpha(nTrans, 100), ((CNoteMultiPos)m_curEditNote).m_clrBorderColor);
        }


        /// <summary>
        /// Slider side of the border transparency pair: applies the value, then copies it to the
        /// up-down.
        /// </summary>
        private void BorderTransSld_Scroll(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            SetBorderTrans(BorderTransSld.Value);
            // The guard is down here, so this assignment can raise BorderTransUpDown_ValueChanged,
            // which applies the same value again.
            BorderTransUpDown.Value = BorderTransSld.Value;
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Up-down side of the pair; the decimal value is cast to int before it is applied and
        /// copied to the slider.
        /// </summary>
        private void BorderTransUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            int nTrans = (int)BorderTransUpDown.Value;
            SetBorderTrans(nTrans);
            BorderTransSld.Value = nTrans;

            m_pParent.Invalidate();
        }

        /// <summary>
        /// One up-down sets the border width for shapes, images and multi-position notes, and the
        /// pen width for lines.
        /// </summary>
        private void BorderWidthUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            int nValue = Convert.ToInt32(BorderWidthUpDown.Value);
            if (m_curEditNote is CNoteShape)
            {
                ((CNoteShape)m_curEditNote).m_nBorderWidth = nValue;
            }
            else if (m_curEditNote is CNoteLine)
            {
                ((CNoteLine)m_curEditNote).m_nPenWidth = nValue;
            }
            else if (m_curEditNote is CNoteImage)
            {
                ((CNoteImage)m_curEditNote).m_nBorderWidth = nValue;
            }
            else if (m_curEditNote is CNoteMultiPos)
            {
                ((CNoteMultiPos)m_curEditNote).m_nBorderWidth = nValue;
            }
            m_pParent.Invalidate();
        }

        /// <summary>
        /// The combo index is cast straight to TypeOfPenCap, so entry n must match enum value n.
        /// Only line notes reach this handler.
        /// </summary>
        private void StartCapCmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            ((CNoteLine)m_curEditNote).m_penStartCap = (TypeOfPenCap)StartCapCmb.SelectedIndex;
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Same index-to-enum rule as the start cap, for the line's end cap.
        /// </summary>
        private void EndCapCmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            ((CNoteLine)m_curEditNote).m_penEndCap = (TypeOfPenCap)EndCapCmb.SelectedIndex;
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Sets the image's overall alpha from a transparency value on the same scale of 100 as the
        /// border; other note kinds are ignored.
        /// </summary>
        private void SetImageTrans(int nTrans)
        {
            if (m_curEditNote is CNoteImage)
            {
                ((CNoteImage)m_curEditNote).m_nAlpha = NoteEditUtility.TransparentToAlpha(nTrans, 100);
            }
        }

        /// <summary>
        /// The slider and the up-down for image transparency mirror each other, as the border pair
        /// does.
        /// </summary>
        private void ImageTransSld_Scroll(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            SetImageTrans(ImageTransSld.Value);
            ImageTransUpDown.Value = ImageTransSld.Value;
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Up-down side of the image transparency pair; it applies the value and moves the slider
        /// to match.
        /// </summary>
        private void ImageTransUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            int nTrans = (int)ImageTransUpDown.Value;
            SetImageTrans(nTrans);
            ImageTransSld.Value = nTrans;

            m_pParent.Invalidate();
        }

        /// <summary>
        /// Resizes the note rectangle from the pixel up-downs with its top-left corner fixed: right
        /// = left + width and bottom = top + height.
        /// </summary>
        private void UpdateImageSize()
        {
            m_curEditNote.m_rcRect.right = m_curEditNote.m_rcRect.left + Convert.ToInt32(ImageWidthPixelUpDown.Value);
            m_curEditNote.m_rcRect.bottom = m_curEditNote.m_rcRect.top + Convert.ToInt32(ImageHeightPixelUpDown.Value);
            m_pParent.Invalidate();
        }

        /// <summary>
        /// Clamps the value into the up-down's range before assigning it. For example, with Maximum
        /// 500, 730 becomes 500, and with Minimum 1, 0 becomes 1.
        /// </summary>
        private void setNumericUpdownValue(int value, NumericUpDown UpDown)
        {
            value = (int)Math.Min(value, UpDown.Maximum);
            value = (int)Math.Max(value, UpDown.Minimum);
            UpDown.Value = value;
        }

        /// <summary>
        /// Turning on "keep ratio" sets both percentages to the smaller of the two.
        /// </summary>
        private void ImageKeepRatiochkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ImageKeepRatiochkBox.Checked)
            {
                // With the guard down, this assignment raises the changed up-down's ValueChanged
                // handler, which resizes the image to the matching percentage.
                if (ImageHeightRatioUpDown.Value > ImageWidthRatioUpDown.Value)
                    ImageHeightRatioUpDown.Value = ImageWidthRatioUpDown.Value;
                else
                    ImageWidthRatioUpDown.Value = ImageHeightRatioUpDown.Value;
            }
        }

        /// <summary>
        /// Height percentage changed: the pixel height is worked out from the crop height. With
        /// keep ratio on, the width percentage and pixel width follow.
        /// </summary>
        private void ImageHeightRatioUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;

            // m_bChangingImageSize is raised while the paired controls are set, so their handlers
            // return and one user edit runs only one handler.
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;
            float oldHeight = ((CNoteImage)m_curEditNote).m_rcCrop.Height;
            // Pixels = crop height × percent ÷ 100, truncated by the int cast. For example, a crop
            // height of 333 at 50% gives 166.5, so 166.
            decimal newHeight = (decimal)oldHeight * ((decimal)ImageHeightRatioUpDown.Value / 100M);
            setNumericUpdownValue((int)newHeight, ImageHeightPixelUpDown);
            // In keep-ratio mode both percentages match, and each axis is scaled from its own crop
            // size.
            if (ImageKeepRatiochkBox.Checked)
            {
                ImageWidthRatioUpDown.Value = ImageHeightRatioUpDown.Value;
                float  oldWidth = ((CNoteImage)m_curEditNote).m_rcCrop.Width;
                decimal newWidth = (decimal)oldWidth * ((decimal)ImageWidthRatioUpDown.Value / 100M);
                setNumericUpdownValue((int)newWidth, ImageWidthPixelUpDown);
            }
            UpdateImageSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Mirror of the height-percentage handler, with width as the driving axis.
        /// </summary>
        private void ImageWidthRatioUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;

            // The crop rectangle is the 100% base, so percentages refer to the cropped image and
            // not to the full source.
            float oldWidth = ((CNoteImage)m_curEditNote).m_rcCrop.Width;
            decimal newWidth = (decimal)oldWidth * ((decimal)ImageWidthRatioUpDown.Value / 100M);
            setNumericUpdownValue((int)newWidth, ImageWidthPixelUpDown);
            if (ImageKeepRatiochkBox.Checked)
            {
                ImageHeightRatioUpDown.Value = ImageWidthRatioUpDown.Value;
                float oldHeight = ((CNoteImage)m_curEditNote).m_rcCrop.Height;
                decimal newHeight = (decimal)oldHeight * ((decimal)ImageHeightRatioUpDown.Value / 100M);

                setNumericUpdownValue((int)newHeight, ImageHeightPixelUpDown);
            }
            UpdateImageSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Pixel height changed: the percentage is worked out back from it and rounded up. With
        /// keep ratio on, the width follows that percentage.
        /// </summary>
        private void ImageHeightPixelUpDown_ValueChanged(object sender, System.EventArgs e)
        {

            if (m_bInitialUIValue)
                return;

            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;

            float orignalHeight = ((CNoteImage)m_curEditNote).m_rcCrop.Height;
            // Percent = ceiling(pixels ÷ crop height × 100). For example, 101 pixels over a crop
            // of 300 gives 33.67, so 34%.
            decimal newRatio = Math.Ceiling((decimal)ImageHeightPixelUpDown.Value / (decimal)orignalHeight * 100);
            setNumericUpdownValue((int)newRatio, ImageHeightRatioUpDown);
            if (ImageKeepRatiochkBox.Checked)
            {
                ImageWidthRatioUpDown.Value = ImageHeightRatioUpDown.Value;
                float oldWidth = ((CNoteImage)m_curEditNote).m_rcCrop.Width;
                decimal newWidth = (decimal)oldWidth * ((decimal)ImageWidthRatioUpDown.Value / 100M);
                setNumericUpdownValue((int)newWidth, ImageWidthPixelUpDown);
            }
            UpdateImageSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Mirror of the pixel-height handler, with width as the driving axis.
        /// </summary>
        private void ImageWidthPixelUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;//不可缺，setNumericUpdownValue函数会引起循环调用

            // The width percentage is rounded up from pixels over the crop width, then, with keep
            // ratio on, copied to height.
            float orignalWidth = ((CNoteImage)m_curEditNote).m_rcCrop.Width;
            decimal newRatio = Math.Ceiling((decimal)ImageWidthPixelUpDown.Value / (decimal)orignalWidth * 100);
            setNumericUpdownValue((int)newRatio, ImageWidthRatioUpDown);
            if (ImageKeepRatiochkBox.Checked)
            {
                ImageHeightRatioUpDown.Value = ImageWidthRatioUpDown.Value;
                float oldHeight = ((CNoteImage)m_curEditNote).m_rcCrop.Height;
                decimal newHeight = (decimal)oldHeight * ((decimal)ImageHeightRatioUpDown.Value / 100M);
                setNumericUpdownValue((int)newHeight, ImageHeightPixelUpDown);
            }
            UpdateImageSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Writes the up-down width and height into the position at index m_nCurPos through
        /// ModifyPosition, with that position's top-left corner fixed.
        /// </summary>
        private void UpdateVideoSize()
        {
            int orgWidth = 0;
            int orgHeight = 0;
            m_curEditNote.GetSourceSize(ref orgWidth, ref orgHeight);
            // A multi-position note holds a rectangle per position, so only the one being edited
            // is resized.
            Area pts = m_curEditNote.GetObjPosition(m_nCurPos);
            pts.right = pts.left + (int)VideoWidthUpDown.Value;
            pts.bottom = pts.top + (int)VideoHeightUpDown.Value;
            ((CNoteMultiPos)m_curEditNote).ModifyPosition(pts, m_nCurPos);
            m_pParent.Invalidate();
            return;
        }

        /// <summary>
        /// Same rule as ImageKeepRatiochkBox: both video percentages are set to the smaller one.
        /// </summary>
        private void KeepRatiochkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (KeepRatiochkBox.Checked)
            {
                if (HeightRatioUpDown.Value > WidthRatioUpDown.Value)
                    HeightRatioUpDown.Value = WidthRatioUpDown.Value;
                else
                    WidthRatioUpDown.Value = HeightRatioUpDown.Value;
            }
        }

        /// <summary>
        /// Height percentage of a video changed: the height is scaled from the source size. With
        /// keep ratio on, the width comes from that height.
        /// </summary>
        private void HeightRatioUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_bInitialUIValue)
                return;
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;
            int orgWidth = 0;
            int orgHeight = 0;
            m_curEditNote.GetSourceSize(ref orgWidth, ref orgHeight);
            // For example, with a 640×480 source at 50%, the height is 240.
            decimal newHeight = (decimal)orgHeight * ((decimal)(HeightRatioUpDown.Value) / 100);
            setNumericUpdownValue((int)newHeight, VideoHeightUpDown);
            if (KeepRatiochkBox.Checked)
            {
                WidthRatioUpDown.Value = HeightRatioUpDown.Value;
                // The width follows the source aspect ratio, not the percentage: round(240 × 640 ÷
                // 480) gives 320 in the example.
                newHeight = Math.Round(VideoHeightUpDown.Value * ((decimal)orgWidth / (decimal)orgHeight));
                setNumericUpdownValue((int)newHeight, VideoWidthUpDown);
            }
            UpdateVideoSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Mirror of HeightRatioUpDown_ValueChanged, with width as the driving axis.
        /// </summary>
        private void WidthRatioUpDown_ValueChanged(object sender, System.EventArgs e)
        {

            if (m_bInitialUIValue)
                return;
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;
            int orgWidth = 0;
            int orgHeight = 0;
            m_curEditNote.GetSourceSize(ref orgWidth, ref orgHeight);
            decimal newWidth = (decimal)orgWidth * ((decimal)(WidthRatioUpDown.Value) / 100);
            setNumericUpdownValue((int)newWidth, VideoWidthUpDown);
            if (KeepRatiochkBox.Checked)
            {
                HeightRatioUpDown.Value = WidthRatioUpDown.Value;
                // The height is derived from the new width and the source aspect ratio:
                // round(width × height ÷ width of the source).
                newWidth = Math.Round(VideoWidthUpDown.Value * ((decimal)orgHeight / (decimal)orgWidth));
				setNumericUpdownValue((int)newWidth, VideoHeightUpDown);
            }
            UpdateVideoSize();
            m_bChangingImageSize = false;
        }

        /// <summary>
        /// Pixel height of a video changed: the height percentage is worked out back from it and,
        /// with keep ratio on, the width is worked out from the source aspect ratio.
        /// </summary>
        private void VideoHeightUpDown_ValueChanged(object sender, System.EventArgs e)
        {

            if (m_bInitialUIValue)
                return;
            if (m_bChangingImageSize) return;

            m_bChangingImageSize = true;

            int orgWidth = 0;
            int orgHeight = 0;
            m_curEditNote.GetSourceSize(ref orgWidth, ref orgHeight);
            // For example, 300 pixels over a 480-pixel source gives 62.5, which rounds up to 63%.
            decimal newRatio = Math.Ceiling((decimal)VideoHeightUpDown.Value / (decimal)orgHeight * 100);
            setNumericUpdownValue((int)newRatio, HeightRatioUpDown);
            if (KeepRatiochkBox.Checked)
            {
                WidthRatioUpDown.Value = HeightRatioUpDown.Value;
                // Despite its name, newRatio holds a width here: round(300 × 640 ÷ 480) gives 400
                // in the example.
                newRatio = Math.Round(VideoHeightUpDown.Value * ((decimal)orgWidth / (decimal)orgHeight));
				setNumericUpdownValue((int)newRatio, VideoWidthUpDown);
            }
            UpdateVideoSize();
            m_bChangingImageSize = false;
        }
    }
}
