/*
 * Builds the note property dialog: it localises every label, then on load checks the concrete note
 * type, removes the tab pages that do not apply and fills the remaining controls from the note's
 * current fields. Shapes get fill, gradient, border, padding, text outline and text shadow values.
 * Lines get pen colour, width, dash and caps. Images and video-type notes get border values plus
 * size ratios and pixel limits derived from their source size and m_nImgMax. The note passed to
 * the constructor is edited in place, as SetBKColorTrans shows by writing colours straight into it
 * and invalidating the parent control. Combo boxes are filled in InitialText before Load picks
 * indices from enum values, so item order must follow enum order.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using BasicUtility;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    /// <summary>
    /// DateTime: 2012/3/15
    /// Description: 笔记属性对话框
    /// </summary>
    public partial class FrmNoteProperty : Form
    {

        /// <summary>
        /// Upper size bound used to derive the ratio and pixel maxima for images and video-type
        /// notes; the longer source side is held to roughly this many pixels.
        /// </summary>
        private int m_nImgMax = 5000;

        /// <summary>
        /// Keeps the parent control for repainting and the note being edited. nCurPos is the
        /// position index later passed to GetObjPosition, and nDefaultTab selects a tab page by
        /// index after loading; any negative value, such as the default -1, leaves the tab
        /// control's own selection.
        /// </summary>
        public FrmNoteProperty(UserControl pParent, CNoteObject curEditNote, int nCurPos, int nDefaultTab = -1)
        {
            // Designer controls must exist before InitialText writes their captions and fills
            // their combo boxes.
            InitializeComponent();
            m_pParent = pParent;
            m_curEditNote = curEditNote;
            m_nCurPos = nCurPos;
            m_nDefaultTab = nDefaultTab;
            // Stays false here and only becomes true for the duration of FrmNoteProperty_Load,
            // while controls are filled from the note.
            m_bInitialUIValue = false;

            m_bChangingImageSize = false;

            InitialText();

            // The solid-colour group and the gradient group share one spot on the fill tab; Load
            // shows exactly one of them depending on which fill radio button is checked.
            FillGradientGrpBox.Location = FillColorGrpBox.Location;

            m_PPTColorPickerDropDown = null;            
        }

        #region 初始化语言文字

        /// <summary>
        /// Reads every caption from the language resources, using this form's Name as the section,
        /// and fills the cap and dash combo boxes whose item order Load relies on.
        /// </summary>
        private void InitialText()
        {
            //窗口标题
            this.Text = Lang.GetResource("NoteEditor", "ObjPropertyItem", "");

            //窗口按钮
            ExitBtn.Text = Lang.GetResource(this.Name, "ExitBtn", "");

            //边框
            BorderTab.Text = Lang.GetResource(this.Name, "BorderTab", "");
            BorderColorGrpBox.Text = Lang.GetResource(this.Name, "BorderColorGrpBox", "");
            BorderTransLbl.Text = Lang.GetResource(this.Name, "BorderTransLbl", "");
            BorderColorLbl.Text = Lang.GetResource(this.Name, "BorderColorLbl", "");
            SolidBorderRadBtn.Text = Lang.GetResource(this.Name, "SolidBorderRadBtn", "");
            NoBorderRadBtn.Text = Lang.GetResource(this.Name, "NoBorderRadBtn", "");
            BorderLbl.Text = Lang.GetResource(this.Name, "BorderLbl", "");
            
            //填充
            FillTab.Text = Lang.GetResource(this.Name, "FillTab", "");
            FillColorGrpBox.Text = Lang.GetResource(this.Name, "FillColorGrpBox", "");
            FillTransLbl.Text = Lang.GetResource(this.Name, "FillTransLbl", "");
            // The gradient group reuses the solid fill group's keys, so both groups show the same
            // caption and transparency label.
            FillGradientGrpBox.Text = Lang.GetResource(this.Name, "FillColorGrpBox", "");
            FillGradientTransLbl.Text = Lang.GetResource(this.Name, "FillTransLbl", "");
            FillColorLbl.Text = Lang.GetResource(this.Name, "FillColorLbl", "");
            GradientRadBtn.Text = Lang.GetResource(this.Name, "GradientRadBtn", "");
            GradientTypeLbl.Text = Lang.GetResource(this.Name, "GradientTypeLbl", "");
            SolidRadBtn.Text = Lang.GetResource(this.Name, "SolidRadBtn", "");
            EmptyRadBtn.Text = Lang.GetResource(this.Name, "EmptyRadBtn", "");
            FillLbl.Text = Lang.GetResource(this.Name, "FillLbl", "");

            //笔形状
            BorderStyleGrpBox.Text = Lang.GetResource(this.Name, "BorderStyleGrpBox", "");
            BorderWidthLbl.Text = Lang.GetResource(this.Name, "BorderWidthLbl", "");
            ArrowStyleGrpBox.Text = Lang.GetResource(this.Name, "ArrowStyleGrpBox", "");
            EndCapLbl.Text = Lang.GetResource(this.Name, "EndCapLbl", "");
            StartCapLbl.Text = Lang.GetResource(this.Name, "StartCapLbl", "");

            //图片
            ImageTab.Text = Lang.GetResource(this.Name, "ImageTab", "");
            ImageTransLbl.Text = Lang.GetResource(this.Name, "ImageTransLbl", "");
            ImageRatioGrpBox.Text = Lang.GetResource(this.Name, "RatioGrpBox", "");
            ImageKeepRatiochkBox.Text = Lang.GetResource(this.Name, "ImageKeepRatiochkBox", "");
            ImageWidthRatioLbl.Text = Lang.GetResource(this.Name, "WidthRatioLbl", "");
            ImageHeightRatioLbl.Text = Lang.GetResource(this.Name, "HeightRatioLbl", "");
            ImageSizeGrpBox.Text = Lang.GetResource(this.Name, "ImageSizeGrpBox", "");
            ImageWidthPixelLbl.Text = Lang.GetResource(this.Name, "WidthPixelLbl", "");
            ImageHeightPixelLbl.Text = Lang.GetResource(this.Name, "HeightPixelLbl", "");

            //马塞克
            MosaicTab.Text = Lang.GetResource(this.Name, "MosaicTab", "");
            MosaicBlockWidthbl.Text = Lang.GetResource(this.Name, "MosaicBlockWidthbl", "");

            //小摄像头尺寸
            VideoRatioTab.Text = Lang.GetResource(this.Name, "VideoRatioTab", "");
            VideoSizeGrpBox.Text = Lang.GetResource(this.Name, "ImageSizeGrpBox", "");
            VideoHeightLbl.Text = Lang.GetResource(this.Name, "HeightPixelLbl", "");
            VideoWidthLbl.Text = Lang.GetResource(this.Name, "WidthPixelLbl", "");
            RatioGrpBox.Text = Lang.GetResource(this.Name, "RatioGrpBox", "");
            KeepRatiochkBox.Text = Lang.GetResource(this.Name, "KeepRatiochkBox", "");
            WidthRatioLbl.Text = Lang.GetResource(this.Name, "WidthRatioLbl", "");
            HeightRatioLbl.Text = Lang.GetResource(this.Name, "HeightRatioLbl", "");

            //文本内缩
            PaddingGrpBox.Text = Lang.GetResource(this.Name, "PaddingGrpBox", "");
            LeftPaddingLbl.Text = Lang.GetResource(this.Name, "LeftPaddingLbl", "");
            RightPaddingLbl.Text = Lang.GetResource(this.Name, "RightPaddingLbl", "");
            TopPaddingLbl.Text = Lang.GetResource(this.Name, "TopPaddingLbl", "");
            BottomPaddingLbl.Text = Lang.GetResource(this.Name, "BottomPaddingLbl", "");
            TextPaddingTab.Text = Lang.GetResource(this.Name, "TextPaddingTab", "");

            //其它
            DashTypeLbl.Text = Lang.GetResource(this.Name, "DashTypeLbl", "");
            GradientDirectionLbl.Text = Lang.GetResource(this.Name, "GradientDirectionLbl", "");

            TextOutlineTab.Text = Lang.GetResource(this.Name, "TextOutlineTab", "");
            // The text outline controls borrow the border keys, and both shadow transparency
            // labels use the border transparency key as well.
            TextOutlineColorGrpBox.Text = Lang.GetResource(this.Name, "BorderColorGrpBox", "");
            TextOutlineTransLbl.Text = Lang.GetResource(this.Name, "BorderTransLbl", "");
            ShadowAlphaLbl.Text = Lang.GetResource(this.Name, "BorderTransLbl", "");
            TxtShadowAlphaLbl.Text = Lang.GetResource(this.Name, "BorderTransLbl", "");
            TextOutlineColorLbl.Text = Lang.GetResource(this.Name, "BorderColorLbl", "");
            SolidTextOutlineRadBtn.Text = Lang.GetResource(this.Name, "SolidBorderRadBtn", "");
            NoTextOutlineRadBtn.Text = Lang.GetResource(this.Name, "NoBorderRadBtn", "");
            TextOutlineLbl.Text = Lang.GetResource(this.Name, "TextOutlineTab", "");

            TextOutlineStyleGrpBox.Text = Lang.GetResource(this.Name, "BorderStyleGrpBox", "");
            TextOutlineWidthLbl.Text = Lang.GetResource(this.Name, "BorderWidthLbl", "");
            TextOutlineDashTypeLbl.Text = Lang.GetResource(this.Name, "DashTypeLbl", "");

            //添加笔尖类型
            List<string> ItemList = new List<string>();
            // Cap items are added in this order because Load selects them by casting m_penStartCap
            // and m_penEndCap to int; the order must match those enum values.
            ItemList.Add(Lang.GetResource(this.Name, "NoArrow", ""));            
            ItemList.Add(Lang.GetResource(this.Name, "Arrow", ""));            
            ItemList.Add(Lang.GetResource(this.Name, "OpenArrow", ""));            
            ItemList.Add(Lang.GetResource(this.Name, "OvalArrow", ""));
            foreach (string itemStr in ItemList)
            {
                StartCapCmb.Items.Add(itemStr);
                EndCapCmb.Items.Add(itemStr);
            }

            //添加虚线类型
            int dash;
            // Adds five entries whose keys are the names of NotePenDashType values 0 to 4.
            // DashTypeCmb and TextOutlineDashTypeCmb are later selected by casting a dash type to
            // int, so index n must stand for enum value n.
            for (dash = 0; dash < 5; dash++)
            {
                DashTypeCmb.Items.Add(Lang.GetResource(this.Name, ((NotePenDashType)dash).ToString(), ""));
                TextOutlineDashTypeCmb.Items.Add(Lang.GetResource(this.Name, ((NotePenDashType)dash).ToString(), ""));
            }

            // 设置文本阴影属性
            ShadowTab.Text = Lang.GetResource(this.Name, "ShadowTab", "");
            ShadowGroupBox.Text = Lang.GetResource(this.Name, "ShadowGroupBox", "");
            ShadowEnableBox.Text = Lang.GetResource(this.Name, "ShadowEnableBox", "");
            ShadowColorLbl.Text = Lang.GetResource(this.Name, "ShadowColorLbl", "");
            ShadowHOffsetLbl.Text = Lang.GetResource(this.Name, "ShadowHOffsetLbl", "");
            ShadowVOffsetLbl.Text = Lang.GetResource(this.Name, "ShadowVOffsetLbl", "");
            ShadowBlurLbl.Text = Lang.GetResource(this.Name, "ShadowBlurLbl", "");

            TxtShadowGroupBox.Text = Lang.GetResource(this.Name, "TxtShadowGroupBox", "");
            TxtShadowEnableBox.Text = Lang.GetResource(this.Name, "TxtShadowEnableBox", "");
            TxtShadowColorLbl.Text = Lang.GetResource(this.Name, "TxtShadowColorLbl", "");
            TxtShadowHOffsetLbl.Text = Lang.GetResource(this.Name, "TxtShadowHOffsetLbl", "");
            TxtShadowVOffsetLbl.Text = Lang.GetResource(this.Name, "TxtShadowVOffsetLbl", "");
            TxtShadowBlurLbl.Text = Lang.GetResource(this.Name, "TxtShadowBlurLbl", "");
        }

        #endregion
    
        #region 初始化渐变方向

        /// <summary>
        /// Rebuilds the direction list for a shape's current gradient type. It clears the list
        /// first, so calling it again replaces the entries instead of appending to them. Non-shape
        /// notes, and shapes whose type matches neither case such as None, end with an empty list.
        /// </summary>
        private void InitialGradientDirectionCmb()
        {
            //添加渐变方向类型
            GradientDirectionCmb.Items.Clear();
            if (m_curEditNote is CNoteShape)
            {
                CNoteShape ns = (CNoteShape)m_curEditNote;
                switch (ns.m_gtGradientType)
                {                    
                    // Linear gradients offer eight directions, whose keys are the names of
                    // LineadGradientDirection values 0 to 7.
                    case GradientType.Linear: //线性渐变
                        {
                            int i = 0;
                            for (i = 0; i < 8; i++)
                            {
                                GradientDirectionCmb.Items.Add(Lang.GetResource(this.Name, ((LineadGradientDirection)i).ToString(), ""));
                            }
                            break;
                        }
                    // Radial gradients offer five directions, whose keys are the names of
                    // RadiusGradientDirection values 0 to 4.
                    case GradientType.Radius: //圆形渐变
                        {
                            int i = 0;
                            for (i = 0; i < 5; i++)
                            {
                                GradientDirectionCmb.Items.Add(Lang.GetResource(this.Name, ((RadiusGradientDirection)i).ToString(), ""));
                            }
                            break;
                        }                    
                }
                // A stored direction that does not fit the new list is not selected. For example,
                // direction 6 kept from a linear gradient exceeds the five radial entries, so the
                // box stays unselected after Clear.
                if (ns.m_nGradientDirection < GradientDirectionCmb.Items.Count)
                {
                    GradientDirectionCmb.SelectedIndex = ns.m_nGradientDirection;
                }
            }
        }

        #endregion

        #region 窗口载入、退出

        /// <summary>
        /// Pushes the note's values into the controls while m_bInitialUIValue is true, strips the
        /// tab pages that do not fit the note's type, selects the default tab, then removes the
        /// extra pages for text boxes and mosaics. The type checks are independent ifs, so a note
        /// matching several types runs each matching branch.
        /// </summary>
        private void FrmNoteProperty_Load(object sender, EventArgs e)
        {
            m_bInitialUIValue = true;/*禁用更新信息*/

            ShadowEnableBox.Checked = m_curEditNote.m_Shadow.Visible;
            // The chained assignments set the track bar first and copy the same integer into the
            // up-down, so both controls start equal. Each value must fit both controls' ranges.
            ShadowHOffsetUpDown.Value = ShadowHOffsetBar.Value = m_curEditNote.m_Shadow.m_HorizontalOffset;
            ShadowVOffsetUpDown.Value = ShadowVOffsetBar.Value = m_curEditNote.m_Shadow.m_VerticalOffset;
            ShadowBlurUpDown.Value = ShadowBlurBar.Value = m_curEditNote.m_Shadow.m_BlurRadius;
            ShadowAlphaUpDown.Value = ShadowAlphaBar.Value = m_curEditNote.m_Shadow.m_Transparency;
            // Subscribes to later changes of the note's shadow so the dialog can follow them while
            // it is open.
            m_curEditNote.m_Shadow.ShadowChanged += Shadow_ShadowChanged;
            

            #region 图形特有属性
            // 初始化设置文本阴影
            TxtShadowGroupBox.Visible = false;

            if (m_curEditNote is CNoteShape) //图形图片
            {
                CNoteShape curNote = (CNoteShape)m_curEditNote;
                ObjPropertyTabCtrl.TabPages.Remove(ImageTab);
                ObjPropertyTabCtrl.TabPages.Remove(MosaicTab);
                ObjPropertyTabCtrl.TabPages.Remove(TestingTab);
                ObjPropertyTabCtrl.TabPages.Remove(VideoRatioTab);

                //填充属性
                SolidRadBtn.Checked = curNote.m_bFillBackground && curNote.m_gtGradientType == GradientType.None;
                GradientRadBtn.Checked = curNote.m_bFillBackground && curNote.m_gtGradientType != GradientType.None;
                FillColorGrpBox.Visible = this.SolidRadBtn.Checked;
                // Both transparency pairs read the alpha of m_clrBKColor, because SetBKColorTrans
                // writes a single alpha into both the background and the gradient end colour.
                FillTransSld.Value = NoteEditUtility.AlphaToTransparent(((CNoteShape)m_curEditNote).m_clrBKColor.A, 100);
                FillTransUpDown.Value = FillTransSld.Value;
                FillGradientTransSld.Value = NoteEditUtility.AlphaToTransparent(((CNoteShape)m_curEditNote).m_clrBKColor.A, 100);
                FillGradientTransUpDown.Value = FillGradientTransSld.Value;
                FillGradientGrpBox.Visible = this.GradientRadBtn.Checked;
                GradientStartColorLbl.BackColor = curNote.m_clrBKColor;
                GradientEndColorLbl.BackColor = curNote.m_clrGradientEnd;

                int i = 0;
                // Lists the gradient types from Linear to Radius; None gets no entry, so a shape
                // without a gradient shows the first entry preselected while the solid or empty
                // radio button stays in charge.
                for (i = (int)GradientType.Linear; i <= (int)GradientType.Radius; i++)
                {
                    GradientTypeCmb.Items.Add(Lang.GetResource(this.Name, ((GradientType)i).ToString(), ""));
                }
                if (curNote.m_gtGradientType == GradientType.None)
                {
                    GradientTypeCmb.SelectedIndex = 0;
                }
                else
                {
                    GradientTypeCmb.SelectedIndex = (int)curNote.m_gtGradientType - 1; //itemindex=gtGradientType-1
                }

                //初始化渐变方向
                InitialGradientDirectionCmb();

                //边框属性
                SolidBorderRadBtn.Checked = (curNote.m_nBorderWidth > 0);
                BorderColorGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderStyleGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderTransSld.Value = NoteEditUtility.AlphaToTransparent(curNote.m_clrBorderColor.A, 100);
                BorderTransUpDown.Value = BorderTransSld.Value;
                if (curNote.m_nBorderWidth > 0)
                {
                    BorderWidthUpDown.Value = Convert.ToDecimal(curNote.m_nBorderWidth);
                }
                // Relies on the dash items added in InitialText lining up with the dash enum
                // values.
                DashTypeCmb.SelectedIndex = (int)curNote.m_BorderDashType;
                UpdateFillColorBtnImage();
                UpdateBorderColorBtnImage();
                UpdateShadowColorBtnImage();

                //文本内缩
                LeftPaddingUpDown.Value = curNote.m_ntNoteText.m_rcPadding.left;
                RightPaddingUpDown.Value = curNote.m_ntNoteText.m_rcPadding.right;
                TopPaddingUpDown.Value = curNote.m_ntNoteText.m_rcPadding.top;
                BottomPaddingUpDown.Value = curNote.m_ntNoteText.m_rcPadding.bottom;

                // 文本轮廓
                SolidTextOutlineRadBtn.Checked = (curNote.m_ntNoteText.m_nBorderWidth > 0);
                TextOutlineColorGrpBox.Visible = this.SolidTextOutlineRadBtn.Checked;
                TextOutlineStyleGrpBox.Visible = this.SolidTextOutlineRadBtn.Checked;
                TextOutlineTransSld.Value = NoteEditUtility.AlphaToTransparent(curNote.m_ntNoteText.m_clrBorderColor.A, 100);
                TextOutlineTransUpDown.Value = TextOutlineTransSld.Value;
                if (curNote.m_ntNoteText.m_nBorderWidth > 0)
                {
                    TextOutlineWidthUpDown.Value = Convert.ToDecimal(curNote.m_ntNoteText.m_nBorderWidth);
                }

                TextOutlineDashTypeCmb.SelectedIndex = (int)curNote.m_ntNoteText.m_BorderDashType;
                UpdateTextOutlineColorBtnImage();

                #region 文本阴影属性
              
                var noteText = (m_curEditNote as CNoteShape).m_ntNoteText;

                // The text shadow group was hidden at the start of Load and is shown only here, so
                // every non-shape note keeps it hidden.
                TxtShadowGroupBox.Visible = true;
                TxtShadowEnableBox.Checked = noteText.m_TextShadow.Visible;
                TxtShadowHOffsetUpDown.Value = TxtShadowHOffsetBar.Value = noteText.m_TextShadow.m_HorizontalOffset;
                TxtShadowVOffsetUpDown.Value = TxtShadowVOffsetBar.Value = noteText.m_TextShadow.m_VerticalOffset;
                TxtShadowBlurUpDown.Value = TxtShadowBlurBar.Value = noteText.m_TextShadow.m_BlurRadius;
                TxtShadowAlphaUpDown.Value = TxtShadowAlphaBar.Value = noteText.m_TextShadow.m_Transparency;
                noteText.m_TextShadow.ShadowChanged += TxtShadow_ShadowChanged;

                // Runs the shadow checkbox handler once with the loaded state, so any UI that
                // depends on the checkbox matches the note before the user touches it.
                ShadowEnableBox_CheckedChanged(this, e);
                #endregion

            }

            // A line always has a pen, so the border tab here edits pen colour, width and dash.
            // The no-border option is disabled and solid is forced on.
            if (m_curEditNote is CNoteLine) //直线
            {
                ObjPropertyTabCtrl.TabPages.Remove(FillTab);
                ObjPropertyTabCtrl.TabPages.Remove(ImageTab);
                ObjPropertyTabCtrl.TabPages.Remove(MosaicTab);
                ObjPropertyTabCtrl.TabPages.Remove(TestingTab);
                ObjPropertyTabCtrl.TabPages.Remove(VideoRatioTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextPaddingTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextOutlineTab);

                if (m_curEditNote is CNoteHighLighter) // 荧光笔
                {
                    ObjPropertyTabCtrl.TabPages.Remove(ShadowTab);
                }

                if (m_curEditNote is CNoteBasePen)//基本画笔
                {
                    DashTypeLbl.Visible = false;
                    DashTypeCmb.Visible = false;
                    // Basic pens hide the dash controls, and the style group shrinks by 36 pixels
                    // so no empty band is left where they were.
                    BorderStyleGrpBox.Height = BorderStyleGrpBox.Height - 36;
                }

                CNoteLine curNote = (CNoteLine)m_curEditNote;
                NoBorderRadBtn.Enabled = false;
                SolidBorderRadBtn.Checked = true;
                // Uses the pen colour's alpha as the border transparency, converted to the 0 to
                // 100 scale the slider uses.
                BorderTransSld.Value = NoteEditUtility.AlphaToTransparent(curNote.m_clrPenColor.A, 100);
                BorderTransUpDown.Value = BorderTransSld.Value;
                BorderWidthUpDown.Value = Convert.ToDecimal(curNote.m_nPenWidth);
                DashTypeCmb.SelectedIndex = (int)curNote.m_nDashType;

                StartCapCmb.SelectedIndex = (int)curNote.m_penStartCap;

                EndCapCmb.SelectedIndex = (int)curNote.m_penEndCap;
                // Arrow caps are shown only for straight lines; basic pens hide the group even
                // though the cap boxes were still loaded.
                if (m_curEditNote is CNoteBasePen) //自由笔
                {
                    ArrowStyleGrpBox.Visible = false;
                }
                else //直线
                {
                    ArrowStyleGrpBox.Visible = true;
                }

                UpdateBorderColorBtnImage();
            }

            if (m_curEditNote is CNoteImage) //图片
            {
                // Images swap the window title for the image-property caption read from the
                // NoteEditor section.
                this.Text = Lang.GetResource("NoteEditor", "ImageProperty", "");
                ObjPropertyTabCtrl.TabPages.Remove(FillTab);
                ObjPropertyTabCtrl.TabPages.Remove(MosaicTab);
                ObjPropertyTabCtrl.TabPages.Remove(TestingTab);
                ObjPropertyTabCtrl.TabPages.Remove(VideoRatioTab);                
                ObjPropertyTabCtrl.TabPages.Remove(TextPaddingTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextOutlineTab);

                //图片透明度
                ImageTransSld.Value = NoteEditUtility.AlphaToTransparent(((CNoteImage)m_curEditNote).m_nAlpha, 100);
                ImageTransUpDown.Value = ImageTransSld.Value;

                //边框属性
                SolidBorderRadBtn.Checked = (((CNoteImage)m_curEditNote).m_nBorderWidth > 0);
                BorderColorGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderStyleGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderTransSld.Value = NoteEditUtility.AlphaToTransparent(((CNoteImage)m_curEditNote).m_clrBorderColor.A, 100);
                BorderTransUpDown.Value = BorderTransSld.Value;
                if (((CNoteImage)m_curEditNote).m_nBorderWidth > 0)
                {
                    BorderWidthUpDown.Value = Convert.ToDecimal(((CNoteImage)m_curEditNote).m_nBorderWidth);
                }
                DashTypeCmb.SelectedIndex = (int)((CNoteImage)m_curEditNote).m_BorderDashType;


                
                // The pixel maxima below are based on the bitmap's size, while the ratios below
                // are measured against the crop rectangle.
                int nImgWidth = ((CNoteImage)m_curEditNote).m_bmpSrc.Width;//裁剪后的图片长宽
                int nImgHeight = ((CNoteImage)m_curEditNote).m_bmpSrc.Height;
                float nWidthRect = ((CNoteImage)m_curEditNote).m_rcCrop.Width;//笔记对象中图片的矩形大小
                float nHeightRect = ((CNoteImage)m_curEditNote).m_rcCrop.Height;

                // Rounds the displayed percentage to the nearest whole number by adding 0.5 before
                // Floor. For example, a 133-pixel-wide note over a 200-pixel crop gives 66.5 plus
                // 0.5, floored to 67.
                ImageWidthRatioUpDown.Value = Convert.ToDecimal(Math.Floor(100f * (m_curEditNote.m_rcRect.right - m_curEditNote.m_rcRect.left) / nWidthRect + 0.5f));
                ImageHeightRatioUpDown.Value = Convert.ToDecimal(Math.Floor(100f * (m_curEditNote.m_rcRect.bottom - m_curEditNote.m_rcRect.top) / nHeightRect + 0.5f));
                

                ImageWidthPixelUpDown.Value = m_curEditNote.m_rcRect.right - m_curEditNote.m_rcRect.left;
                ImageHeightPixelUpDown.Value = m_curEditNote.m_rcRect.bottom - m_curEditNote.m_rcRect.top;

                // Integer division, so for positive sizes this is true exactly when the height is
                // at least the width; the longer side then sets a shared ratio maximum for both
                // axes.
                if (nImgHeight / nImgWidth >= 1)
                {
                    // For a 1200-pixel-high, 800-pixel-wide bitmap: 5000 / 1200 * 100 is 416.67,
                    // rounded up to 417 percent, so the height may reach about 5000 pixels and the
                    // width scales by the same ratio.
                    ImageHeightRatioUpDown.Maximum = Math.Ceiling((decimal)m_nImgMax / nImgHeight * 100);
                    ImageWidthRatioUpDown.Maximum = ImageHeightRatioUpDown.Maximum;
                }
                else
                {
                    ImageWidthRatioUpDown.Maximum = Math.Ceiling((decimal)m_nImgMax / nImgWidth * 100);
                    ImageHeightRatioUpDown.Maximum = ImageWidthRatioUpDown.Maximum;
                }

                // Pixel limits follow from the ratio limits. Continuing the example, the height
                // maximum is floor(1200 * 4.17) = 5004 and the width maximum is floor(800 * 4.17)
                // = 3336. The minimums use the ratio minimums and round up instead.
                ImageHeightPixelUpDown.Maximum = Math.Floor((decimal)nImgHeight * (ImageHeightRatioUpDown.Maximum / 100));
                ImageWidthPixelUpDown.Maximum = Math.Floor((decimal)nImgWidth * (ImageWidthRatioUpDown.Maximum / 100));

                ImageHeightPixelUpDown.Minimum = Math.Ceiling((decimal)nImgHeight * (ImageHeightRatioUpDown.Minimum / 100));
                ImageWidthPixelUpDown.Minimum = Math.Ceiling((decimal)nImgWidth * (ImageWidthRatioUpDown.Minimum / 100));

                UpdateBorderColorBtnImage();
            }

            // Camera, video, player and full-screen player notes are read through CNoteMultiPos
            // for their border values, so each of these types must be one.
            if (m_curEditNote is CNoteTeacher 
                || m_curEditNote is CNoteVideo 
                || m_curEditNote is CNoteVideoPlayer
                || m_curEditNote is CNoteFsPlayer) // 播放器、摄像头
            {
                ObjPropertyTabCtrl.TabPages.Remove(FillTab);
                ObjPropertyTabCtrl.TabPages.Remove(ImageTab);
                ObjPropertyTabCtrl.TabPages.Remove(MosaicTab);
                ObjPropertyTabCtrl.TabPages.Remove(TestingTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextPaddingTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextOutlineTab);

                //边框属性
                SolidBorderRadBtn.Checked = (((CNoteMultiPos)m_curEditNote).m_nBorderWidth > 0);
                BorderColorGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderStyleGrpBox.Visible = this.SolidBorderRadBtn.Checked;
                BorderTransSld.Value = NoteEditUtility.AlphaToTransparent(((CNoteMultiPos)m_curEditNote).m_clrBorderColor.A, 100);
                BorderTransUpDown.Value = BorderTransSld.Value;
                if (((CNoteMultiPos)m_curEditNote).m_nBorderWidth > 0)
                {
                    BorderWidthUpDown.Value = Convert.ToDecimal(((CNoteMultiPos)m_curEditNote).m_nBorderWidth);
                }
                DashTypeCmb.SelectedIndex = (int)((CNoteMultiPos)m_curEditNote).m_BorderDashType;
                //摄像头尺寸                
                int nWidth = 0;
                int nHeight = 0;
                // The note reports its source size through the two ref arguments; the ratios and
                // maxima below divide by these values.
                m_curEditNote.GetSourceSize(ref nWidth,ref  nHeight);
                //获取右下角RECT
                Area rcVideo = m_curEditNote.GetObjPosition(m_nCurPos);
                //计算出宽高比
                WidthRatioUpDown.Value  = Convert.ToDecimal(Math.Floor(100f * (rcVideo.right - rcVideo.left) / nWidth + 0.5f));
                HeightRatioUpDown.Value = Convert.ToDecimal(Math.Floor(100f * (rcVideo.bottom - rcVideo.top) / nHeight + 0.5f));

                //计算出宽高
                VideoHeightUpDown.Value = rcVideo.bottom - rcVideo.top;
                VideoWidthUpDown.Value = rcVideo.right - rcVideo.left;

                // Same rule as for images: integer division picks the longer source side to fix
                // one shared ratio maximum.
                if (nHeight / nWidth >= 1)
                {
                    HeightRatioUpDown.Maximum = Math.Ceiling((decimal)m_nImgMax / nHeight * 100);
                    WidthRatioUpDown.Maximum = HeightRatioUpDown.Maximum;
                }
                else
                {
                    WidthRatioUpDown.Maximum = Math.Ceiling((decimal)m_nImgMax / nWidth * 100);
                    HeightRatioUpDown.Maximum = WidthRatioUpDown.Maximum;                   
                }

                // Full-screen players replace the shared maximum with separate per-axis limits
                // from integer division. For example, a 1280-pixel-wide source allows a width
                // ratio of at most 409600 / 1280 = 320.
                if (m_curEditNote is CNoteFsPlayer)
                {
                    WidthRatioUpDown.Maximum = 409600 / nWidth;
                    HeightRatioUpDown.Maximum = 256000 / nHeight;
                }
                    
                // The pixel limits are computed after the player override, so they follow
                // whichever ratio maximum applies last.
                VideoHeightUpDown.Maximum = Math.Floor((decimal)nHeight * (HeightRatioUpDown.Maximum / 100));
                VideoWidthUpDown.Maximum = Math.Floor((decimal)nWidth * (WidthRatioUpDown.Maximum/ 100));

                VideoHeightUpDown.Minimum = Math.Ceiling((decimal)nHeight * (HeightRatioUpDown.Minimum / 100));
                VideoWidthUpDown.Minimum = Math.Ceiling((decimal)nWidth * (WidthRatioUpDown.Minimum / 100));
                UpdateBorderColorBtnImage();
            }
           

            #endregion

            //默认tab

            m_bInitialUIValue = false;/*启用更新信息*/

            // The tab index counts the pages left after the branches above have removed theirs,
            // but before the text box and mosaic removals below.
            if (m_nDefaultTab >= 0)
            {
                ObjPropertyTabCtrl.SelectTab(m_nDefaultTab);
            }

            // Text boxes only lose the video size and image pages.
            if (m_curEditNote is CNoteTextBox) //快捷输入框
            {
                ObjPropertyTabCtrl.TabPages.Remove(VideoRatioTab);
                ObjPropertyTabCtrl.TabPages.Remove(ImageTab);
            }

            if (m_curEditNote is CNoteMosaic) //马赛克
            {
                ObjPropertyTabCtrl.TabPages.Remove(FillTab);
                ObjPropertyTabCtrl.TabPages.Remove(BorderTab);
                ObjPropertyTabCtrl.TabPages.Remove(ImageTab);
                ObjPropertyTabCtrl.TabPages.Remove(TestingTab);
                ObjPropertyTabCtrl.TabPages.Remove(VideoRatioTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextPaddingTab);
                ObjPropertyTabCtrl.TabPages.Remove(ShadowTab);
                ObjPropertyTabCtrl.TabPages.Remove(TextOutlineTab);

                // Sets the slider first and then copies its value into the up-down, so the block
                // width must fit the slider's range.
                MosaicBlockWidthSld.Value = ((CNoteMosaic)m_curEditNote).BlockWidth;
                MosaicBlockWidthUpDown.Value = MosaicBlockWidthSld.Value;
            }
        }

        private void ExitBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Takes a transparency percentage and applies the matching alpha to both the shape's
        /// background and gradient-end colours while keeping their RGB. It then syncs all four fill
        /// transparency controls, so the solid and gradient groups show the same value. Other note
        /// types are ignored.
        /// </summary>
        private void SetBKColorTrans(int nValue)
        {
            if (m_curEditNote is CNoteShape)
            {
                ((CNoteShape)m_curEditNote).m_clrBKColor = Color.FromArgb(
                    NoteEditUtility.TransparentToAlpha(nValue, 100),
                    ((CNoteShape)m_curEditNote).m_clrBKColor
                );
                ((CNoteShape)m_curEditNote).m_clrGradientEnd = Color.FromArgb(
                    NoteEditUtility.TransparentToAlpha(nValue, 100),
                    ((CNoteShape)m_curEditNote).m_clrGradientEnd
                );

                // Both up-down and slider pairs are set to the same value, so switching between
                // the solid and gradient groups shows a consistent transparency.
                FillTransUpDown.Value = nValue;
                FillTransSld.Value = nValue;
                FillGradientTransUpDown.Value = nValue;
                FillGradientTransSld.Value = nValue;

                // The parent control is repainted so the canvas shows the new alpha at once.
                m_pParent.Invalidate();

                // The preview labels take the updated colours, and the gradient display is
                // invalidated so it redraws with them.
                GradientStartColorLbl.BackColor = ((CNoteShape)m_curEditNote).m_clrBKColor;
                GradientEndColorLbl.BackColor = ((CNoteShape)m_curEditNote).m_clrGradientEnd;
                GradientDisplayLbl.Invalidate();
            }
        }
    }
}
