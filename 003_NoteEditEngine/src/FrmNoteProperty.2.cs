/*
 * Builds the tabbed property dialog and wires control events to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NoteEditEngine
{
    public partial class FrmNoteProperty : Form
    {
        #region Designer
        /// <summary>
        /// Layout stays suspended until all controls are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNoteProperty));
            this.ExitBtn = new System.Windows.Forms.Button();
            this.BorderTab = new System.Windows.Forms.TabPage();
            this.lBorderTabBG = new System.Windows.Forms.Label();
            this.ArrowStyleGrpBox = new System.Windows.Forms.GroupBox();
            this.EndCapLbl = new System.Windows.Forms.Label();
            this.StartCapLbl = new System.Windows.Forms.Label();
            this.StartCapCmb = new System.Windows.Forms.ComboBox();
            this.EndCapCmb = new System.Windows.Forms.ComboBox();
            this.BorderStyleGrpBox = new System.Windows.Forms.GroupBox();
            this.DashTypeCmb = new System.Windows.Forms.ComboBox();
            this.DashTypeLbl = new System.Windows.Forms.Label();
            this.BorderWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.BorderWidthLbl = new System.Windows.Forms.Label();
            this.BorderColorGrpBox = new System.Windows.Forms.GroupBox();
            this.BorderTransUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.BorderTransSld = new System.Windows.Forms.TrackBar();
            this.BorderColorBtn = new System.Windows.Forms.Button();
            this.BorderTransLbl = new System.Windows.Forms.Label();
            this.BorderColorLbl = new System.Windows.Forms.Label();
            this.SolidBorderRadBtn = new System.Windows.Forms.RadioButton();
            this.NoBorderRadBtn = new System.Windows.Forms.RadioButton();
            this.BorderLbl = new System.Windows.Forms.Label();
            this.FillTab = new System.Windows.Forms.TabPage();
            this.lFillTabBG = new System.Windows.Forms.Label();
            this.GradientRadBtn = new System.Windows.Forms.RadioButton();
            this.FillGradientGrpBox = new System.Windows.Forms.GroupBox();
            this.GradientDisplayLbl = new System.Windows.Forms.Label();
            this.FillGradientTransSld = new System.Windows.Forms.TrackBar();
            this.FillGradientTransLbl = new System.Windows.Forms.Label();
            this.GradientEndColorLbl = new System.Windows.Forms.Label();
            this.GradientStartColorLbl = new System.Windows.Forms.Label();
            this.GradientDirectionCmb = new System.Windows.Forms.ComboBox();
            this.GradientTypeCmb = new System.Windows.Forms.ComboBox();
            this.GradientDirectionLbl = new System.Windows.Forms.Label();
            this.GradientTypeLbl = new System.Windows.Forms.Label();
            this.FillColorGrpBox = new System.Windows.Forms.GroupBox();
            this.FillTransSld = new System.Windows.Forms.TrackBar();
            this.FillColorBtn = new System.Windows.Forms.Button();
            this.FillTransLbl = new System.Windows.Forms.Label();
            this.FillColorLbl = new System.Windows.Forms.Label();
            this.SolidRadBtn = new System.Windows.Forms.RadioButton();
            this.EmptyRadBtn = new System.Windows.Forms.RadioButton();
            this.FillLbl = new System.Windows.Forms.Label();
            this.ObjPropertyTabCtrl = new System.Windows.Forms.TabControl();
            this.ImageTab = new System.Windows.Forms.TabPage();
            this.lImageTabBG = new System.Windows.Forms.Label();
            this.ImageSizeGrpBox = new System.Windows.Forms.GroupBox();
            this.ImageWidthPixelLbl = new System.Windows.Forms.Label();
            this.ImageHeightPixelLbl = new System.Windows.Forms.Label();
            this.ImageWidthPixelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ImageHeightPixelUpDown = new System.Windows.Forms.NumericUpDown();
            this.ImageTransUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.ImageTransSld = new System.Windows.Forms.TrackBar();
            this.ImageTransLbl = new System.Windows.Forms.Label();
            this.ImageRatioGrpBox = new System.Windows.Forms.GroupBox();
            this.ImageWidthRatioLbl = new System.Windows.Forms.Label();
            this.ImageHeightRatioLbl = new System.Windows.Forms.Label();
            this.ImageKeepRatiochkBox = new System.Windows.Forms.CheckBox();
            this.ImageHeightRatioUpDown = new System.Windows.Forms.NumericUpDown();
            this.ImageWidthRatioUpDown = new System.Windows.Forms.NumericUpDown();
            this.MosaicTab = new System.Windows.Forms.TabPage();
            this.lMosaicTabBG = new System.Windows.Forms.Label();
            this.MosaicBlockWidthUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.MosaicBlockWidthSld = new System.Windows.Forms.TrackBar();
            this.MosaicBlockWidthbl = new System.Windows.Forms.Label();
            this.VideoRatioTab = new System.Windows.Forms.TabPage();
            this.VideoSizeGrpBox = new System.Windows.Forms.GroupBox();
            this.VideoWidthLbl = new System.Windows.Forms.Label();
            this.VideoHeightLbl = new System.Windows.Forms.Label();
            this.VideoHeightUpDown = new System.Windows.Forms.NumericUpDown();
            this.VideoWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.RatioGrpBox = new System.Windows.Forms.GroupBox();
            this.WidthRatioLbl = new System.Windows.Forms.Label();
            this.HeightRatioLbl = new System.Windows.Forms.Label();
            this.KeepRatiochkBox = new System.Windows.Forms.CheckBox();
            this.HeightRatioUpDown = new System.Windows.Forms.NumericUpDown();
            this.WidthRatioUpDown = new System.Windows.Forms.NumericUpDown();
            this.TestingTab = new System.Windows.Forms.TabPage();
            this.rotateUpDown = new System.Windows.Forms.NumericUpDown();
            this.ClockWiseBtn = new System.Windows.Forms.RadioButton();
            this.CounterClockWiseBtn = new System.Windows.Forms.RadioButton();
            this.TextPaddingTab = new System.Windows.Forms.TabPage();
            this.lTextPaddingTabBG = new System.Windows.Forms.Label();
            this.PaddingGrpBox = new System.Windows.Forms.GroupBox();
            this.BottomPaddingLbl = new System.Windows.Forms.Label();
            this.TopPaddingLbl = new System.Windows.Forms.Label();
            this.RightPaddingLbl = new System.Windows.Forms.Label();
            this.LeftPaddingLbl = new System.Windows.Forms.Label();
            this.BottomPaddingUpDown = new System.Windows.Forms.NumericUpDown();
            this.RightPaddingUpDown = new System.Windows.Forms.NumericUpDown();
            this.TopPaddingUpDown = new System.Windows.Forms.NumericUpDown();
            this.LeftPaddingUpDown = new System.Windows.Forms.NumericUpDown();
            this.ShadowTab = new System.Windows.Forms.TabPage();
            this.lShadowTabBG = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TxtShadowGroupBox = new System.Windows.Forms.GroupBox();
            this.TxtShadowAlphaBar = new System.Windows.Forms.TrackBar();
            this.TxtShadowColorBtn = new System.Windows.Forms.Button();
            this.TxtShadowAlphaLbl = new System.Windows.Forms.Label();
            this.TxtShadowHOffsetBar = new System.Windows.Forms.TrackBar();
            this.TxtShadowEnableBox = new System.Windows.Forms.CheckBox();
            this.TxtShadowVOffsetBar = new System.Windows.Forms.TrackBar();
            this.TxtShadowBlurLbl = new System.Windows.Forms.Label();
            this.TxtShadowBlurBar = new System.Windows.Forms.TrackBar();
            this.TxtShadowColorLbl = new System.Windows.Forms.Label();
            this.TxtShadowHOffsetLbl = new System.Windows.Forms.Label();
            this.TxtShadowVOffsetLbl = new System.Windows.Forms.Label();
            this.ShadowGroupBox = new System.Windows.Forms.GroupBox();
            this.ShadowAlphaBar = new System.Windows.Forms.TrackBar();
            this.ShadowAlphaLbl = new System.Windows.Forms.Label();
            this.ShadowColorBtn = new System.Windows.Forms.Button();
            this.ShadowEnableBox = new System.Windows.Forms.CheckBox();
            this.ShadowVOffsetLbl = new System.Windows.Forms.Label();
            this.ShadowHOffsetBar = new System.Windows.Forms.TrackBar();
            this.ShadowHOffsetLbl = new System.Windows.Forms.Label();
            this.ShadowColorLbl = new System.Windows.Forms.Label();
            this.ShadowBlurBar = new System.Windows.Forms.TrackBar();
            this.ShadowBlurLbl = new System.Windows.Forms.Label();
            this.ShadowVOffsetBar = new System.Windows.Forms.TrackBar();
            this.TextOutlineTab = new System.Windows.Forms.TabPage();
            this.lTextOutlineTabBG = new System.Windows.Forms.Label();
            this.TextOutlineStyleGrpBox = new System.Windows.Forms.GroupBox();
            this.TextOutlineDashTypeCmb = new System.Windows.Forms.ComboBox();
            this.TextOutlineDashTypeLbl = new System.Windows.Forms.Label();
            this.TextOutlineWidthUpDown = new System.Windows.Forms.NumericUpDown();
            this.TextOutlineWidthLbl = new System.Windows.Forms.Label();
            this.TextOutlineColorGrpBox = new System.Windows.Forms.GroupBox();
            this.TextOutlineTransUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.TextOutlineTransSld = new System.Windows.Forms.TrackBar();
            this.TextOutlineColorBtn = new System.Windows.Forms.Button();
            this.TextOutlineTransLbl = new System.Windows.Forms.Label();
            this.TextOutlineColorLbl = new System.Windows.Forms.Label();
            this.SolidTextOutlineRadBtn = new System.Windows.Forms.RadioButton();
            this.NoTextOutlineRadBtn = new System.Windows.Forms.RadioButton();
            this.TextOutlineLbl = new System.Windows.Forms.Label();
            this.FillTransUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.TxtShadowAlphaUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.TxtShadowHOffsetUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.TxtShadowVOffsetUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.TxtShadowBlurUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.ShadowAlphaUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.ShadowHOffsetUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.ShadowVOffsetUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.ShadowBlurUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.FillGradientTransUpDown = new NoteEditEngine.CustomNumericUpDown();
            this.BorderTab.SuspendLayout();
            this.ArrowStyleGrpBox.SuspendLayout();
            this.BorderStyleGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderWidthUpDown)).BeginInit();
            this.BorderColorGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderTransUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BorderTransSld)).BeginInit();
            this.FillTab.SuspendLayout();
            this.FillGradientGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FillGradientTransUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillGradientTransSld)).BeginInit();
            this.FillColorGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FillTransUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillTransSld)).BeginInit();
            this.ObjPropertyTabCtrl.SuspendLayout();
            this.ImageTab.SuspendLayout();
            this.ImageSizeGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidthPixelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeightPixelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageTransSld)).BeginInit();
            this.ImageRatioGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeightRatioUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidthRatioUpDown)).BeginInit();
            this.MosaicTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MosaicBlockWidthSld)).BeginInit();
            this.VideoRatioTab.SuspendLayout();
            this.VideoSizeGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoHeightUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoWidthUpDown)).BeginInit();
            this.RatioGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightRatioUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthRatioUpDown)).BeginInit();
            this.TestingTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rotateUpDown)).BeginInit();
            this.TextPaddingTab.SuspendLayout();
            this.PaddingGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPaddingUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightPaddingUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPaddingUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPaddingUpDown)).BeginInit();
            this.ShadowTab.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.TxtShadowGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowAlphaBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowAlphaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowHOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowHOffsetBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowVOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowBlurUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowVOffsetBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowBlurBar)).BeginInit();
            this.ShadowGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAlphaBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAlphaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowHOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowHOffsetBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowVOffsetUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowBlurBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowBlurUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowVOffsetBar)).BeginInit();
            this.TextOutlineTab.SuspendLayout();
            this.TextOutlineStyleGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineWidthUpDown)).BeginInit();
            this.TextOutlineColorGrpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineTransSld)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineTransUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MosaicBlockWidthUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ExitBtn
            // 
            this.ExitBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ExitBtn.Location = new System.Drawing.Point(292, 396);
            this.ExitBtn.Name = "ExitBtn";
            this.ExitBtn.Size = new System.Drawing.Size(88, 27);
            this.ExitBtn.TabIndex = 1;
            this.ExitBtn.Text = "關閉";
            this.ExitBtn.UseVisualStyleBackColor = true;
            this.ExitBtn.Click += new System.EventHandler(this.ExitBtn_Click);
            // 
            // BorderTab
            // 
            this.BorderTab.BackColor = System.Drawing.Color.White;
            this.BorderTab.Controls.Add(this.ArrowStyleGrpBox);
            this.BorderTab.Controls.Add(this.BorderStyleGrpBox);
            this.BorderTab.Controls.Add(this.BorderColorGrpBox);
            this.BorderTab.Controls.Add(this.SolidBorderRadBtn);
            this.BorderTab.Controls.Add(this.NoBorderRadBtn);
            this.BorderTab.Controls.Add(this.BorderLbl);
            this.BorderTab.Controls.Add(this.lBorderTabBG);
            this.BorderTab.Location = new System.Drawing.Point(4, 22);
            this.BorderTab.Name = "BorderTab";
            this.BorderTab.Padding = new System.Windows.Forms.Padding(3);
            this.BorderTab.Size = new System.Drawing.Size(376, 364);
            this.BorderTab.TabIndex = 1;
            this.BorderTab.Text = "線條";
            this.BorderTab.UseVisualStyleBackColor = true;
            // 
            // ArrowStyleGrpBox
            // 
            this.ArrowStyleGrpBox.Controls.Add(this.EndCapLbl);
            this.ArrowStyleGrpBox.Controls.Add(this.StartCapLbl);
            this.ArrowStyleGrpBox.Controls.Add(this.StartCapCmb);
            this.ArrowStyleGrpBox.Controls.Add(this.EndCapCmb);
            this.ArrowStyleGrpBox.Location = new System.Drawing.Point(19, 275);
            this.ArrowStyleGrpBox.Name = "ArrowStyleGrpBox";
            this.ArrowStyleGrpBox.Size = new System.Drawing.Size(271, 77);
            this.ArrowStyleGrpBox.TabIndex = 13;
            this.ArrowStyleGrpBox.TabStop = false;
            this.ArrowStyleGrpBox.Text = "箭頭設定";
            this.ArrowStyleGrpBox.Visible = false;
            // 
            // EndCapLbl
            // 
            this.EndCapLbl.Location = new System.Drawing.Point(11, 46);
            this.EndCapLbl.Name = "EndCapLbl";
            this.EndCapLbl.Size = new System.Drawing.Size(100, 20);
            this.EndCapLbl.TabIndex = 14;
            this.EndCapLbl.Text = "終點類型:";
            this.EndCapLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartCapLbl
            // 
            this.StartCapLbl.Location = new System.Drawing.Point(11, 21);
            this.StartCapLbl.Name = "StartCapLbl";
            this.StartCapLbl.Size = new System.Drawing.Size(100, 20);
            this.StartCapLbl.TabIndex = 13;
            this.StartCapLbl.Text = "起點類型:";
            this.StartCapLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartCapCmb
            // 
            this.StartCapCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.StartCapCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartCapCmb.FormattingEnabled = true;
            this.StartCapCmb.Location = new System.Drawing.Point(117, 21);
            this.StartCapCmb.Name = "StartCapCmb";
            this.StartCapCmb.Size = new System.Drawing.Size(121, 23);
            this.StartCapCmb.TabIndex = 11;
            this.StartCapCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.StartCapCmb_DrawItem);
            this.StartCapCmb.SelectedIndexChanged += new System.EventHandler(this.StartCapCmb_SelectedIndexChanged);
            // 
            // EndCapCmb
            // 
            this.EndCapCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.EndCapCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndCapCmb.FormattingEnabled = true;
            this.EndCapCmb.Location = new System.Drawing.Point(117, 47);
            this.EndCapCmb.Name = "EndCapCmb";
            this.EndCapCmb.Size = new System.Drawing.Size(121, 23);
            this.EndCapCmb.TabIndex = 12;
            this.EndCapCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.EndCapCmb_DrawItem);
            this.EndCapCmb.SelectedIndexChanged += new System.EventHandler(this.EndCapCmb_SelectedIndexChanged);
            // 
            // BorderStyleGrpBox
            // 
            this.BorderStyleGrpBox.Controls.Add(this.DashTypeCmb);
            this.BorderStyleGrpBox.Controls.Add(this.DashTypeLbl);
            this.BorderStyleGrpBox.Controls.Add(this.BorderWidthUpDown);
            this.BorderStyleGrpBox.Controls.Add(this.BorderWidthLbl);
            this.BorderStyleGrpBox.Location = new System.Drawing.Point(19, 177);
            this.BorderStyleGrpBox.Name = "BorderStyleGrpBox";
            this.BorderStyleGrpBox.Size = new System.Drawing.Size(271, 92);
            this.BorderStyleGrpBox.TabIndex = 10;
            this.BorderStyleGrpBox.TabStop = false;
            this.BorderStyleGrpBox.Text = "線條樣式";
            // 
            // DashTypeCmb
            // 
            this.DashTypeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DashTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DashTypeCmb.FormattingEnabled = true;
            this.DashTypeCmb.Location = new System.Drawing.Point(90, 55);
            this.DashTypeCmb.Name = "DashTypeCmb";
            this.DashTypeCmb.Size = new System.Drawing.Size(121, 23);
            this.DashTypeCmb.TabIndex = 13;
            this.DashTypeCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DashTypeCmb_DrawItem);
            this.DashTypeCmb.SelectedIndexChanged += new System.EventHandler(this.DashTypeCmb_SelectedIndexChanged);
            // 
            // DashTypeLbl
            // 
            this.DashTypeLbl.AutoSize = true;
            this.DashTypeLbl.Location = new System.Drawing.Point(19, 58);
            this.DashTypeLbl.Name = "DashTypeLbl";
            this.DashTypeLbl.Size = new System.Drawing.Size(65, 12);
            this.DashTypeLbl.TabIndex = 12;
            this.DashTypeLbl.Text = "虛線類型：";
            // 
            // BorderWidthUpDown
            // 
            this.BorderWidthUpDown.Location = new System.Drawing.Point(69, 21);
            this.BorderWidthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BorderWidthUpDown.Name = "BorderWidthUpDown";
            this.BorderWidthUpDown.Size = new System.Drawing.Size(69, 22);
            this.BorderWidthUpDown.TabIndex = 11;
            this.BorderWidthUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.BorderWidthUpDown.ValueChanged += new System.EventHandler(this.BorderWidthUpDown_ValueChanged);
            // 
            // BorderWidthLbl
            // 
            this.BorderWidthLbl.AutoSize = true;
            this.BorderWidthLbl.Location = new System.Drawing.Point(19, 27);
            this.BorderWidthLbl.Name = "BorderWidthLbl";
            this.BorderWidthLbl.Size = new System.Drawing.Size(41, 12);
            this.BorderWidthLbl.TabIndex = 10;
            this.BorderWidthLbl.Text = "寬度：";
            // 
            // BorderColorGrpBox
            // 
            this.BorderColorGrpBox.Controls.Add(this.BorderTransUpDown);
            this.BorderColorGrpBox.Controls.Add(this.BorderTransSld);
            this.BorderColorGrpBox.Controls.Add(this.BorderColorBtn);
            this.BorderColorGrpBox.Controls.Add(this.BorderTransLbl);
            this.BorderColorGrpBox.Controls.Add(this.BorderColorLbl);
            this.BorderColorGrpBox.Location = new System.Drawing.Point(19, 77);
            this.BorderColorGrpBox.Name = "BorderColorGrpBox";
            this.BorderColorGrpBox.Size = new System.Drawing.Size(271, 94);
            this.BorderColorGrpBox.TabIndex = 7;
            this.BorderColorGrpBox.TabStop = false;
            this.BorderColorGrpBox.Text = "線條顏色";
            // 
            // BorderTransUpDown
            // 
            this.BorderTransUpDown.Location = new System.Drawing.Point(201, 47);
            this.BorderTransUpDown.Name = "BorderTransUpDown";
            this.BorderTransUpDown.Size = new System.Drawing.Size(52, 22);
            this.BorderTransUpDown.TabIndex = 6;
            this.BorderTransUpDown.Unit = "%";
            this.BorderTransUpDown.ValueChanged += new System.EventHandler(this.BorderTransUpDown_ValueChanged);
            // 
            // BorderTransSld
            // 
            this.BorderTransSld.BackColor = System.Drawing.Color.White;
            this.BorderTransSld.Location = new System.Drawing.Point(83, 47);
            this.BorderTransSld.Maximum = 100;
            this.BorderTransSld.Name = "BorderTransSld";
            this.BorderTransSld.Size = new System.Drawing.Size(107, 45);
            this.BorderTransSld.TabIndex = 3;
            this.BorderTransSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.BorderTransSld.Scroll += new System.EventHandler(this.BorderTransSld_Scroll);
            // 
            // BorderColorBtn
            // 
            this.BorderColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("BorderColorBtn.Image")));
            this.BorderColorBtn.Location = new System.Drawing.Point(83, 17);
            this.BorderColorBtn.Name = "BorderColorBtn";
            this.BorderColorBtn.Size = new System.Drawing.Size(39, 24);
            this.BorderColorBtn.TabIndex = 2;
            this.BorderColorBtn.UseVisualStyleBackColor = true;
            this.BorderColorBtn.Click += new System.EventHandler(this.BorderColorBtn_Click);
            // 
            // BorderTransLbl
            // 
            this.BorderTransLbl.Location = new System.Drawing.Point(6, 51);
            this.BorderTransLbl.Name = "BorderTransLbl";
            this.BorderTransLbl.Size = new System.Drawing.Size(71, 12);
            this.BorderTransLbl.TabIndex = 1;
            this.BorderTransLbl.Text = "透明：";
            this.BorderTransLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BorderColorLbl
            // 
            this.BorderColorLbl.Location = new System.Drawing.Point(6, 23);
            this.BorderColorLbl.Name = "BorderColorLbl";
            this.BorderColorLbl.Size = new System.Drawing.Size(71, 12);
            this.BorderColorLbl.TabIndex = 0;
            this.BorderColorLbl.Text = "色彩：";
            this.BorderColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SolidBorderRadBtn
            // 
            this.SolidBorderRadBtn.AutoSize = true;
            this.SolidBorderRadBtn.Location = new System.Drawing.Point(15, 55);
            this.SolidBorderRadBtn.Name = "SolidBorderRadBtn";
            this.SolidBorderRadBtn.Size = new System.Drawing.Size(71, 16);
            this.SolidBorderRadBtn.TabIndex = 6;
            this.SolidBorderRadBtn.Text = "實心線條";
            this.SolidBorderRadBtn.UseVisualStyleBackColor = true;
            this.SolidBorderRadBtn.Click += new System.EventHandler(this.SolidBorderRadBtn_Click);
            // 
            // NoBorderRadBtn
            // 
            this.NoBorderRadBtn.AutoSize = true;
            this.NoBorderRadBtn.Checked = true;
            this.NoBorderRadBtn.Location = new System.Drawing.Point(15, 33);
            this.NoBorderRadBtn.Name = "NoBorderRadBtn";
            this.NoBorderRadBtn.Size = new System.Drawing.Size(59, 16);
            this.NoBorderRadBtn.TabIndex = 5;
            this.NoBorderRadBtn.TabStop = true;
            this.NoBorderRadBtn.Text = "無線條";
            this.NoBorderRadBtn.UseVisualStyleBackColor = true;
            this.NoBorderRadBtn.Click += new System.EventHandler(this.NoBorderRadBtn_Click);
            // 
            // BorderLbl
            // 
            this.BorderLbl.AutoSize = true;
            this.BorderLbl.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.BorderLbl.Location = new System.Drawing.Point(12, 9);
            this.BorderLbl.Name = "BorderLbl";
            this.BorderLbl.Size = new System.Drawing.Size(40, 16);
            this.BorderLbl.TabIndex = 4;
            this.BorderLbl.Text = "線條";
            // 
            // lBorderTabBG
            // 
            this.lBorderTabBG.BackColor = System.Drawing.Color.White;
            this.lBorderTabBG.Location = new System.Drawing.Point(0, 0);
            this.lBorderTabBG.Name = "lBorderTabBG";
            this.lBorderTabBG.Size = new System.Drawing.Size(376, 374);
            this.lBorderTabBG.TabIndex = 15;
            // 
            // FillTab
            // 
            this.FillTab.BackColor = System.Drawing.Color.White;
            this.FillTab.Controls.Add(this.GradientRadBtn);
            this.FillTab.Controls.Add(this.FillGradientGrpBox);
            this.FillTab.Controls.Add(this.FillColorGrpBox);
            this.FillTab.Controls.Add(this.SolidRadBtn);
            this.FillTab.Controls.Add(this.EmptyRadBtn);
            this.FillTab.Controls.Add(this.FillLbl);
            this.FillTab.Controls.Add(this.lFillTabBG);
            this.FillTab.Location = new System.Drawing.Point(4, 22);
            this.FillTab.Name = "FillTab";
            this.FillTab.Padding = new System.Windows.Forms.Padding(3);
            this.FillTab.Size = new System.Drawing.Size(376, 364);
            this.FillTab.TabIndex = 0;
            this.FillTab.Text = "填滿";
            this.FillTab.UseVisualStyleBackColor = true;
            // 
            // GradientRadBtn
            // 
            this.GradientRadBtn.AutoSize = true;
            this.GradientRadBtn.Location = new System.Drawing.Point(15, 77);
            this.GradientRadBtn.Name = "GradientRadBtn";
            this.GradientRadBtn.Size = new System.Drawing.Size(71, 16);
            this.GradientRadBtn.TabIndex = 5;
            this.GradientRadBtn.TabStop = true;
            this.GradientRadBtn.Text = "漸層填滿";
            this.GradientRadBtn.UseVisualStyleBackColor = true;
            this.GradientRadBtn.Click += new System.EventHandler(this.GradientRadBtn_Click);
            // 
            // FillGradientGrpBox
            // 
            this.FillGradientGrpBox.Controls.Add(this.FillGradientTransUpDown);
            this.FillGradientGrpBox.Controls.Add(this.GradientDisplayLbl);
            this.FillGradientGrpBox.Controls.Add(this.FillGradientTransSld);
            this.FillGradientGrpBox.Controls.Add(this.FillGradientTransLbl);
            this.FillGradientGrpBox.Controls.Add(this.GradientEndColorLbl);
            this.FillGradientGrpBox.Controls.Add(this.GradientStartColorLbl);
            this.FillGradientGrpBox.Controls.Add(this.GradientDirectionCmb);
            this.FillGradientGrpBox.Controls.Add(this.GradientTypeCmb);
            this.FillGradientGrpBox.Controls.Add(this.GradientDirectionLbl);
            this.FillGradientGrpBox.Controls.Add(this.GradientTypeLbl);
            this.FillGradientGrpBox.Location = new System.Drawing.Point(19, 201);
            this.FillGradientGrpBox.Name = "FillGradientGrpBox";
            this.FillGradientGrpBox.Size = new System.Drawing.Size(271, 174);
            this.FillGradientGrpBox.TabIndex = 4;
            this.FillGradientGrpBox.TabStop = false;
            this.FillGradientGrpBox.Text = "填滿顏色";
            // 
            // GradientDisplayLbl
            // 
            this.GradientDisplayLbl.BackColor = System.Drawing.Color.Fuchsia;
            this.GradientDisplayLbl.Location = new System.Drawing.Point(81, 101);
            this.GradientDisplayLbl.Name = "GradientDisplayLbl";
            this.GradientDisplayLbl.Size = new System.Drawing.Size(122, 20);
            this.GradientDisplayLbl.TabIndex = 6;
            this.GradientDisplayLbl.Paint += new System.Windows.Forms.PaintEventHandler(this.GradientDisplayLbl_Paint);
            // 
            // FillGradientTransSld
            // 
            this.FillGradientTransSld.BackColor = System.Drawing.Color.White;
            this.FillGradientTransSld.Location = new System.Drawing.Point(83, 129);
            this.FillGradientTransSld.Maximum = 100;
            this.FillGradientTransSld.Name = "FillGradientTransSld";
            this.FillGradientTransSld.Size = new System.Drawing.Size(107, 45);
            this.FillGradientTransSld.TabIndex = 6;
            this.FillGradientTransSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.FillGradientTransSld.Scroll += new System.EventHandler(this.FillGradientTransSld_Scroll);
            // 
            // FillGradientTransLbl
            // 
            this.FillGradientTransLbl.Location = new System.Drawing.Point(6, 133);
            this.FillGradientTransLbl.Name = "FillGradientTransLbl";
            this.FillGradientTransLbl.Size = new System.Drawing.Size(71, 12);
            this.FillGradientTransLbl.TabIndex = 5;
            this.FillGradientTransLbl.Text = "透明：";
            this.FillGradientTransLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GradientEndColorLbl
            // 
            this.GradientEndColorLbl.BackColor = System.Drawing.Color.Red;
            this.GradientEndColorLbl.Location = new System.Drawing.Point(209, 101);
            this.GradientEndColorLbl.Name = "GradientEndColorLbl";
            this.GradientEndColorLbl.Size = new System.Drawing.Size(40, 20);
            this.GradientEndColorLbl.TabIndex = 5;
            this.GradientEndColorLbl.Click += new System.EventHandler(this.GradientEndColorLbl_Click);
            // 
            // GradientStartColorLbl
            // 
            this.GradientStartColorLbl.BackColor = System.Drawing.Color.Blue;
            this.GradientStartColorLbl.Location = new System.Drawing.Point(35, 101);
            this.GradientStartColorLbl.Name = "GradientStartColorLbl";
            this.GradientStartColorLbl.Size = new System.Drawing.Size(40, 20);
            this.GradientStartColorLbl.TabIndex = 4;
            this.GradientStartColorLbl.Click += new System.EventHandler(this.GradientStartColorLbl_Click);
            // 
            // GradientDirectionCmb
            // 
            this.GradientDirectionCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.GradientDirectionCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GradientDirectionCmb.FormattingEnabled = true;
            this.GradientDirectionCmb.IntegralHeight = false;
            this.GradientDirectionCmb.ItemHeight = 40;
            this.GradientDirectionCmb.Location = new System.Drawing.Point(83, 47);
            this.GradientDirectionCmb.Name = "GradientDirectionCmb";
            this.GradientDirectionCmb.Size = new System.Drawing.Size(66, 46);
            this.GradientDirectionCmb.TabIndex = 3;
            this.GradientDirectionCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.GradientDirectionCmb_DrawItem);
            this.GradientDirectionCmb.SelectedIndexChanged += new System.EventHandler(this.GradientDirectionCmb_SelectedIndexChanged);
            // 
            // GradientTypeCmb
            // 
            this.GradientTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GradientTypeCmb.FormattingEnabled = true;
            this.GradientTypeCmb.Location = new System.Drawing.Point(83, 21);
            this.GradientTypeCmb.Name = "GradientTypeCmb";
            this.GradientTypeCmb.Size = new System.Drawing.Size(121, 20);
            this.GradientTypeCmb.TabIndex = 2;
            this.GradientTypeCmb.SelectedIndexChanged += new System.EventHandler(this.GradientTypeCmb_SelectedIndexChanged);
            // 
            // GradientDirectionLbl
            // 
            this.GradientDirectionLbl.Location = new System.Drawing.Point(6, 50);
            this.GradientDirectionLbl.Name = "GradientDirectionLbl";
            this.GradientDirectionLbl.Size = new System.Drawing.Size(71, 43);
            this.GradientDirectionLbl.TabIndex = 1;
            this.GradientDirectionLbl.Text = "方向：";
            this.GradientDirectionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GradientTypeLbl
            // 
            this.GradientTypeLbl.Location = new System.Drawing.Point(6, 24);
            this.GradientTypeLbl.Name = "GradientTypeLbl";
            this.GradientTypeLbl.Size = new System.Drawing.Size(71, 12);
            this.GradientTypeLbl.TabIndex = 0;
            this.GradientTypeLbl.Text = "類型：";
            this.GradientTypeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lFillTabBG
            // 
            this.lFillTabBG.BackColor = System.Drawing.Color.White;
            this.lFillTabBG.Location = new System.Drawing.Point(0, 0);
            this.lFillTabBG.Name = "lFillTabBG";
            this.lFillTabBG.Size = new System.Drawing.Size(376, 374);
            this.lFillTabBG.TabIndex = 6;
            // 
            // FillColorGrpBox
            // 
            this.FillColorGrpBox.Controls.Add(this.FillTransUpDown);
            this.FillColorGrpBox.Controls.Add(this.FillTransSld);
            this.FillColorGrpBox.Controls.Add(this.FillColorBtn);
            this.FillColorGrpBox.Controls.Add(this.FillTransLbl);
            this.FillColorGrpBox.Controls.Add(this.FillColorLbl);
            this.FillColorGrpBox.Location = new System.Drawing.Point(19, 101);
            this.FillColorGrpBox.Name = "FillColorGrpBox";
            this.FillColorGrpBox.Size = new System.Drawing.Size(271, 94);
            this.FillColorGrpBox.TabIndex = 3;
            this.FillColorGrpBox.TabStop = false;
            this.FillColorGrpBox.Text = "填滿顏色";
            // 
            // FillTransSld
            // 
            this.FillTransSld.BackColor = System.Drawing.Color.White;
            this.FillTransSld.Location = new System.Drawing.Point(83, 47);
            this.FillTransSld.Maximum = 100;
            this.FillTransSld.Name = "FillTransSld";
            this.FillTransSld.Size = new System.Drawing.Size(107, 45);
            this.FillTransSld.TabIndex = 3;
            this.FillTransSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.FillTransSld.Scroll += new System.EventHandler(this.FillTransSld_Scroll);
            // 
            // FillColorBtn
            // 
            this.FillColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("FillColorBtn.Image")));
            this.FillColorBtn.Location = new System.Drawing.Point(83, 17);
            this.FillColorBtn.Name = "FillColorBtn";
            this.FillColorBtn.Size = new System.Drawing.Size(39, 24);
            this.FillColorBtn.TabIndex = 2;
            this.FillColorBtn.UseVisualStyleBackColor = true;
            this.FillColorBtn.Click += new System.EventHandler(this.FillColorBtn_Click);
            // 
            // FillTransLbl
            // 
            this.FillTransLbl.Location = new System.Drawing.Point(6, 51);
            this.FillTransLbl.Name = "FillTransLbl";
            this.FillTransLbl.Size = new System.Drawing.Size(71, 12);
            this.FillTransLbl.TabIndex = 1;
            this.FillTransLbl.Text = "透明：";
            this.FillTransLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FillColorLbl
            // 
            this.FillColorLbl.Location = new System.Drawing.Point(6, 23);
            this.FillColorLbl.Name = "FillColorLbl";
            this.FillColorLbl.Size = new System.Drawing.Size(71, 12);
            this.FillColorLbl.TabIndex = 0;
            this.FillColorLbl.Text = "色彩：";
            this.FillColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SolidRadBtn
            // 
            this.SolidRadBtn.AutoSize = true;
            this.SolidRadBtn.Location = new System.Drawing.Point(15, 55);
            this.SolidRadBtn.Name = "SolidRadBtn";
            this.SolidRadBtn.Size = new System.Drawing.Size(71, 16);
            this.SolidRadBtn.TabIndex = 2;
            this.SolidRadBtn.Text = "實心填滿";
            this.SolidRadBtn.UseVisualStyleBackColor = true;
            this.SolidRadBtn.Click += new System.EventHandler(this.SolidRadBtn_Click);
            // 
            // EmptyRadBtn
            // 
            this.EmptyRadBtn.AutoSize = true;
            this.EmptyRadBtn.Checked = true;
            this.EmptyRadBtn.Location = new System.Drawing.Point(15, 33);
            this.EmptyRadBtn.Name = "EmptyRadBtn";
            this.EmptyRadBtn.Size = new System.Drawing.Size(59, 16);
            this.EmptyRadBtn.TabIndex = 1;
            this.EmptyRadBtn.TabStop = true;
            this.EmptyRadBtn.Text = "無填滿";
            this.EmptyRadBtn.UseVisualStyleBackColor = true;
            this.EmptyRadBtn.Click += new System.EventHandler(this.EmptyRadBtn_Click);
            // 
            // FillLbl
            // 
            this.FillLbl.AutoSize = true;
            this.FillLbl.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FillLbl.Location = new System.Drawing.Point(12, 9);
            this.FillLbl.Name = "FillLbl";
            this.FillLbl.Size = new System.Drawing.Size(40, 16);
            this.FillLbl.TabIndex = 0;
            this.FillLbl.Text = "填滿";
            // 
            // ObjPropertyTabCtrl
            // 
            this.ObjPropertyTabCtrl.Controls.Add(this.FillTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.BorderTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.ImageTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.MosaicTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.VideoRatioTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.TestingTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.TextPaddingTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.ShadowTab);
            this.ObjPropertyTabCtrl.Controls.Add(this.TextOutlineTab);
            this.ObjPropertyTabCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ObjPropertyTabCtrl.Location = new System.Drawing.Point(0, 0);
            this.ObjPropertyTabCtrl.Name = "ObjPropertyTabCtrl";
            this.ObjPropertyTabCtrl.SelectedIndex = 0;
            this.ObjPropertyTabCtrl.Size = new System.Drawing.Size(384, 390);
            this.ObjPropertyTabCtrl.TabIndex = 0;
            // 
            // ImageTab
            // 
            this.ImageTab.BackColor = System.Drawing.Color.White;
            this.ImageTab.Controls.Add(this.ImageSizeGrpBox);
            this.ImageTab.Controls.Add(this.ImageTransUpDown);
            this.ImageTab.Controls.Add(this.ImageTransSld);
            this.ImageTab.Controls.Add(this.ImageTransLbl);
            this.ImageTab.Controls.Add(this.ImageRatioGrpBox);
            this.ImageTab.Controls.Add(this.lImageTabBG);
            this.ImageTab.Location = new System.Drawing.Point(4, 22);
            this.ImageTab.Name = "ImageTab";
            this.ImageTab.Padding = new System.Windows.Forms.Padding(3);
            this.ImageTab.Size = new System.Drawing.Size(376, 364);
            this.ImageTab.TabIndex = 2;
            this.ImageTab.Text = "圖片";
            this.ImageTab.UseVisualStyleBackColor = true;
            // 
            // ImageSizeGrpBox
            // 
            this.ImageSizeGrpBox.Controls.Add(this.ImageWidthPixelLbl);
            this.ImageSizeGrpBox.Controls.Add(this.ImageHeightPixelLbl);
            this.ImageSizeGrpBox.Controls.Add(this.ImageWidthPixelUpDown);
            this.ImageSizeGrpBox.Controls.Add(this.ImageHeightPixelUpDown);
            this.ImageSizeGrpBox.Location = new System.Drawing.Point(8, 15);
            this.ImageSizeGrpBox.Name = "ImageSizeGrpBox";
            this.ImageSizeGrpBox.Size = new System.Drawing.Size(359, 61);
            this.ImageSizeGrpBox.TabIndex = 6;
            this.ImageSizeGrpBox.TabStop = false;
            this.ImageSizeGrpBox.Text = "大小";
            // 
            // ImageWidthPixelLbl
            // 
            this.ImageWidthPixelLbl.AutoSize = true;
            this.ImageWidthPixelLbl.Location = new System.Drawing.Point(186, 27);
            this.ImageWidthPixelLbl.Name = "ImageWidthPixelLbl";
            this.ImageWidthPixelLbl.Size = new System.Drawing.Size(61, 12);
            this.ImageWidthPixelLbl.TabIndex = 12;
            this.ImageWidthPixelLbl.Text = "寬度(Px)：";
            // 
            // ImageHeightPixelLbl
            // 
            this.ImageHeightPixelLbl.AutoSize = true;
            this.ImageHeightPixelLbl.Location = new System.Drawing.Point(6, 27);
            this.ImageHeightPixelLbl.Name = "ImageHeightPixelLbl";
            this.ImageHeightPixelLbl.Size = new System.Drawing.Size(61, 12);
            this.ImageHeightPixelLbl.TabIndex = 11;
            this.ImageHeightPixelLbl.Text = "高度(Px)：";
            // 
            // ImageWidthPixelUpDown
            // 
            this.ImageWidthPixelUpDown.Location = new System.Drawing.Point(265, 25);
            this.ImageWidthPixelUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ImageWidthPixelUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageWidthPixelUpDown.Name = "ImageWidthPixelUpDown";
            this.ImageWidthPixelUpDown.Size = new System.Drawing.Size(70, 22);
            this.ImageWidthPixelUpDown.TabIndex = 10;
            this.ImageWidthPixelUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageWidthPixelUpDown.ValueChanged += new System.EventHandler(this.ImageWidthPixelUpDown_ValueChanged);
            // 
            // ImageHeightPixelUpDown
            // 
            this.ImageHeightPixelUpDown.Location = new System.Drawing.Point(77, 25);
            this.ImageHeightPixelUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.ImageHeightPixelUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageHeightPixelUpDown.Name = "ImageHeightPixelUpDown";
            this.ImageHeightPixelUpDown.Size = new System.Drawing.Size(70, 22);
            this.ImageHeightPixelUpDown.TabIndex = 9;
            this.ImageHeightPixelUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageHeightPixelUpDown.ValueChanged += new System.EventHandler(this.ImageHeightPixelUpDown_ValueChanged);
            // 
            // ImageTransUpDown
            // 
            this.ImageTransUpDown.Location = new System.Drawing.Point(212, 184);
            this.ImageTransUpDown.Name = "ImageTransUpDown";
            this.ImageTransUpDown.Size = new System.Drawing.Size(52, 22);
            this.ImageTransUpDown.TabIndex = 5;
            this.ImageTransUpDown.Unit = "%";
            this.ImageTransUpDown.ValueChanged += new System.EventHandler(this.ImageTransUpDown_ValueChanged);
            // 
            // ImageTransSld
            // 
            this.ImageTransSld.BackColor = System.Drawing.Color.White;
            this.ImageTransSld.Location = new System.Drawing.Point(93, 184);
            this.ImageTransSld.Maximum = 100;
            this.ImageTransSld.Name = "ImageTransSld";
            this.ImageTransSld.Size = new System.Drawing.Size(107, 45);
            this.ImageTransSld.TabIndex = 4;
            this.ImageTransSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ImageTransSld.Scroll += new System.EventHandler(this.ImageTransSld_Scroll);
            // 
            // ImageTransLbl
            // 
            this.ImageTransLbl.Location = new System.Drawing.Point(14, 187);
            this.ImageTransLbl.Name = "ImageTransLbl";
            this.ImageTransLbl.Size = new System.Drawing.Size(71, 12);
            this.ImageTransLbl.TabIndex = 0;
            this.ImageTransLbl.Text = "透明：";
            this.ImageTransLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ImageRatioGrpBox
            // 
            this.ImageRatioGrpBox.Controls.Add(this.ImageWidthRatioLbl);
            this.ImageRatioGrpBox.Controls.Add(this.ImageHeightRatioLbl);
            this.ImageRatioGrpBox.Controls.Add(this.ImageKeepRatiochkBox);
            this.ImageRatioGrpBox.Controls.Add(this.ImageHeightRatioUpDown);
            this.ImageRatioGrpBox.Controls.Add(this.ImageWidthRatioUpDown);
            this.ImageRatioGrpBox.Location = new System.Drawing.Point(8, 85);
            this.ImageRatioGrpBox.Name = "ImageRatioGrpBox";
            this.ImageRatioGrpBox.Size = new System.Drawing.Size(360, 89);
            this.ImageRatioGrpBox.TabIndex = 0;
            this.ImageRatioGrpBox.TabStop = false;
            this.ImageRatioGrpBox.Text = "縮放比例";
            // 
            // ImageWidthRatioLbl
            // 
            this.ImageWidthRatioLbl.AutoSize = true;
            this.ImageWidthRatioLbl.Location = new System.Drawing.Point(186, 34);
            this.ImageWidthRatioLbl.Name = "ImageWidthRatioLbl";
            this.ImageWidthRatioLbl.Size = new System.Drawing.Size(58, 12);
            this.ImageWidthRatioLbl.TabIndex = 4;
            this.ImageWidthRatioLbl.Text = "寬度(%)：";
            // 
            // ImageHeightRatioLbl
            // 
            this.ImageHeightRatioLbl.AutoSize = true;
            this.ImageHeightRatioLbl.Location = new System.Drawing.Point(6, 34);
            this.ImageHeightRatioLbl.Name = "ImageHeightRatioLbl";
            this.ImageHeightRatioLbl.Size = new System.Drawing.Size(58, 12);
            this.ImageHeightRatioLbl.TabIndex = 3;
            this.ImageHeightRatioLbl.Text = "高度(%)：";
            // 
            // ImageKeepRatiochkBox
            // 
            this.ImageKeepRatiochkBox.AutoSize = true;
            this.ImageKeepRatiochkBox.Checked = true;
            this.ImageKeepRatiochkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ImageKeepRatiochkBox.Location = new System.Drawing.Point(6, 62);
            this.ImageKeepRatiochkBox.Name = "ImageKeepRatiochkBox";
            this.ImageKeepRatiochkBox.Size = new System.Drawing.Size(84, 16);
            this.ImageKeepRatiochkBox.TabIndex = 2;
            this.ImageKeepRatiochkBox.Text = "鎖定長寬比";
            this.ImageKeepRatiochkBox.UseVisualStyleBackColor = true;
            this.ImageKeepRatiochkBox.CheckedChanged += new System.EventHandler(this.ImageKeepRatiochkBox_CheckedChanged);
            // 
            // ImageHeightRatioUpDown
            // 
            this.ImageHeightRatioUpDown.Location = new System.Drawing.Point(77, 32);
            this.ImageHeightRatioUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ImageHeightRatioUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageHeightRatioUpDown.Name = "ImageHeightRatioUpDown";
            this.ImageHeightRatioUpDown.Size = new System.Drawing.Size(70, 22);
            this.ImageHeightRatioUpDown.TabIndex = 1;
            this.ImageHeightRatioUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageHeightRatioUpDown.ValueChanged += new System.EventHandler(this.ImageHeightRatioUpDown_ValueChanged);
            // 
            // ImageWidthRatioUpDown
            // 
            this.ImageWidthRatioUpDown.Location = new System.Drawing.Point(265, 32);
            this.ImageWidthRatioUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.ImageWidthRatioUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageWidthRatioUpDown.Name = "ImageWidthRatioUpDown";
            this.ImageWidthRatioUpDown.Size = new System.Drawing.Size(70, 22);
            this.ImageWidthRatioUpDown.TabIndex = 0;
            this.ImageWidthRatioUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ImageWidthRatioUpDown.ValueChanged += new System.EventHandler(this.ImageWidthRatioUpDown_ValueChanged);
            // 
            // lImageTabBG
            // 
            this.lImageTabBG.BackColor = System.Drawing.Color.White;
            this.lImageTabBG.Location = new System.Drawing.Point(0, 0);
            this.lImageTabBG.Name = "lImageTabBG";
            this.lImageTabBG.Size = new System.Drawing.Size(376, 374);
            this.lImageTabBG.TabIndex = 13;
            // 
            // MosaicTab
            // 
            this.MosaicTab.BackColor = System.Drawing.Color.White;
            this.MosaicTab.Controls.Add(this.MosaicBlockWidthUpDown);
            this.MosaicTab.Controls.Add(this.MosaicBlockWidthSld);
            this.MosaicTab.Controls.Add(this.MosaicBlockWidthbl);
            this.MosaicTab.Controls.Add(this.lMosaicTabBG);
            this.MosaicTab.Location = new System.Drawing.Point(4, 22);
            this.MosaicTab.Name = "MosaicTab";
            this.MosaicTab.Padding = new System.Windows.Forms.Padding(3);
            this.MosaicTab.Size = new System.Drawing.Size(376, 364);
            this.MosaicTab.TabIndex = 5;
            this.MosaicTab.Text = "馬賽克";
            this.MosaicTab.UseVisualStyleBackColor = true;
            // 
            // MosaicBlockWidthUpDown
            // 
            this.MosaicBlockWidthUpDown.Location = new System.Drawing.Point(192, 24);
            this.MosaicBlockWidthUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MosaicBlockWidthUpDown.Name = "MosaicBlockWidthUpDown";
            this.MosaicBlockWidthUpDown.Size = new System.Drawing.Size(51, 22);
            this.MosaicBlockWidthUpDown.TabIndex = 9;
            this.MosaicBlockWidthUpDown.Tag = "";
            this.MosaicBlockWidthUpDown.Unit = "px";
            this.MosaicBlockWidthUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.MosaicBlockWidthUpDown.ValueChanged += new System.EventHandler(this.MosaicBlockWidthUpDown_ValueChanged);
            // 
            // MosaicBlockWidthSld
            // 
            this.MosaicBlockWidthSld.BackColor = System.Drawing.Color.White;
            this.MosaicBlockWidthSld.Location = new System.Drawing.Point(73, 24);
            this.MosaicBlockWidthSld.Maximum = 100;
            this.MosaicBlockWidthSld.Minimum = 2;
            this.MosaicBlockWidthSld.Name = "MosaicBlockWidthSld";
            this.MosaicBlockWidthSld.Size = new System.Drawing.Size(107, 45);
            this.MosaicBlockWidthSld.TabIndex = 7;
            this.MosaicBlockWidthSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.MosaicBlockWidthSld.Value = 2;
            this.MosaicBlockWidthSld.Scroll += new System.EventHandler(this.MosaicBlockWidthSld_Scroll);
            // 
            // MosaicBlockWidthbl
            // 
            this.MosaicBlockWidthbl.AutoSize = true;
            this.MosaicBlockWidthbl.Location = new System.Drawing.Point(2, 27);
            this.MosaicBlockWidthbl.Name = "MosaicBlockWidthbl";
            this.MosaicBlockWidthbl.Size = new System.Drawing.Size(65, 12);
            this.MosaicBlockWidthbl.TabIndex = 6;
            this.MosaicBlockWidthbl.Text = "格狀大小：";
            // 
            // lMosaicTabBG
            // 
            this.lMosaicTabBG.BackColor = System.Drawing.Color.White;
            this.lMosaicTabBG.Location = new System.Drawing.Point(0, 0);
            this.lMosaicTabBG.Name = "lMosaicTabBG";
            this.lMosaicTabBG.Size = new System.Drawing.Size(376, 374);
            this.lMosaicTabBG.TabIndex = 10;
            // 
            // VideoRatioTab
            // 
            this.VideoRatioTab.BackColor = System.Drawing.Color.White;
            this.VideoRatioTab.Controls.Add(this.VideoSizeGrpBox);
            this.VideoRatioTab.Controls.Add(this.RatioGrpBox);
            this.VideoRatioTab.Location = new System.Drawing.Point(4, 22);
            this.VideoRatioTab.Name = "VideoRatioTab";
            this.VideoRatioTab.Padding = new System.Windows.Forms.Padding(3);
            this.VideoRatioTab.Size = new System.Drawing.Size(376, 364);
            this.VideoRatioTab.TabIndex = 3;
            this.VideoRatioTab.Text = "縮放比例";
            this.VideoRatioTab.UseVisualStyleBackColor = true;
            // 
            // VideoSizeGrpBox
            // 
            this.VideoSizeGrpBox.Controls.Add(this.VideoWidthLbl);
            this.VideoSizeGrpBox.Controls.Add(this.VideoHeightLbl);
            this.VideoSizeGrpBox.Controls.Add(this.VideoHeightUpDown);
            this.VideoSizeGrpBox.Controls.Add(this.VideoWidthUpDown);
            this.VideoSizeGrpBox.Location = new System.Drawing.Point(8, 9);
            this.VideoSizeGrpBox.Name = "VideoSizeGrpBox";
            this.VideoSizeGrpBox.Size = new System.Drawing.Size(359, 73);
            this.VideoSizeGrpBox.TabIndex = 1;
            this.VideoSizeGrpBox.TabStop = false;
            this.VideoSizeGrpBox.Text = "大小";
            // 
            // VideoWidthLbl
            // 
            this.VideoWidthLbl.AutoSize = true;
            this.VideoWidthLbl.Location = new System.Drawing.Point(181, 32);
            this.VideoWidthLbl.Name = "VideoWidthLbl";
            this.VideoWidthLbl.Size = new System.Drawing.Size(61, 12);
            this.VideoWidthLbl.TabIndex = 8;
            this.VideoWidthLbl.Text = "寬度(Px)：";
            // 
            // VideoHeightLbl
            // 
            this.VideoHeightLbl.AutoSize = true;
            this.VideoHeightLbl.Location = new System.Drawing.Point(6, 32);
            this.VideoHeightLbl.Name = "VideoHeightLbl";
            this.VideoHeightLbl.Size = new System.Drawing.Size(61, 12);
            this.VideoHeightLbl.TabIndex = 7;
            this.VideoHeightLbl.Text = "高度(Px)：";
            // 
            // VideoHeightUpDown
            // 
            this.VideoHeightUpDown.Location = new System.Drawing.Point(73, 30);
            this.VideoHeightUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.VideoHeightUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VideoHeightUpDown.Name = "VideoHeightUpDown";
            this.VideoHeightUpDown.Size = new System.Drawing.Size(70, 22);
            this.VideoHeightUpDown.TabIndex = 6;
            this.VideoHeightUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VideoHeightUpDown.ValueChanged += new System.EventHandler(this.VideoHeightUpDown_ValueChanged);
            // 
            // VideoWidthUpDown
            // 
            this.VideoWidthUpDown.Location = new System.Drawing.Point(248, 30);
            this.VideoWidthUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.VideoWidthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VideoWidthUpDown.Name = "VideoWidthUpDown";
            this.VideoWidthUpDown.Size = new System.Drawing.Size(70, 22);
            this.VideoWidthUpDown.TabIndex = 5;
            this.VideoWidthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VideoWidthUpDown.ValueChanged += new System.EventHandler(this.VideoWidthUpDown_ValueChanged);
            // 
            // RatioGrpBox
            // 
            this.RatioGrpBox.Controls.Add(this.WidthRatioLbl);
            this.RatioGrpBox.Controls.Add(this.HeightRatioLbl);
            this.RatioGrpBox.Controls.Add(this.KeepRatiochkBox);
            this.RatioGrpBox.Controls.Add(this.HeightRatioUpDown);
            this.RatioGrpBox.Controls.Add(this.WidthRatioUpDown);
            this.RatioGrpBox.Location = new System.Drawing.Point(8, 88);
            this.RatioGrpBox.Name = "RatioGrpBox";
            this.RatioGrpBox.Size = new System.Drawing.Size(360, 89);
            this.RatioGrpBox.TabIndex = 0;
            this.RatioGrpBox.TabStop = false;
            this.RatioGrpBox.Text = "縮放比例";
            // 
            // WidthRatioLbl
            // 
            this.WidthRatioLbl.AutoSize = true;
            this.WidthRatioLbl.Location = new System.Drawing.Point(181, 23);
            this.WidthRatioLbl.Name = "WidthRatioLbl";
            this.WidthRatioLbl.Size = new System.Drawing.Size(58, 12);
            this.WidthRatioLbl.TabIndex = 4;
            this.WidthRatioLbl.Text = "寬度(%)：";
            // 
            // HeightRatioLbl
            // 
            this.HeightRatioLbl.AutoSize = true;
            this.HeightRatioLbl.Location = new System.Drawing.Point(6, 23);
            this.HeightRatioLbl.Name = "HeightRatioLbl";
            this.HeightRatioLbl.Size = new System.Drawing.Size(58, 12);
            this.HeightRatioLbl.TabIndex = 3;
            this.HeightRatioLbl.Text = "高度(%)：";
            // 
            // KeepRatiochkBox
            // 
            this.KeepRatiochkBox.AutoSize = true;
            this.KeepRatiochkBox.Checked = true;
            this.KeepRatiochkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.KeepRatiochkBox.Location = new System.Drawing.Point(6, 58);
            this.KeepRatiochkBox.Name = "KeepRatiochkBox";
            this.KeepRatiochkBox.Size = new System.Drawing.Size(84, 16);
            this.KeepRatiochkBox.TabIndex = 2;
            this.KeepRatiochkBox.Text = "鎖定長寬比";
            this.KeepRatiochkBox.UseVisualStyleBackColor = true;
            this.KeepRatiochkBox.CheckedChanged += new System.EventHandler(this.KeepRatiochkBox_CheckedChanged);
            // 
            // HeightRatioUpDown
            // 
            this.HeightRatioUpDown.Location = new System.Drawing.Point(73, 21);
            this.HeightRatioUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.HeightRatioUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.HeightRatioUpDown.Name = "HeightRatioUpDown";
            this.HeightRatioUpDown.Size = new System.Drawing.Size(70, 22);
            this.HeightRatioUpDown.TabIndex = 1;
            this.HeightRatioUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.HeightRatioUpDown.ValueChanged += new System.EventHandler(this.HeightRatioUpDown_ValueChanged);
            // 
            // WidthRatioUpDown
            // 
            this.WidthRatioUpDown.Location = new System.Drawing.Point(248, 21);
            this.WidthRatioUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.WidthRatioUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WidthRatioUpDown.Name = "WidthRatioUpDown";
            this.WidthRatioUpDown.Size = new System.Drawing.Size(70, 22);
            this.WidthRatioUpDown.TabIndex = 0;
            this.WidthRatioUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WidthRatioUpDown.ValueChanged += new System.EventHandler(this.WidthRatioUpDown_ValueChanged);
            // 
            // TestingTab
            // 
            this.TestingTab.BackColor = System.Drawing.Color.White;
            this.TestingTab.Controls.Add(this.rotateUpDown);
            this.TestingTab.Controls.Add(this.ClockWiseBtn);
            this.TestingTab.Controls.Add(this.CounterClockWiseBtn);
            this.TestingTab.Location = new System.Drawing.Point(4, 22);
            this.TestingTab.Name = "TestingTab";
            this.TestingTab.Padding = new System.Windows.Forms.Padding(3);
            this.TestingTab.Size = new System.Drawing.Size(376, 364);
            this.TestingTab.TabIndex = 4;
            this.TestingTab.Text = "測試用";
            this.TestingTab.UseVisualStyleBackColor = true;
            // 
            // rotateUpDown
            // 
            this.rotateUpDown.Location = new System.Drawing.Point(112, 52);
            this.rotateUpDown.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.rotateUpDown.Name = "rotateUpDown";
            this.rotateUpDown.Size = new System.Drawing.Size(120, 22);
            this.rotateUpDown.TabIndex = 2;
            this.rotateUpDown.ValueChanged += new System.EventHandler(this.rotateUpDown_ValueChanged);
            // 
            // ClockWiseBtn
            // 
            this.ClockWiseBtn.AutoSize = true;
            this.ClockWiseBtn.Location = new System.Drawing.Point(26, 58);
            this.ClockWiseBtn.Name = "ClockWiseBtn";
            this.ClockWiseBtn.Size = new System.Drawing.Size(47, 16);
            this.ClockWiseBtn.TabIndex = 1;
            this.ClockWiseBtn.Text = "左轉";
            this.ClockWiseBtn.UseVisualStyleBackColor = true;
            this.ClockWiseBtn.Click += new System.EventHandler(this.ClockWiseBtn_Click);
            // 
            // CounterClockWiseBtn
            // 
            this.CounterClockWiseBtn.AutoSize = true;
            this.CounterClockWiseBtn.Checked = true;
            this.CounterClockWiseBtn.Location = new System.Drawing.Point(26, 36);
            this.CounterClockWiseBtn.Name = "CounterClockWiseBtn";
            this.CounterClockWiseBtn.Size = new System.Drawing.Size(47, 16);
            this.CounterClockWiseBtn.TabIndex = 0;
            this.CounterClockWiseBtn.TabStop = true;
            this.CounterClockWiseBtn.Text = "右轉";
            this.CounterClockWiseBtn.UseVisualStyleBackColor = true;
            this.CounterClockWiseBtn.Click += new System.EventHandler(this.CounterClockWiseBtn_Click);
            // 
            // TextPaddingTab
            // 
            this.TextPaddingTab.BackColor = System.Drawing.Color.White;
            this.TextPaddingTab.Controls.Add(this.PaddingGrpBox);
            this.TextPaddingTab.Controls.Add(this.lTextPaddingTabBG);
            this.TextPaddingTab.Location = new System.Drawing.Point(4, 22);
            this.TextPaddingTab.Name = "TextPaddingTab";
            this.TextPaddingTab.Padding = new System.Windows.Forms.Padding(3);
            this.TextPaddingTab.Size = new System.Drawing.Size(376, 364);
            this.TextPaddingTab.TabIndex = 6;
            this.TextPaddingTab.Text = "文字內縮";
            this.TextPaddingTab.UseVisualStyleBackColor = true;
            // 
            // PaddingGrpBox
            // 
            this.PaddingGrpBox.Controls.Add(this.BottomPaddingLbl);
            this.PaddingGrpBox.Controls.Add(this.TopPaddingLbl);
            this.PaddingGrpBox.Controls.Add(this.RightPaddingLbl);
            this.PaddingGrpBox.Controls.Add(this.LeftPaddingLbl);
            this.PaddingGrpBox.Controls.Add(this.BottomPaddingUpDown);
            this.PaddingGrpBox.Controls.Add(this.RightPaddingUpDown);
            this.PaddingGrpBox.Controls.Add(this.TopPaddingUpDown);
            this.PaddingGrpBox.Controls.Add(this.LeftPaddingUpDown);
            this.PaddingGrpBox.Location = new System.Drawing.Point(8, 6);
            this.PaddingGrpBox.Name = "PaddingGrpBox";
            this.PaddingGrpBox.Size = new System.Drawing.Size(360, 90);
            this.PaddingGrpBox.TabIndex = 0;
            this.PaddingGrpBox.TabStop = false;
            this.PaddingGrpBox.Text = "內邊界";
            // 
            // BottomPaddingLbl
            // 
            this.BottomPaddingLbl.Location = new System.Drawing.Point(128, 49);
            this.BottomPaddingLbl.Name = "BottomPaddingLbl";
            this.BottomPaddingLbl.Size = new System.Drawing.Size(45, 22);
            this.BottomPaddingLbl.TabIndex = 6;
            this.BottomPaddingLbl.Text = "Bottom:";
            this.BottomPaddingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TopPaddingLbl
            // 
            this.TopPaddingLbl.Location = new System.Drawing.Point(128, 21);
            this.TopPaddingLbl.Name = "TopPaddingLbl";
            this.TopPaddingLbl.Size = new System.Drawing.Size(45, 22);
            this.TopPaddingLbl.TabIndex = 5;
            this.TopPaddingLbl.Text = "Top:";
            this.TopPaddingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RightPaddingLbl
            // 
            this.RightPaddingLbl.Location = new System.Drawing.Point(6, 49);
            this.RightPaddingLbl.Name = "RightPaddingLbl";
            this.RightPaddingLbl.Size = new System.Drawing.Size(40, 22);
            this.RightPaddingLbl.TabIndex = 4;
            this.RightPaddingLbl.Text = "Right:";
            this.RightPaddingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LeftPaddingLbl
            // 
            this.LeftPaddingLbl.Location = new System.Drawing.Point(6, 21);
            this.LeftPaddingLbl.Name = "LeftPaddingLbl";
            this.LeftPaddingLbl.Size = new System.Drawing.Size(40, 22);
            this.LeftPaddingLbl.TabIndex = 1;
            this.LeftPaddingLbl.Text = "Left:";
            this.LeftPaddingLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BottomPaddingUpDown
            // 
            this.BottomPaddingUpDown.Location = new System.Drawing.Point(179, 49);
            this.BottomPaddingUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.BottomPaddingUpDown.Name = "BottomPaddingUpDown";
            this.BottomPaddingUpDown.Size = new System.Drawing.Size(70, 22);
            this.BottomPaddingUpDown.TabIndex = 3;
            this.BottomPaddingUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BottomPaddingUpDown.ValueChanged += new System.EventHandler(this.BottomPaddingUpDown_ValueChanged);
            // 
            // RightPaddingUpDown
            // 
            this.RightPaddingUpDown.Location = new System.Drawing.Point(52, 49);
            this.RightPaddingUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.RightPaddingUpDown.Name = "RightPaddingUpDown";
            this.RightPaddingUpDown.Size = new System.Drawing.Size(70, 22);
            this.RightPaddingUpDown.TabIndex = 2;
            this.RightPaddingUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RightPaddingUpDown.ValueChanged += new System.EventHandler(this.RightPaddingUpDown_ValueChanged);
            // 
            // TopPaddingUpDown
            // 
            this.TopPaddingUpDown.Location = new System.Drawing.Point(179, 21);
            this.TopPaddingUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.TopPaddingUpDown.Name = "TopPaddingUpDown";
            this.TopPaddingUpDown.Size = new System.Drawing.Size(70, 22);
            this.TopPaddingUpDown.TabIndex = 1;
            this.TopPaddingUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TopPaddingUpDown.ValueChanged += new System.EventHandler(this.TopPaddingUpDown_ValueChanged);
            // 
            // LeftPaddingUpDown
            // 
            this.LeftPaddingUpDown.Location = new System.Drawing.Point(52, 21);
            this.LeftPaddingUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.LeftPaddingUpDown.Name = "LeftPaddingUpDown";
            this.LeftPaddingUpDown.Size = new System.Drawing.Size(70, 22);
            this.LeftPaddingUpDown.TabIndex = 0;
            this.LeftPaddingUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LeftPaddingUpDown.ValueChanged += new System.EventHandler(this.LeftPaddingUpDown_ValueChanged);
            // 
            // lTextPaddingTabBG
            // 
            this.lTextPaddingTabBG.BackColor = System.Drawing.Color.White;
            this.lTextPaddingTabBG.Location = new System.Drawing.Point(0, 0);
            this.lTextPaddingTabBG.Name = "lTextPaddingTabBG";
            this.lTextPaddingTabBG.Size = new System.Drawing.Size(376, 374);
            this.lTextPaddingTabBG.TabIndex = 1;
            // 
            // ShadowTab
            // 
            this.ShadowTab.BackColor = System.Drawing.Color.White;
            this.ShadowTab.Controls.Add(this.tableLayoutPanel1);
            this.ShadowTab.Controls.Add(this.lShadowTabBG);
            this.ShadowTab.Location = new System.Drawing.Point(4, 22);
            this.ShadowTab.Name = "ShadowTab";
            this.ShadowTab.Padding = new System.Windows.Forms.Padding(3);
            this.ShadowTab.Size = new System.Drawing.Size(376, 364);
            this.ShadowTab.TabIndex = 7;
            this.ShadowTab.Text = "陰影";
            this.ShadowTab.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.TxtShadowGroupBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ShadowGroupBox, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(370, 358);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // TxtShadowGroupBox
            // 
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowAlphaBar);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowColorBtn);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowAlphaUpDown);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowHOffsetUpDown);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowAlphaLbl);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowHOffsetBar);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowVOffsetUpDown);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowEnableBox);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowBlurUpDown);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowVOffsetBar);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowBlurLbl);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowBlurBar);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowColorLbl);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowHOffsetLbl);
            this.TxtShadowGroupBox.Controls.Add(this.TxtShadowVOffsetLbl);
            this.TxtShadowGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtShadowGroupBox.Location = new System.Drawing.Point(3, 182);
            this.TxtShadowGroupBox.Name = "TxtShadowGroupBox";
            this.TxtShadowGroupBox.Size = new System.Drawing.Size(364, 173);
            this.TxtShadowGroupBox.TabIndex = 1;
            this.TxtShadowGroupBox.TabStop = false;
            this.TxtShadowGroupBox.Text = "文字陰影";
            // 
            // TxtShadowAlphaBar
            // 
            this.TxtShadowAlphaBar.AutoSize = false;
            this.TxtShadowAlphaBar.BackColor = System.Drawing.Color.White;
            this.TxtShadowAlphaBar.Location = new System.Drawing.Point(191, 143);
            this.TxtShadowAlphaBar.Maximum = 100;
            this.TxtShadowAlphaBar.Name = "TxtShadowAlphaBar";
            this.TxtShadowAlphaBar.Size = new System.Drawing.Size(60, 22);
            this.TxtShadowAlphaBar.TabIndex = 16;
            this.TxtShadowAlphaBar.Tag = "ShadowBlur";
            this.TxtShadowAlphaBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TxtShadowAlphaBar.Value = 60;
            this.TxtShadowAlphaBar.Scroll += new System.EventHandler(this.ShadowAlphaBar_Scroll);
            // 
            // TxtShadowColorBtn
            // 
            this.TxtShadowColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("TxtShadowColorBtn.Image")));
            this.TxtShadowColorBtn.Location = new System.Drawing.Point(200, 9);
            this.TxtShadowColorBtn.Name = "TxtShadowColorBtn";
            this.TxtShadowColorBtn.Size = new System.Drawing.Size(39, 24);
            this.TxtShadowColorBtn.TabIndex = 11;
            this.TxtShadowColorBtn.Tag = "TxtShadowColor";
            this.TxtShadowColorBtn.UseVisualStyleBackColor = true;
            this.TxtShadowColorBtn.Click += new System.EventHandler(this.ShadowColorBtn_Click);
            // 
            // TxtShadowAlphaLbl
            // 
            this.TxtShadowAlphaLbl.Location = new System.Drawing.Point(101, 147);
            this.TxtShadowAlphaLbl.Name = "TxtShadowAlphaLbl";
            this.TxtShadowAlphaLbl.Size = new System.Drawing.Size(83, 15);
            this.TxtShadowAlphaLbl.TabIndex = 15;
            this.TxtShadowAlphaLbl.Text = "透明度:";
            this.TxtShadowAlphaLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TxtShadowHOffsetBar
            // 
            this.TxtShadowHOffsetBar.AutoSize = false;
            this.TxtShadowHOffsetBar.BackColor = System.Drawing.Color.White;
            this.TxtShadowHOffsetBar.Location = new System.Drawing.Point(191, 44);
            this.TxtShadowHOffsetBar.Maximum = 200;
            this.TxtShadowHOffsetBar.Minimum = -200;
            this.TxtShadowHOffsetBar.Name = "TxtShadowHOffsetBar";
            this.TxtShadowHOffsetBar.Size = new System.Drawing.Size(62, 22);
            this.TxtShadowHOffsetBar.TabIndex = 0;
            this.TxtShadowHOffsetBar.Tag = "TxtShadowHOffset";
            this.TxtShadowHOffsetBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TxtShadowHOffsetBar.Scroll += new System.EventHandler(this.ShadowHOffsetBar_Scroll);
            // 
            // TxtShadowEnableBox
            // 
            this.TxtShadowEnableBox.AutoSize = true;
            this.TxtShadowEnableBox.Location = new System.Drawing.Point(20, 17);
            this.TxtShadowEnableBox.Name = "TxtShadowEnableBox";
            this.TxtShadowEnableBox.Size = new System.Drawing.Size(72, 16);
            this.TxtShadowEnableBox.TabIndex = 1;
            this.TxtShadowEnableBox.Text = "啓用陰影";
            this.TxtShadowEnableBox.UseVisualStyleBackColor = true;
            this.TxtShadowEnableBox.CheckedChanged += new System.EventHandler(this.ShadowEnableBox_CheckedChanged);
            // 
            // TxtShadowVOffsetBar
            // 
            this.TxtShadowVOffsetBar.AutoSize = false;
            this.TxtShadowVOffsetBar.BackColor = System.Drawing.Color.White;
            this.TxtShadowVOffsetBar.Location = new System.Drawing.Point(191, 77);
            this.TxtShadowVOffsetBar.Maximum = 200;
            this.TxtShadowVOffsetBar.Minimum = -200;
            this.TxtShadowVOffsetBar.Name = "TxtShadowVOffsetBar";
            this.TxtShadowVOffsetBar.Size = new System.Drawing.Size(60, 22);
            this.TxtShadowVOffsetBar.TabIndex = 6;
            this.TxtShadowVOffsetBar.Tag = "TxtShadowVOffset";
            this.TxtShadowVOffsetBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TxtShadowVOffsetBar.Scroll += new System.EventHandler(this.ShadowVOffsetBar_Scroll);
            // 
            // TxtShadowBlurLbl
            // 
            this.TxtShadowBlurLbl.Location = new System.Drawing.Point(101, 114);
            this.TxtShadowBlurLbl.Name = "TxtShadowBlurLbl";
            this.TxtShadowBlurLbl.Size = new System.Drawing.Size(81, 15);
            this.TxtShadowBlurLbl.TabIndex = 5;
            this.TxtShadowBlurLbl.Text = "模糊半徑:";
            this.TxtShadowBlurLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TxtShadowBlurBar
            // 
            this.TxtShadowBlurBar.AutoSize = false;
            this.TxtShadowBlurBar.BackColor = System.Drawing.Color.White;
            this.TxtShadowBlurBar.Location = new System.Drawing.Point(191, 110);
            this.TxtShadowBlurBar.Name = "TxtShadowBlurBar";
            this.TxtShadowBlurBar.Size = new System.Drawing.Size(60, 22);
            this.TxtShadowBlurBar.TabIndex = 7;
            this.TxtShadowBlurBar.Tag = "TxtShadowBlur";
            this.TxtShadowBlurBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TxtShadowBlurBar.Scroll += new System.EventHandler(this.ShadowBlurBar_Scroll);
            // 
            // TxtShadowColorLbl
            // 
            this.TxtShadowColorLbl.Location = new System.Drawing.Point(101, 15);
            this.TxtShadowColorLbl.Name = "TxtShadowColorLbl";
            this.TxtShadowColorLbl.Size = new System.Drawing.Size(81, 15);
            this.TxtShadowColorLbl.TabIndex = 2;
            this.TxtShadowColorLbl.Text = "顏色:";
            this.TxtShadowColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TxtShadowHOffsetLbl
            // 
            this.TxtShadowHOffsetLbl.Location = new System.Drawing.Point(97, 48);
            this.TxtShadowHOffsetLbl.Name = "TxtShadowHOffsetLbl";
            this.TxtShadowHOffsetLbl.Size = new System.Drawing.Size(87, 15);
            this.TxtShadowHOffsetLbl.TabIndex = 3;
            this.TxtShadowHOffsetLbl.Text = "水平位移:";
            this.TxtShadowHOffsetLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TxtShadowVOffsetLbl
            // 
            this.TxtShadowVOffsetLbl.Location = new System.Drawing.Point(97, 81);
            this.TxtShadowVOffsetLbl.Name = "TxtShadowVOffsetLbl";
            this.TxtShadowVOffsetLbl.Size = new System.Drawing.Size(87, 15);
            this.TxtShadowVOffsetLbl.TabIndex = 4;
            this.TxtShadowVOffsetLbl.Text = "垂直位移:";
            this.TxtShadowVOffsetLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowGroupBox
            // 
            this.ShadowGroupBox.Controls.Add(this.ShadowAlphaBar);
            this.ShadowGroupBox.Controls.Add(this.ShadowAlphaUpDown);
            this.ShadowGroupBox.Controls.Add(this.ShadowAlphaLbl);
            this.ShadowGroupBox.Controls.Add(this.ShadowColorBtn);
            this.ShadowGroupBox.Controls.Add(this.ShadowEnableBox);
            this.ShadowGroupBox.Controls.Add(this.ShadowHOffsetUpDown);
            this.ShadowGroupBox.Controls.Add(this.ShadowVOffsetLbl);
            this.ShadowGroupBox.Controls.Add(this.ShadowHOffsetBar);
            this.ShadowGroupBox.Controls.Add(this.ShadowHOffsetLbl);
            this.ShadowGroupBox.Controls.Add(this.ShadowVOffsetUpDown);
            this.ShadowGroupBox.Controls.Add(this.ShadowColorLbl);
            this.ShadowGroupBox.Controls.Add(this.ShadowBlurBar);
            this.ShadowGroupBox.Controls.Add(this.ShadowBlurUpDown);
            this.ShadowGroupBox.Controls.Add(this.ShadowBlurLbl);
            this.ShadowGroupBox.Controls.Add(this.ShadowVOffsetBar);
            this.ShadowGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShadowGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ShadowGroupBox.Name = "ShadowGroupBox";
            this.ShadowGroupBox.Size = new System.Drawing.Size(364, 173);
            this.ShadowGroupBox.TabIndex = 0;
            this.ShadowGroupBox.TabStop = false;
            this.ShadowGroupBox.Text = "物件陰影";
            // 
            // ShadowAlphaBar
            // 
            this.ShadowAlphaBar.AutoSize = false;
            this.ShadowAlphaBar.BackColor = System.Drawing.Color.White;
            this.ShadowAlphaBar.Location = new System.Drawing.Point(191, 141);
            this.ShadowAlphaBar.Maximum = 100;
            this.ShadowAlphaBar.Name = "ShadowAlphaBar";
            this.ShadowAlphaBar.Size = new System.Drawing.Size(60, 22);
            this.ShadowAlphaBar.TabIndex = 13;
            this.ShadowAlphaBar.Tag = "ShadowBlur";
            this.ShadowAlphaBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ShadowAlphaBar.Value = 60;
            this.ShadowAlphaBar.Scroll += new System.EventHandler(this.ShadowAlphaBar_Scroll);
            // 
            // ShadowAlphaLbl
            // 
            this.ShadowAlphaLbl.Location = new System.Drawing.Point(101, 145);
            this.ShadowAlphaLbl.Name = "ShadowAlphaLbl";
            this.ShadowAlphaLbl.Size = new System.Drawing.Size(83, 15);
            this.ShadowAlphaLbl.TabIndex = 12;
            this.ShadowAlphaLbl.Text = "透明度:";
            this.ShadowAlphaLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowColorBtn
            // 
            this.ShadowColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("ShadowColorBtn.Image")));
            this.ShadowColorBtn.Location = new System.Drawing.Point(200, 11);
            this.ShadowColorBtn.Name = "ShadowColorBtn";
            this.ShadowColorBtn.Size = new System.Drawing.Size(39, 24);
            this.ShadowColorBtn.TabIndex = 11;
            this.ShadowColorBtn.Tag = "ShadowColor";
            this.ShadowColorBtn.UseVisualStyleBackColor = true;
            this.ShadowColorBtn.Click += new System.EventHandler(this.ShadowColorBtn_Click);
            // 
            // ShadowEnableBox
            // 
            this.ShadowEnableBox.AutoSize = true;
            this.ShadowEnableBox.Location = new System.Drawing.Point(20, 17);
            this.ShadowEnableBox.Name = "ShadowEnableBox";
            this.ShadowEnableBox.Size = new System.Drawing.Size(72, 16);
            this.ShadowEnableBox.TabIndex = 1;
            this.ShadowEnableBox.Text = "啓用陰影";
            this.ShadowEnableBox.UseVisualStyleBackColor = true;
            this.ShadowEnableBox.CheckedChanged += new System.EventHandler(this.ShadowEnableBox_CheckedChanged);
            // 
            // ShadowVOffsetLbl
            // 
            this.ShadowVOffsetLbl.Location = new System.Drawing.Point(95, 81);
            this.ShadowVOffsetLbl.Name = "ShadowVOffsetLbl";
            this.ShadowVOffsetLbl.Size = new System.Drawing.Size(89, 15);
            this.ShadowVOffsetLbl.TabIndex = 4;
            this.ShadowVOffsetLbl.Text = "垂直位移:";
            this.ShadowVOffsetLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowHOffsetBar
            // 
            this.ShadowHOffsetBar.AutoSize = false;
            this.ShadowHOffsetBar.BackColor = System.Drawing.Color.White;
            this.ShadowHOffsetBar.Location = new System.Drawing.Point(191, 45);
            this.ShadowHOffsetBar.Maximum = 200;
            this.ShadowHOffsetBar.Minimum = -200;
            this.ShadowHOffsetBar.Name = "ShadowHOffsetBar";
            this.ShadowHOffsetBar.Size = new System.Drawing.Size(62, 22);
            this.ShadowHOffsetBar.TabIndex = 0;
            this.ShadowHOffsetBar.Tag = "ShadowHOffset";
            this.ShadowHOffsetBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ShadowHOffsetBar.Scroll += new System.EventHandler(this.ShadowHOffsetBar_Scroll);
            // 
            // ShadowHOffsetLbl
            // 
            this.ShadowHOffsetLbl.Location = new System.Drawing.Point(95, 49);
            this.ShadowHOffsetLbl.Name = "ShadowHOffsetLbl";
            this.ShadowHOffsetLbl.Size = new System.Drawing.Size(89, 15);
            this.ShadowHOffsetLbl.TabIndex = 3;
            this.ShadowHOffsetLbl.Text = "水平位移:";
            this.ShadowHOffsetLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowColorLbl
            // 
            this.ShadowColorLbl.Location = new System.Drawing.Point(99, 17);
            this.ShadowColorLbl.Name = "ShadowColorLbl";
            this.ShadowColorLbl.Size = new System.Drawing.Size(83, 15);
            this.ShadowColorLbl.TabIndex = 2;
            this.ShadowColorLbl.Text = "顏色:";
            this.ShadowColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowBlurBar
            // 
            this.ShadowBlurBar.AutoSize = false;
            this.ShadowBlurBar.BackColor = System.Drawing.Color.White;
            this.ShadowBlurBar.Location = new System.Drawing.Point(191, 109);
            this.ShadowBlurBar.Name = "ShadowBlurBar";
            this.ShadowBlurBar.Size = new System.Drawing.Size(60, 22);
            this.ShadowBlurBar.TabIndex = 7;
            this.ShadowBlurBar.Tag = "ShadowBlur";
            this.ShadowBlurBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ShadowBlurBar.Scroll += new System.EventHandler(this.ShadowBlurBar_Scroll);
            // 
            // ShadowBlurLbl
            // 
            this.ShadowBlurLbl.Location = new System.Drawing.Point(101, 113);
            this.ShadowBlurLbl.Name = "ShadowBlurLbl";
            this.ShadowBlurLbl.Size = new System.Drawing.Size(83, 15);
            this.ShadowBlurLbl.TabIndex = 5;
            this.ShadowBlurLbl.Text = "模糊半徑:";
            this.ShadowBlurLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ShadowVOffsetBar
            // 
            this.ShadowVOffsetBar.AutoSize = false;
            this.ShadowVOffsetBar.BackColor = System.Drawing.Color.White;
            this.ShadowVOffsetBar.Location = new System.Drawing.Point(191, 77);
            this.ShadowVOffsetBar.Maximum = 200;
            this.ShadowVOffsetBar.Minimum = -200;
            this.ShadowVOffsetBar.Name = "ShadowVOffsetBar";
            this.ShadowVOffsetBar.Size = new System.Drawing.Size(60, 22);
            this.ShadowVOffsetBar.TabIndex = 6;
            this.ShadowVOffsetBar.Tag = "ShadowVOffset";
            this.ShadowVOffsetBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ShadowVOffsetBar.Scroll += new System.EventHandler(this.ShadowVOffsetBar_Scroll);
            // 
            // lShadowTabBG
            // 
            this.lShadowTabBG.BackColor = System.Drawing.Color.White;
            this.lShadowTabBG.Location = new System.Drawing.Point(0, 0);
            this.lShadowTabBG.Name = "lShadowTabBG";
            this.lShadowTabBG.Size = new System.Drawing.Size(376, 374);
            this.lShadowTabBG.TabIndex = 1;
            // 
            // TextOutlineTab
            // 
            this.TextOutlineTab.BackColor = System.Drawing.Color.White;
            this.TextOutlineTab.Controls.Add(this.TextOutlineStyleGrpBox);
            this.TextOutlineTab.Controls.Add(this.TextOutlineColorGrpBox);
            this.TextOutlineTab.Controls.Add(this.SolidTextOutlineRadBtn);
            this.TextOutlineTab.Controls.Add(this.NoTextOutlineRadBtn);
            this.TextOutlineTab.Controls.Add(this.TextOutlineLbl);
            this.TextOutlineTab.Controls.Add(this.lTextOutlineTabBG);
            this.TextOutlineTab.Location = new System.Drawing.Point(4, 22);
            this.TextOutlineTab.Name = "TextOutlineTab";
            this.TextOutlineTab.Padding = new System.Windows.Forms.Padding(3);
            this.TextOutlineTab.Size = new System.Drawing.Size(376, 364);
            this.TextOutlineTab.TabIndex = 8;
            this.TextOutlineTab.Text = "TextOutline";
            this.TextOutlineTab.UseVisualStyleBackColor = true;
            // 
            // TextOutlineStyleGrpBox
            // 
            this.TextOutlineStyleGrpBox.Controls.Add(this.TextOutlineDashTypeCmb);
            this.TextOutlineStyleGrpBox.Controls.Add(this.TextOutlineDashTypeLbl);
            this.TextOutlineStyleGrpBox.Controls.Add(this.TextOutlineWidthUpDown);
            this.TextOutlineStyleGrpBox.Controls.Add(this.TextOutlineWidthLbl);
            this.TextOutlineStyleGrpBox.Location = new System.Drawing.Point(19, 177);
            this.TextOutlineStyleGrpBox.Name = "TextOutlineStyleGrpBox";
            this.TextOutlineStyleGrpBox.Size = new System.Drawing.Size(271, 92);
            this.TextOutlineStyleGrpBox.TabIndex = 15;
            this.TextOutlineStyleGrpBox.TabStop = false;
            this.TextOutlineStyleGrpBox.Text = "線條樣式";
            // 
            // TextOutlineDashTypeCmb
            // 
            this.TextOutlineDashTypeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TextOutlineDashTypeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TextOutlineDashTypeCmb.FormattingEnabled = true;
            this.TextOutlineDashTypeCmb.Location = new System.Drawing.Point(90, 55);
            this.TextOutlineDashTypeCmb.Name = "TextOutlineDashTypeCmb";
            this.TextOutlineDashTypeCmb.Size = new System.Drawing.Size(121, 23);
            this.TextOutlineDashTypeCmb.TabIndex = 13;
            this.TextOutlineDashTypeCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DashTypeCmb_DrawItem);
            this.TextOutlineDashTypeCmb.SelectedIndexChanged += new System.EventHandler(this.TextOutlineDashTypeCmb_SelectedIndexChanged);
            // 
            // TextOutlineDashTypeLbl
            // 
            this.TextOutlineDashTypeLbl.AutoSize = true;
            this.TextOutlineDashTypeLbl.Location = new System.Drawing.Point(19, 58);
            this.TextOutlineDashTypeLbl.Name = "TextOutlineDashTypeLbl";
            this.TextOutlineDashTypeLbl.Size = new System.Drawing.Size(65, 12);
            this.TextOutlineDashTypeLbl.TabIndex = 12;
            this.TextOutlineDashTypeLbl.Text = "虛線類型：";
            // 
            // TextOutlineWidthUpDown
            // 
            this.TextOutlineWidthUpDown.Location = new System.Drawing.Point(69, 21);
            this.TextOutlineWidthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TextOutlineWidthUpDown.Name = "TextOutlineWidthUpDown";
            this.TextOutlineWidthUpDown.Size = new System.Drawing.Size(69, 22);
            this.TextOutlineWidthUpDown.TabIndex = 11;
            this.TextOutlineWidthUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.TextOutlineWidthUpDown.ValueChanged += new System.EventHandler(this.TextOutlineWidthUpDown_ValueChanged);
            // 
            // TextOutlineWidthLbl
            // 
            this.TextOutlineWidthLbl.AutoSize = true;
            this.TextOutlineWidthLbl.Location = new System.Drawing.Point(19, 27);
            this.TextOutlineWidthLbl.Name = "TextOutlineWidthLbl";
            this.TextOutlineWidthLbl.Size = new System.Drawing.Size(41, 12);
            this.TextOutlineWidthLbl.TabIndex = 10;
            this.TextOutlineWidthLbl.Text = "寬度：";
            // 
            // TextOutlineColorGrpBox
            // 
            this.TextOutlineColorGrpBox.Controls.Add(this.TextOutlineTransUpDown);
            this.TextOutlineColorGrpBox.Controls.Add(this.TextOutlineTransSld);
            this.TextOutlineColorGrpBox.Controls.Add(this.TextOutlineColorBtn);
            this.TextOutlineColorGrpBox.Controls.Add(this.TextOutlineTransLbl);
            this.TextOutlineColorGrpBox.Controls.Add(this.TextOutlineColorLbl);
            this.TextOutlineColorGrpBox.Location = new System.Drawing.Point(19, 77);
            this.TextOutlineColorGrpBox.Name = "TextOutlineColorGrpBox";
            this.TextOutlineColorGrpBox.Size = new System.Drawing.Size(271, 94);
            this.TextOutlineColorGrpBox.TabIndex = 14;
            this.TextOutlineColorGrpBox.TabStop = false;
            this.TextOutlineColorGrpBox.Text = "線條顏色";
            // 
            // TextOutlineTransUpDown
            // 
            this.TextOutlineTransUpDown.Location = new System.Drawing.Point(201, 47);
            this.TextOutlineTransUpDown.Name = "TextOutlineTransUpDown";
            this.TextOutlineTransUpDown.Size = new System.Drawing.Size(52, 22);
            this.TextOutlineTransUpDown.TabIndex = 7;
            this.TextOutlineTransUpDown.Unit = "%";
            this.TextOutlineTransUpDown.ValueChanged += new System.EventHandler(this.TextOutlineTransUpDown_ValueChanged);
            // 
            // TextOutlineTransSld
            // 
            this.TextOutlineTransSld.BackColor = System.Drawing.Color.White;
            this.TextOutlineTransSld.Location = new System.Drawing.Point(83, 47);
            this.TextOutlineTransSld.Maximum = 100;
            this.TextOutlineTransSld.Name = "TextOutlineTransSld";
            this.TextOutlineTransSld.Size = new System.Drawing.Size(107, 45);
            this.TextOutlineTransSld.TabIndex = 3;
            this.TextOutlineTransSld.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TextOutlineTransSld.Scroll += new System.EventHandler(this.TextOutlineTransSld_Scroll);
            // 
            // TextOutlineColorBtn
            // 
            this.TextOutlineColorBtn.Image = ((System.Drawing.Image)(resources.GetObject("TextOutlineColorBtn.Image")));
            this.TextOutlineColorBtn.Location = new System.Drawing.Point(83, 17);
            this.TextOutlineColorBtn.Name = "TextOutlineColorBtn";
            this.TextOutlineColorBtn.Size = new System.Drawing.Size(39, 24);
            this.TextOutlineColorBtn.TabIndex = 2;
            this.TextOutlineColorBtn.UseVisualStyleBackColor = true;
            this.TextOutlineColorBtn.Click += new System.EventHandler(this.TextOutlineColorBtn_Click);
            // 
            // TextOutlineTransLbl
            // 
            this.TextOutlineTransLbl.Location = new System.Drawing.Point(6, 51);
            this.TextOutlineTransLbl.Name = "TextOutlineTransLbl";
            this.TextOutlineTransLbl.Size = new System.Drawing.Size(71, 12);
            this.TextOutlineTransLbl.TabIndex = 1;
            this.TextOutlineTransLbl.Text = "透明：";
            this.TextOutlineTransLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TextOutlineColorLbl
            // 
            this.TextOutlineColorLbl.Location = new System.Drawing.Point(6, 23);
            this.TextOutlineColorLbl.Name = "TextOutlineColorLbl";
            this.TextOutlineColorLbl.Size = new System.Drawing.Size(71, 12);
            this.TextOutlineColorLbl.TabIndex = 0;
            this.TextOutlineColorLbl.Text = "色彩：";
            this.TextOutlineColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SolidTextOutlineRadBtn
            // 
            this.SolidTextOutlineRadBtn.AutoSize = true;
            this.SolidTextOutlineRadBtn.Location = new System.Drawing.Point(15, 55);
            this.SolidTextOutlineRadBtn.Name = "SolidTextOutlineRadBtn";
            this.SolidTextOutlineRadBtn.Size = new System.Drawing.Size(71, 16);
            this.SolidTextOutlineRadBtn.TabIndex = 13;
            this.SolidTextOutlineRadBtn.Text = "實心線條";
            this.SolidTextOutlineRadBtn.UseVisualStyleBackColor = true;
            this.SolidTextOutlineRadBtn.Click += new System.EventHandler(this.SolidTextOutlineRadBtn_Click);
            // 
            // NoTextOutlineRadBtn
            // 
            this.NoTextOutlineRadBtn.AutoSize = true;
            this.NoTextOutlineRadBtn.Checked = true;
            this.NoTextOutlineRadBtn.Location = new System.Drawing.Point(15, 33);
            this.NoTextOutlineRadBtn.Name = "NoTextOutlineRadBtn";
            this.NoTextOutlineRadBtn.Size = new System.Drawing.Size(59, 16);
            this.NoTextOutlineRadBtn.TabIndex = 12;
            this.NoTextOutlineRadBtn.TabStop = true;
            this.NoTextOutlineRadBtn.Text = "無線條";
            this.NoTextOutlineRadBtn.UseVisualStyleBackColor = true;
            this.NoTextOutlineRadBtn.Click += new System.EventHandler(this.NoTextOutlineRadBtn_Click);
            // 
            // TextOutlineLbl
            // 
            this.TextOutlineLbl.AutoSize = true;
            this.TextOutlineLbl.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.TextOutlineLbl.Location = new System.Drawing.Point(12, 9);
            this.TextOutlineLbl.Name = "TextOutlineLbl";
            this.TextOutlineLbl.Size = new System.Drawing.Size(72, 16);
            this.TextOutlineLbl.TabIndex = 11;
            this.TextOutlineLbl.Text = "文字外框";
            // 
            // lTextOutlineTabBG
            // 
            this.lTextOutlineTabBG.BackColor = System.Drawing.Color.White;
            this.lTextOutlineTabBG.Location = new System.Drawing.Point(0, 0);
            this.lTextOutlineTabBG.Name = "lTextOutlineTabBG";
            this.lTextOutlineTabBG.Size = new System.Drawing.Size(376, 374);
            this.lTextOutlineTabBG.TabIndex = 6;
            // 
            // FillTransUpDown
            // 
            this.FillTransUpDown.Location = new System.Drawing.Point(197, 49);
            this.FillTransUpDown.Name = "FillTransUpDown";
            this.FillTransUpDown.Size = new System.Drawing.Size(52, 22);
            this.FillTransUpDown.TabIndex = 5;
            this.FillTransUpDown.Unit = "%";
            this.FillTransUpDown.ValueChanged += new System.EventHandler(this.FillTransUpDown_ValueChanged);
            // 
            // TxtShadowAlphaUpDown
            // 
            this.TxtShadowAlphaUpDown.Location = new System.Drawing.Point(263, 145);
            this.TxtShadowAlphaUpDown.Name = "TxtShadowAlphaUpDown";
            this.TxtShadowAlphaUpDown.Size = new System.Drawing.Size(94, 22);
            this.TxtShadowAlphaUpDown.TabIndex = 17;
            this.TxtShadowAlphaUpDown.Tag = "ShadowBlur";
            this.TxtShadowAlphaUpDown.Unit = "%";
            this.TxtShadowAlphaUpDown.ValueChanged += new System.EventHandler(this.ShadowAlphaUpDown_ValueChanged);
            // 
            // TxtShadowHOffsetUpDown
            // 
            this.TxtShadowHOffsetUpDown.Location = new System.Drawing.Point(263, 43);
            this.TxtShadowHOffsetUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.TxtShadowHOffsetUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.TxtShadowHOffsetUpDown.Name = "TxtShadowHOffsetUpDown";
            this.TxtShadowHOffsetUpDown.Size = new System.Drawing.Size(94, 22);
            this.TxtShadowHOffsetUpDown.TabIndex = 8;
            this.TxtShadowHOffsetUpDown.Tag = "TxtShadowHOffset";
            this.TxtShadowHOffsetUpDown.Unit = "px";
            this.TxtShadowHOffsetUpDown.ValueChanged += new System.EventHandler(this.ShadowHOffsetUpDown_ValueChanged);
            // 
            // TxtShadowVOffsetUpDown
            // 
            this.TxtShadowVOffsetUpDown.Location = new System.Drawing.Point(263, 77);
            this.TxtShadowVOffsetUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.TxtShadowVOffsetUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.TxtShadowVOffsetUpDown.Name = "TxtShadowVOffsetUpDown";
            this.TxtShadowVOffsetUpDown.Size = new System.Drawing.Size(94, 22);
            this.TxtShadowVOffsetUpDown.TabIndex = 9;
            this.TxtShadowVOffsetUpDown.Tag = "TxtShadowVOffset";
            this.TxtShadowVOffsetUpDown.Unit = "px";
            this.TxtShadowVOffsetUpDown.ValueChanged += new System.EventHandler(this.ShadowVOffsetUpDown_ValueChanged);
            // 
            // TxtShadowBlurUpDown
            // 
            this.TxtShadowBlurUpDown.Location = new System.Drawing.Point(263, 111);
            this.TxtShadowBlurUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.TxtShadowBlurUpDown.Name = "TxtShadowBlurUpDown";
            this.TxtShadowBlurUpDown.Size = new System.Drawing.Size(94, 22);
            this.TxtShadowBlurUpDown.TabIndex = 10;
            this.TxtShadowBlurUpDown.Tag = "TxtShadowBlur";
            this.TxtShadowBlurUpDown.Unit = "px";
            this.TxtShadowBlurUpDown.ValueChanged += new System.EventHandler(this.ShadowBlurUpDown_ValueChanged);
            // 
            // ShadowAlphaUpDown
            // 
            this.ShadowAlphaUpDown.Location = new System.Drawing.Point(263, 144);
            this.ShadowAlphaUpDown.Name = "ShadowAlphaUpDown";
            this.ShadowAlphaUpDown.Size = new System.Drawing.Size(94, 22);
            this.ShadowAlphaUpDown.TabIndex = 14;
            this.ShadowAlphaUpDown.Tag = "ShadowBlur";
            this.ShadowAlphaUpDown.Unit = "%";
            this.ShadowAlphaUpDown.ValueChanged += new System.EventHandler(this.ShadowAlphaUpDown_ValueChanged);
            // 
            // ShadowHOffsetUpDown
            // 
            this.ShadowHOffsetUpDown.Location = new System.Drawing.Point(263, 39);
            this.ShadowHOffsetUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.ShadowHOffsetUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.ShadowHOffsetUpDown.Name = "ShadowHOffsetUpDown";
            this.ShadowHOffsetUpDown.Size = new System.Drawing.Size(94, 22);
            this.ShadowHOffsetUpDown.TabIndex = 8;
            this.ShadowHOffsetUpDown.Tag = "ShadowHOffset";
            this.ShadowHOffsetUpDown.Unit = "px";
            this.ShadowHOffsetUpDown.ValueChanged += new System.EventHandler(this.ShadowHOffsetUpDown_ValueChanged);
            // 
            // ShadowVOffsetUpDown
            // 
            this.ShadowVOffsetUpDown.Location = new System.Drawing.Point(263, 74);
            this.ShadowVOffsetUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.ShadowVOffsetUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
            this.ShadowVOffsetUpDown.Name = "ShadowVOffsetUpDown";
            this.ShadowVOffsetUpDown.Size = new System.Drawing.Size(94, 22);
            this.ShadowVOffsetUpDown.TabIndex = 9;
            this.ShadowVOffsetUpDown.Tag = "ShadowVOffset";
            this.ShadowVOffsetUpDown.Unit = "px";
            this.ShadowVOffsetUpDown.ValueChanged += new System.EventHandler(this.ShadowVOffsetUpDown_ValueChanged);
            // 
            // ShadowBlurUpDown
            // 
            this.ShadowBlurUpDown.Location = new System.Drawing.Point(263, 109);
            this.ShadowBlurUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ShadowBlurUpDown.Name = "ShadowBlurUpDown";
            this.ShadowBlurUpDown.Size = new System.Drawing.Size(94, 22);
            this.ShadowBlurUpDown.TabIndex = 10;
            this.ShadowBlurUpDown.Tag = "ShadowBlur";
            this.ShadowBlurUpDown.Unit = "px";
            this.ShadowBlurUpDown.ValueChanged += new System.EventHandler(this.ShadowBlurUpDown_ValueChanged);
            // 
            // FillGradientTransUpDown
            // 
            this.FillGradientTransUpDown.Location = new System.Drawing.Point(197, 131);
            this.FillGradientTransUpDown.Name = "FillGradientTransUpDown";
            this.FillGradientTransUpDown.Size = new System.Drawing.Size(52, 22);
            this.FillGradientTransUpDown.TabIndex = 6;
            this.FillGradientTransUpDown.Unit = "%";
            this.FillGradientTransUpDown.ValueChanged += new System.EventHandler(this.FillGradientTransUpDown_ValueChanged);
            // 
            // FrmNoteProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ExitBtn;
            this.ClientSize = new System.Drawing.Size(384, 428);
            this.Controls.Add(this.ExitBtn);
            this.Controls.Add(this.ObjPropertyTabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNoteProperty";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "物件格式";
            this.Load += new System.EventHandler(this.FrmNoteProperty_Load);
            this.BorderTab.ResumeLayout(false);
            this.BorderTab.PerformLayout();
            this.ArrowStyleGrpBox.ResumeLayout(false);
            this.BorderStyleGrpBox.ResumeLayout(false);
            this.BorderStyleGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderWidthUpDown)).EndInit();
            this.BorderColorGrpBox.ResumeLayout(false);
            this.BorderColorGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BorderTransUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BorderTransSld)).EndInit();
            this.FillTab.ResumeLayout(false);
            this.FillTab.PerformLayout();
            this.FillGradientGrpBox.ResumeLayout(false);
            this.FillGradientGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FillGradientTransUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillGradientTransSld)).EndInit();
            this.FillColorGrpBox.ResumeLayout(false);
            this.FillColorGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FillTransUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillTransSld)).EndInit();
            this.ObjPropertyTabCtrl.ResumeLayout(false);
            this.ImageTab.ResumeLayout(false);
            this.ImageTab.PerformLayout();
            this.ImageSizeGrpBox.ResumeLayout(false);
            this.ImageSizeGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidthPixelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeightPixelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageTransSld)).EndInit();
            this.ImageRatioGrpBox.ResumeLayout(false);
            this.ImageRatioGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageHeightRatioUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageWidthRatioUpDown)).EndInit();
            this.MosaicTab.ResumeLayout(false);
            this.MosaicTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MosaicBlockWidthSld)).EndInit();
            this.VideoRatioTab.ResumeLayout(false);
            this.VideoSizeGrpBox.ResumeLayout(false);
            this.VideoSizeGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VideoHeightUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoWidthUpDown)).EndInit();
            this.RatioGrpBox.ResumeLayout(false);
            this.RatioGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightRatioUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthRatioUpDown)).EndInit();
            this.TestingTab.ResumeLayout(false);
            this.TestingTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rotateUpDown)).EndInit();
            this.TextPaddingTab.ResumeLayout(false);
            this.PaddingGrpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BottomPaddingUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightPaddingUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPaddingUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftPaddingUpDown)).EndInit();
            this.ShadowTab.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.TxtShadowGroupBox.ResumeLayout(false);
            this.TxtShadowGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowAlphaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowAlphaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowHOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowHOffsetBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowVOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowBlurUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowVOffsetBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtShadowBlurBar)).EndInit();
            this.ShadowGroupBox.ResumeLayout(false);
            this.ShadowGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAlphaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAlphaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowHOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowHOffsetBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowVOffsetUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowBlurBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowBlurUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowVOffsetBar)).EndInit();
            this.TextOutlineTab.ResumeLayout(false);
            this.TextOutlineTab.PerformLayout();
            this.TextOutlineStyleGrpBox.ResumeLayout(false);
            this.TextOutlineStyleGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineWidthUpDown)).EndInit();
            this.TextOutlineColorGrpBox.ResumeLayout(false);
            this.TextOutlineColorGrpBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineTransSld)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextOutlineTransUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MosaicBlockWidthUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion          
    }
}
