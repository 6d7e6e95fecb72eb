using BasicUtility;

namespace ThemeEditor
{
    partial class frmThemeEditor
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton ToolbarDelete;
        private System.Windows.Forms.ToolStripButton ToolbarEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ToolbarUp;
        private System.Windows.Forms.ToolStripButton ToolbarDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ToolbarImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ToolbarUndo;
        private System.Windows.Forms.ToolStripButton ToolbarRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton ToolbarSave;
        private System.Windows.Forms.ToolStripButton ToolbarExit;

        private System.Windows.Forms.ToolStripButton ToolbarNew;
        private System.Windows.Forms.ToolStripButton ToolbarSaveAs;

        private System.Windows.Forms.Panel RightPanel;
        private TimespanSelector DurationSpinEdit;
        private System.Windows.Forms.CheckBox chkNotePauseVideo;
        private ImageButton btnObjectListClose;
        private System.Windows.Forms.Panel NoteToolPanel;
        private ImageButton EllipseArcToolBtn;
        private ImageButton BezierToolBtn;
        private ImageButton HexagonToolBtn;
        private ImageButton PentagonToolBtn;
        private ImageButton DiamondToolBtn;
        private ImageButton TriangleToolBtn;
        private ImageButton CapScreenBtn;
        private ImageButton ImageToolBtn;
        private System.Windows.Forms.Label line1;
        private System.Windows.Forms.Panel panelFontColor;
        private ImageButton cmdFontColor;
        private System.Windows.Forms.Panel panelFontAlignment;
        private ImageButton cmdAlignRight;
        private ImageButton cmdAlignCenter;
        private ImageButton cmdAlignLeft;
        private System.Windows.Forms.Panel panelFontStyle;
        private ImageButton cmdFontShadow;
        private ImageButton cmdUnderline;
        private ImageButton cmdItalic;
        private ImageButton cmdBold;
        private System.Windows.Forms.Panel panelFontSize;
        private ImageButton cmdFontSizeDecrease;
        private ImageButton cmdFontSizeIncrease;
        private System.Windows.Forms.ComboBox cmbFontSize;
        private System.Windows.Forms.ComboBox cmbFontName;
        private ImageButton MosaicToolBtn;
        private ImageButton EllipseCalloutToolBtn;
        private ImageButton RoundedRectCalloutToolBtn;
        private ImageButton RectCalloutToolBtn;
        private ImageButton FreeFormToolBtn;
        private ImageButton RoundedRectToolBtn;
        private ImageButton CircleToolBtn;
        private ImageButton DownArrowToolBtn;
        private ImageButton RightArrowToolBtn;
        private ImageButton HighLighterToolBtn;
        private ImageButton PenToolBtn;
        private ImageButton ArrowToolBtn;
        private ImageButton LineToolBtn;
        private ImageButton TextBoxVToolBtn;
        private ImageButton RectToolBtn;
        private ImageButton TextToolBtn;
        private FixedColumnWidthListView ThemeBKObjListView;
        private System.Windows.Forms.ColumnHeader ThemeBKHeader;
        private TimespanSelector EndTimeSpinEdit;
        private TimespanSelector StartTimeSpinEdit;
        private System.Windows.Forms.Label EndAniLbl;
        private System.Windows.Forms.Label StartAniLbl;
        private System.Windows.Forms.Button EndAniSettingBtn;
        private System.Windows.Forms.Button StartAniSettingBtn;
        private FixedColumnWidthListView NoteObjListView;
        private System.Windows.Forms.ColumnHeader columnHeaderObject;
        private System.Windows.Forms.Panel FsFrame;
        private System.Windows.Forms.Panel fspBorder;

        private ThemeListView m_ListView;
        private ThemeEditorNoteEditWnd EditNoteWnd;

        private System.Windows.Forms.ImageList ThemeImgList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.ToolbarImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarNew = new System.Windows.Forms.ToolStripButton();
            this.ToolbarDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarEdit = new System.Windows.Forms.ToolStripButton();
            this.ToolbarUp = new System.Windows.Forms.ToolStripButton();
            this.ToolbarDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarUndo = new System.Windows.Forms.ToolStripButton();
            this.ToolbarRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarSave = new System.Windows.Forms.ToolStripButton();
            this.ToolbarSaveAs = new System.Windows.Forms.ToolStripButton();
            this.ToolbarExit = new System.Windows.Forms.ToolStripButton();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.DurationSpinEdit = new BasicUtility.TimespanSelector();
            this.chkNotePauseVideo = new System.Windows.Forms.CheckBox();
            this.btnObjectListClose = new BasicUtility.ImageButton();
            this.NoteToolPanel = new System.Windows.Forms.Panel();
            this.EllipseArcToolBtn = new BasicUtility.ImageButton();
            this.BezierToolBtn = new BasicUtility.ImageButton();
            this.HexagonToolBtn = new BasicUtility.ImageButton();
            this.PentagonToolBtn = new BasicUtility.ImageButton();
            this.DiamondToolBtn = new BasicUtility.ImageButton();
            this.TriangleToolBtn = new BasicUtility.ImageButton();
            this.CapScreenBtn = new BasicUtility.ImageButton();
            this.ImageToolBtn = new BasicUtility.ImageButton();
            this.line1 = new System.Windows.Forms.Label();
            this.panelFontColor = new System.Windows.Forms.Panel();
            this.cmdFontColor = new BasicUtility.ImageButton();
            this.panelFontAlignment = new System.Windows.Forms.Panel();
            this.cmdAlignRight = new BasicUtility.ImageButton();
            this.cmdAlignCenter = new BasicUtility.ImageButton();
            this.cmdAlignLeft = new BasicUtility.ImageButton();
            this.panelFontStyle = new System.Windows.Forms.Panel();
            this.cmdFontShadow = new BasicUtility.ImageButton();
            this.cmdUnderline = new BasicUtility.ImageButton();
            this.cmdItalic = new BasicUtility.ImageButton();
            this.cmdBold = new BasicUtility.ImageButton();
            this.panelFontSize = new System.Windows.Forms.Panel();
            this.cmdFontSizeDecrease = new BasicUtility.ImageButton();
            this.cmdFontSizeIncrease = new BasicUtility.ImageButton();
            this.cmbFontSize = new System.Windows.Forms.ComboBox();
            this.cmbFontName = new System.Windows.Forms.ComboBox();
            this.MosaicToolBtn = new BasicUtility.ImageButton();
            this.EllipseCalloutToolBtn = new BasicUtility.ImageButton();
            this.RoundedRectCalloutToolBtn = new BasicUtility.ImageButton();
            this.RectCalloutToolBtn = new BasicUtility.ImageButton();
            this.FreeFormToolBtn = new BasicUtility.ImageButton();
            this.RoundedRectToolBtn = new BasicUtility.ImageButton();
            this.CircleToolBtn = new BasicUtility.ImageButton();
            this.DownArrowToolBtn = new BasicUtility.ImageButton();
            this.RightArrowToolBtn = new BasicUtility.ImageButton();
            this.HighLighterToolBtn = new BasicUtility.ImageButton();
            this.PenToolBtn = new BasicUtility.ImageButton();
            this.ArrowToolBtn = new BasicUtility.ImageButton();
            this.LineToolBtn = new BasicUtility.ImageButton();
            this.TextBoxVToolBtn = new BasicUtility.ImageButton();
            this.RectToolBtn = new BasicUtility.ImageButton();
            this.TextToolBtn = new BasicUtility.ImageButton();
            this.ThemeBKObjListView = new BasicUtility.FixedColumnWidthListView();
            this.ThemeBKHeader = new System.Windows.Forms.ColumnHeader();
            this.EndTimeSpinEdit = new BasicUtility.TimespanSelector();
            this.StartTimeSpinEdit = new BasicUtility.TimespanSelector();
            this.EndAniLbl = new System.Windows.Forms.Label();
            this.StartAniLbl = new System.Windows.Forms.Label();
            this.EndAniSettingBtn = new System.Windows.Forms.Button();
            this.StartAniSettingBtn = new System.Windows.Forms.Button();
            this.NoteObjListView = new BasicUtility.FixedColumnWidthListView();
            this.columnHeaderObject = new System.Windows.Forms.ColumnHeader();
            this.FsFrame = new System.Windows.Forms.Panel();
            this.fspBorder = new System.Windows.Forms.Panel();
            this.m_ListView = new ThemeEditor.ThemeListView();
            this.ThemeImgList = new System.Windows.Forms.ImageList(this.components);
            this.EditNoteWnd = new ThemeEditor.ThemeEditorNoteEditWnd();
            this.ToolBar.SuspendLayout();
            this.RightPanel.SuspendLayout();
            this.NoteToolPanel.SuspendLayout();
            this.panelFontColor.SuspendLayout();
            this.panelFontAlignment.SuspendLayout();
            this.panelFontStyle.SuspendLayout();
            this.panelFontSize.SuspendLayout();
            this.FsFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolbarImport,
            this.toolStripSeparator1,
            this.ToolbarNew,
            this.ToolbarDelete,
            this.toolStripSeparator2,
            this.ToolbarEdit,
            this.ToolbarUp,
            this.ToolbarDown,
            this.toolStripSeparator3,
            this.ToolbarUndo,
            this.ToolbarRedo,
            this.toolStripSeparator4,
            this.ToolbarSave,
            this.ToolbarSaveAs,
            this.ToolbarExit});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(883, 47);
            this.ToolBar.TabIndex = 1;
            // 
            // ToolbarImport
            // 
            this.ToolbarImport.Image = global::ThemeEditor.Properties.Resources.EmptyToolBarIcon;
            this.ToolbarImport.ImageTransparentColor = System.Drawing.Color.White;
            this.ToolbarImport.Name = "ToolbarImport";
            this.ToolbarImport.Size = new System.Drawing.Size(50, 44);
            this.ToolbarImport.Text = "Import";
            this.ToolbarImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarImport.Click += new System.EventHandler(this.ToolbarImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // ToolbarNew
            // 
            this.ToolbarNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarNew.Name = "ToolbarNew";
            this.ToolbarNew.Size = new System.Drawing.Size(38, 44);
            this.ToolbarNew.Text = "New";
            this.ToolbarNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarNew.Click += new System.EventHandler(this.ToolbarNew_Click);
            // 
            // ToolbarDelete
            // 
            this.ToolbarDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarDelete.Name = "ToolbarDelete";
            this.ToolbarDelete.Size = new System.Drawing.Size(48, 44);
            this.ToolbarDelete.Text = "delete";
            this.ToolbarDelete.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolbarDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarDelete.Click += new System.EventHandler(this.ToolbarDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // ToolbarEdit
            // 
            this.ToolbarEdit.ImageTransparentColor = System.Drawing.Color.White;
            this.ToolbarEdit.Name = "ToolbarEdit";
            this.ToolbarEdit.Size = new System.Drawing.Size(34, 44);
            this.ToolbarEdit.Text = "Edit";
            this.ToolbarEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarEdit.Click += new System.EventHandler(this.ToolbarEdit_Click);
            // 
            // ToolbarUp
            // 
            this.ToolbarUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarUp.Name = "ToolbarUp";
            this.ToolbarUp.Size = new System.Drawing.Size(29, 44);
            this.ToolbarUp.Text = "Up";
            this.ToolbarUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarUp.Click += new System.EventHandler(this.ToolbarUp_Click);
            // 
            // ToolbarDown
            // 
            this.ToolbarDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarDown.Name = "ToolbarDown";
            this.ToolbarDown.Size = new System.Drawing.Size(45, 44);
            this.ToolbarDown.Text = "Down";
            this.ToolbarDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarDown.Click += new System.EventHandler(this.ToolbarDown_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // ToolbarUndo
            // 
            this.ToolbarUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarUndo.Name = "ToolbarUndo";
            this.ToolbarUndo.Size = new System.Drawing.Size(44, 44);
            this.ToolbarUndo.Text = "Undo";
            this.ToolbarUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarUndo.Click += new System.EventHandler(this.ToolbarUndo_Click);
            // 
            // ToolbarRedo
            // 
            this.ToolbarRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarRedo.Name = "ToolbarRedo";
            this.ToolbarRedo.Size = new System.Drawing.Size(43, 44);
            this.ToolbarRedo.Text = "Redo";
            this.ToolbarRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarRedo.Click += new System.EventHandler(this.ToolbarRedo_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // ToolbarSave
            // 
            this.ToolbarSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarSave.Name = "ToolbarSave";
            this.ToolbarSave.Size = new System.Drawing.Size(39, 44);
            this.ToolbarSave.Text = "Save";
            this.ToolbarSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarSave.Click += new System.EventHandler(this.ToolbarSave_Click);
            // 
            // ToolbarSaveAs
            // 
            this.ToolbarSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarSaveAs.Name = "ToolbarSaveAs";
            this.ToolbarSaveAs.Size = new System.Drawing.Size(55, 44);
            this.ToolbarSaveAs.Text = "Save As";
            this.ToolbarSaveAs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarSaveAs.Click += new System.EventHandler(this.ToolbarSaveAs_Click);
            // 
            // ToolbarExit
            // 
            this.ToolbarExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarExit.Name = "ToolbarExit";
            this.ToolbarExit.Size = new System.Drawing.Size(32, 44);
            this.ToolbarExit.Text = "Exit";
            this.ToolbarExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ToolbarExit.Click += new System.EventHandler(this.ToolbarExit_Click);
            // 
            // RightPanel
            // 
            this.RightPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RightPanel.Controls.Add(this.DurationSpinEdit);
            this.RightPanel.Controls.Add(this.chkNotePauseVideo);
            this.RightPanel.Controls.Add(this.btnObjectListClose);
            this.RightPanel.Controls.Add(this.NoteToolPanel);
            this.RightPanel.Controls.Add(this.ThemeBKObjListView);
            this.RightPanel.Controls.Add(this.EndTimeSpinEdit);
            this.RightPanel.Controls.Add(this.StartTimeSpinEdit);
            this.RightPanel.Controls.Add(this.EndAniLbl);
            this.RightPanel.Controls.Add(this.StartAniLbl);
            this.RightPanel.Controls.Add(this.EndAniSettingBtn);
            this.RightPanel.Controls.Add(this.StartAniSettingBtn);
            this.RightPanel.Controls.Add(this.NoteObjListView);
            this.RightPanel.Location = new System.Drawing.Point(652, 50);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(219, 365);
            this.RightPanel.TabIndex = 17;
            // 
            // DurationSpinEdit
            // 
            this.DurationSpinEdit.ChangeUnit = 1;
            this.DurationSpinEdit.Location = new System.Drawing.Point(40, 192);
            this.DurationSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.DurationSpinEdit.Maximum = 359999900;
            this.DurationSpinEdit.Minimum = 0;
            this.DurationSpinEdit.Name = "DurationSpinEdit";
            this.DurationSpinEdit.Size = new System.Drawing.Size(96, 22);
            this.DurationSpinEdit.TabIndex = 23;
            this.DurationSpinEdit.TimespanInMs = 0;
            // 
            // chkNotePauseVideo
            // 
            this.chkNotePauseVideo.AutoSize = true;
            this.chkNotePauseVideo.Location = new System.Drawing.Point(10, 226);
            this.chkNotePauseVideo.Name = "chkNotePauseVideo";
            this.chkNotePauseVideo.Size = new System.Drawing.Size(120, 16);
            this.chkNotePauseVideo.TabIndex = 22;
            this.chkNotePauseVideo.Text = "出現期間暫停播放";
            this.chkNotePauseVideo.UseVisualStyleBackColor = true;
            // 
            // btnObjectListClose
            // 
            this.btnObjectListClose.BmpChecked = null;
            this.btnObjectListClose.BmpDisable = null;
            this.btnObjectListClose.BmpHover = global::ThemeEditor.Properties.Resources.close8;
            this.btnObjectListClose.BmpNormal = global::ThemeEditor.Properties.Resources.close8;
            this.btnObjectListClose.BmpPress = global::ThemeEditor.Properties.Resources.close8_r;
            this.btnObjectListClose.Checked = false;
            this.btnObjectListClose.ClickImageOffset = false;
            this.btnObjectListClose.FlatAppearance.BorderSize = 0;
            this.btnObjectListClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnObjectListClose.ImageChecked = null;
            this.btnObjectListClose.ImageDisable = null;
            this.btnObjectListClose.ImageHover = null;
            this.btnObjectListClose.ImagePress = null;
            this.btnObjectListClose.Location = new System.Drawing.Point(202, 3);
            this.btnObjectListClose.Name = "btnObjectListClose";
            this.btnObjectListClose.Size = new System.Drawing.Size(10, 10);
            this.btnObjectListClose.TabIndex = 20;
            this.btnObjectListClose.Toggled = false;
            this.btnObjectListClose.UseVisualStyleBackColor = true;
            this.btnObjectListClose.Visible = false;
            // 
            // NoteToolPanel
            // 
            this.NoteToolPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NoteToolPanel.Controls.Add(this.EllipseArcToolBtn);
            this.NoteToolPanel.Controls.Add(this.BezierToolBtn);
            this.NoteToolPanel.Controls.Add(this.HexagonToolBtn);
            this.NoteToolPanel.Controls.Add(this.PentagonToolBtn);
            this.NoteToolPanel.Controls.Add(this.DiamondToolBtn);
            this.NoteToolPanel.Controls.Add(this.TriangleToolBtn);
            this.NoteToolPanel.Controls.Add(this.CapScreenBtn);
            this.NoteToolPanel.Controls.Add(this.ImageToolBtn);
            this.NoteToolPanel.Controls.Add(this.line1);
            this.NoteToolPanel.Controls.Add(this.panelFontColor);
            this.NoteToolPanel.Controls.Add(this.panelFontAlignment);
            this.NoteToolPanel.Controls.Add(this.panelFontStyle);
            this.NoteToolPanel.Controls.Add(this.panelFontSize);
            this.NoteToolPanel.Controls.Add(this.cmbFontSize);
            this.NoteToolPanel.Controls.Add(this.cmbFontName);
            this.NoteToolPanel.Controls.Add(this.MosaicToolBtn);
            this.NoteToolPanel.Controls.Add(this.EllipseCalloutToolBtn);
            this.NoteToolPanel.Controls.Add(this.RoundedRectCalloutToolBtn);
            this.NoteToolPanel.Controls.Add(this.RectCalloutToolBtn);
            this.NoteToolPanel.Controls.Add(this.FreeFormToolBtn);
            this.NoteToolPanel.Controls.Add(this.RoundedRectToolBtn);
            this.NoteToolPanel.Controls.Add(this.CircleToolBtn);
            this.NoteToolPanel.Controls.Add(this.DownArrowToolBtn);
            this.NoteToolPanel.Controls.Add(this.RightArrowToolBtn);
            this.NoteToolPanel.Controls.Add(this.HighLighterToolBtn);
            this.NoteToolPanel.Controls.Add(this.PenToolBtn);
            this.NoteToolPanel.Controls.Add(this.ArrowToolBtn);
            this.NoteToolPanel.Controls.Add(this.LineToolBtn);
            this.NoteToolPanel.Controls.Add(this.TextBoxVToolBtn);
            this.NoteToolPanel.Controls.Add(this.RectToolBtn);
            this.NoteToolPanel.Controls.Add(this.TextToolBtn);
            this.NoteToolPanel.Location = new System.Drawing.Point(10, 16);
            this.NoteToolPanel.Name = "NoteToolPanel";
            this.NoteToolPanel.Size = new System.Drawing.Size(196, 136);
            this.NoteToolPanel.TabIndex = 21;
            // 
            // EllipseArcToolBtn
            // 
            this.EllipseArcToolBtn.BmpChecked = null;
            this.EllipseArcToolBtn.BmpDisable = null;
            this.EllipseArcToolBtn.BmpHover = null;
            this.EllipseArcToolBtn.BmpNormal = null;
            this.EllipseArcToolBtn.BmpPress = null;
            this.EllipseArcToolBtn.Checked = false;
            this.EllipseArcToolBtn.ClickImageOffset = false;
            this.EllipseArcToolBtn.ImageChecked = null;
            this.EllipseArcToolBtn.ImageDisable = null;
            this.EllipseArcToolBtn.ImageHover = null;
            this.EllipseArcToolBtn.ImagePress = null;
            this.EllipseArcToolBtn.Location = new System.Drawing.Point(170, 108);
            this.EllipseArcToolBtn.Name = "EllipseArcToolBtn";
            this.EllipseArcToolBtn.Size = new System.Drawing.Size(22, 22);
            this.EllipseArcToolBtn.TabIndex = 32;
            this.EllipseArcToolBtn.Toggled = true;
            this.EllipseArcToolBtn.UseVisualStyleBackColor = true;
            this.EllipseArcToolBtn.Click += new System.EventHandler(this.EllipseArcToolBtn_Click);
            // 
            // BezierToolBtn
            // 
            this.BezierToolBtn.BmpChecked = null;
            this.BezierToolBtn.BmpDisable = null;
            this.BezierToolBtn.BmpHover = null;
            this.BezierToolBtn.BmpNormal = null;
            this.BezierToolBtn.BmpPress = null;
            this.BezierToolBtn.Checked = false;
            this.BezierToolBtn.ClickImageOffset = false;
            this.BezierToolBtn.ImageChecked = null;
            this.BezierToolBtn.ImageDisable = null;
            this.BezierToolBtn.ImageHover = null;
            this.BezierToolBtn.ImagePress = null;
            this.BezierToolBtn.Location = new System.Drawing.Point(146, 108);
            this.BezierToolBtn.Name = "BezierToolBtn";
            this.BezierToolBtn.Size = new System.Drawing.Size(22, 22);
            this.BezierToolBtn.TabIndex = 31;
            this.BezierToolBtn.Toggled = true;
            this.BezierToolBtn.UseVisualStyleBackColor = true;
            this.BezierToolBtn.Click += new System.EventHandler(this.BezierToolBtn_Click);
            // 
            // HexagonToolBtn
            // 
            this.HexagonToolBtn.BmpChecked = null;
            this.HexagonToolBtn.BmpDisable = null;
            this.HexagonToolBtn.BmpHover = null;
            this.HexagonToolBtn.BmpNormal = null;
            this.HexagonToolBtn.BmpPress = null;
            this.HexagonToolBtn.Checked = false;
            this.HexagonToolBtn.ClickImageOffset = false;
            this.HexagonToolBtn.ImageChecked = null;
            this.HexagonToolBtn.ImageDisable = null;
            this.HexagonToolBtn.ImageHover = null;
            this.HexagonToolBtn.ImagePress = null;
            this.HexagonToolBtn.Location = new System.Drawing.Point(122, 108);
            this.HexagonToolBtn.Name = "HexagonToolBtn";
            this.HexagonToolBtn.Size = new System.Drawing.Size(22, 22);
            this.HexagonToolBtn.TabIndex = 30;
            this.HexagonToolBtn.Toggled = true;
            this.HexagonToolBtn.UseVisualStyleBackColor = true;
            this.HexagonToolBtn.Click += new System.EventHandler(this.HexagonToolBtn_Click);
            // 
            // PentagonToolBtn
            // 
            this.PentagonToolBtn.BmpChecked = null;
            this.PentagonToolBtn.BmpDisable = null;
            this.PentagonToolBtn.BmpHover = null;
            this.PentagonToolBtn.BmpNormal = null;
            this.PentagonToolBtn.BmpPress = null;
            this.PentagonToolBtn.Checked = false;
            this.PentagonToolBtn.ClickImageOffset = false;
            this.PentagonToolBtn.ImageChecked = null;
            this.PentagonToolBtn.ImageDisable = null;
            this.PentagonToolBtn.ImageHover = null;
            this.PentagonToolBtn.ImagePress = null;
            this.PentagonToolBtn.Location = new System.Drawing.Point(98, 108);
            this.PentagonToolBtn.Name = "PentagonToolBtn";
            this.PentagonToolBtn.Size = new System.Drawing.Size(22, 22);
            this.PentagonToolBtn.TabIndex = 29;
            this.PentagonToolBtn.Toggled = true;
            this.PentagonToolBtn.UseVisualStyleBackColor = true;
            this.PentagonToolBtn.Click += new System.EventHandler(this.PentagonToolBtn_Click);
            // 
            // DiamondToolBtn
            // 
            this.DiamondToolBtn.BmpChecked = null;
            this.DiamondToolBtn.BmpDisable = null;
            this.DiamondToolBtn.BmpHover = null;
            this.DiamondToolBtn.BmpNormal = null;
            this.DiamondToolBtn.BmpPress = null;
            this.DiamondToolBtn.Checked = false;
            this.DiamondToolBtn.ClickImageOffset = false;
            this.DiamondToolBtn.ImageChecked = null;
            this.DiamondToolBtn.ImageDisable = null;
            this.DiamondToolBtn.ImageHover = null;
            this.DiamondToolBtn.ImagePress = null;
            this.DiamondToolBtn.Location = new System.Drawing.Point(74, 108);
            this.DiamondToolBtn.Name = "DiamondToolBtn";
            this.DiamondToolBtn.Size = new System.Drawing.Size(22, 22);
            this.DiamondToolBtn.TabIndex = 28;
            this.DiamondToolBtn.Toggled = true;
            this.DiamondToolBtn.UseVisualStyleBackColor = true;
            this.DiamondToolBtn.Click += new System.EventHandler(this.DiamondToolBtn_Click);
            // 
            // TriangleToolBtn
            // 
            this.TriangleToolBtn.BmpChecked = null;
            this.TriangleToolBtn.BmpDisable = null;
            this.TriangleToolBtn.BmpHover = null;
            this.TriangleToolBtn.BmpNormal = null;
            this.TriangleToolBtn.BmpPress = null;
            this.TriangleToolBtn.Checked = false;
            this.TriangleToolBtn.ClickImageOffset = false;
            this.TriangleToolBtn.ImageChecked = null;
            this.TriangleToolBtn.ImageDisable = null;
            this.TriangleToolBtn.ImageHover = null;
            this.TriangleToolBtn.ImagePress = null;
            this.TriangleToolBtn.Location = new System.Drawing.Point(50, 108);
            this.TriangleToolBtn.Name = "TriangleToolBtn";
            this.TriangleToolBtn.Size = new System.Drawing.Size(22, 22);
            this.TriangleToolBtn.TabIndex = 27;
            this.TriangleToolBtn.Toggled = true;
            this.TriangleToolBtn.UseVisualStyleBackColor = true;
            this.TriangleToolBtn.Click += new System.EventHandler(this.TriangleToolBtn_Click);
            // 
            // CapScreenBtn
            // 
            this.CapScreenBtn.BmpChecked = null;
            this.CapScreenBtn.BmpDisable = null;
            this.CapScreenBtn.BmpHover = null;
            this.CapScreenBtn.BmpNormal = null;
            this.CapScreenBtn.BmpPress = null;
            this.CapScreenBtn.Checked = false;
            this.CapScreenBtn.ClickImageOffset = false;
            this.CapScreenBtn.ImageChecked = null;
            this.CapScreenBtn.ImageDisable = null;
            this.CapScreenBtn.ImageHover = null;
            this.CapScreenBtn.ImagePress = null;
            this.CapScreenBtn.Location = new System.Drawing.Point(26, 108);
            this.CapScreenBtn.Name = "CapScreenBtn";
            this.CapScreenBtn.Size = new System.Drawing.Size(22, 22);
            this.CapScreenBtn.TabIndex = 26;
            this.CapScreenBtn.Toggled = false;
            this.CapScreenBtn.UseVisualStyleBackColor = true;
            this.CapScreenBtn.Click += new System.EventHandler(this.CapScreenBtn_Click);
            // 
            // ImageToolBtn
            // 
            this.ImageToolBtn.BmpChecked = null;
            this.ImageToolBtn.BmpDisable = null;
            this.ImageToolBtn.BmpHover = null;
            this.ImageToolBtn.BmpNormal = null;
            this.ImageToolBtn.BmpPress = null;
            this.ImageToolBtn.Checked = false;
            this.ImageToolBtn.ClickImageOffset = false;
            this.ImageToolBtn.ImageChecked = null;
            this.ImageToolBtn.ImageDisable = null;
            this.ImageToolBtn.ImageHover = null;
            this.ImageToolBtn.ImagePress = null;
            this.ImageToolBtn.Location = new System.Drawing.Point(2, 108);
            this.ImageToolBtn.Name = "ImageToolBtn";
            this.ImageToolBtn.Size = new System.Drawing.Size(22, 22);
            this.ImageToolBtn.TabIndex = 25;
            this.ImageToolBtn.Toggled = false;
            this.ImageToolBtn.UseVisualStyleBackColor = true;
            this.ImageToolBtn.Click += new System.EventHandler(this.ImageToolBtn_Click);
            // 
            // line1
            // 
            this.line1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.line1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.line1.Location = new System.Drawing.Point(3, 56);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(190, 1);
            this.line1.TabIndex = 24;
            // 
            // panelFontColor
            // 
            this.panelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFontColor.Controls.Add(this.cmdFontColor);
            this.panelFontColor.Location = new System.Drawing.Point(159, 29);
            this.panelFontColor.Name = "panelFontColor";
            this.panelFontColor.Size = new System.Drawing.Size(32, 22);
            this.panelFontColor.TabIndex = 23;
            // 
            // cmdFontColor
            // 
            this.cmdFontColor.BmpChecked = null;
            this.cmdFontColor.BmpDisable = null;
            this.cmdFontColor.BmpHover = null;
            this.cmdFontColor.BmpNormal = null;
            this.cmdFontColor.BmpPress = null;
            this.cmdFontColor.Checked = false;
            this.cmdFontColor.ClickImageOffset = false;
            this.cmdFontColor.ImageChecked = null;
            this.cmdFontColor.ImageDisable = null;
            this.cmdFontColor.ImageHover = null;
            this.cmdFontColor.ImagePress = null;
            this.cmdFontColor.Location = new System.Drawing.Point(0, 0);
            this.cmdFontColor.Name = "cmdFontColor";
            this.cmdFontColor.Size = new System.Drawing.Size(30, 20);
            this.cmdFontColor.TabIndex = 0;
            this.cmdFontColor.Toggled = false;
            this.cmdFontColor.UseVisualStyleBackColor = true;
            this.cmdFontColor.Click += new System.EventHandler(this.cmdFontColor_Click);
            // 
            // panelFontAlignment
            // 
            this.panelFontAlignment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFontAlignment.Controls.Add(this.cmdAlignRight);
            this.panelFontAlignment.Controls.Add(this.cmdAlignCenter);
            this.panelFontAlignment.Controls.Add(this.cmdAlignLeft);
            this.panelFontAlignment.Location = new System.Drawing.Point(91, 29);
            this.panelFontAlignment.Name = "panelFontAlignment";
            this.panelFontAlignment.Size = new System.Drawing.Size(62, 22);
            this.panelFontAlignment.TabIndex = 22;
            // 
            // cmdAlignRight
            // 
            this.cmdAlignRight.BmpChecked = null;
            this.cmdAlignRight.BmpDisable = null;
            this.cmdAlignRight.BmpHover = null;
            this.cmdAlignRight.BmpNormal = null;
            this.cmdAlignRight.BmpPress = null;
            this.cmdAlignRight.Checked = false;
            this.cmdAlignRight.ClickImageOffset = false;
            this.cmdAlignRight.ImageChecked = null;
            this.cmdAlignRight.ImageDisable = null;
            this.cmdAlignRight.ImageHover = null;
            this.cmdAlignRight.ImagePress = null;
            this.cmdAlignRight.Location = new System.Drawing.Point(40, 0);
            this.cmdAlignRight.Name = "cmdAlignRight";
            this.cmdAlignRight.Size = new System.Drawing.Size(20, 20);
            this.cmdAlignRight.TabIndex = 2;
            this.cmdAlignRight.Toggled = true;
            this.cmdAlignRight.UseVisualStyleBackColor = true;
            this.cmdAlignRight.Click += new System.EventHandler(this.cmdAlignRight_Click);
            // 
            // cmdAlignCenter
            // 
            this.cmdAlignCenter.BmpChecked = null;
            this.cmdAlignCenter.BmpDisable = null;
            this.cmdAlignCenter.BmpHover = null;
            this.cmdAlignCenter.BmpNormal = null;
            this.cmdAlignCenter.BmpPress = null;
            this.cmdAlignCenter.Checked = false;
            this.cmdAlignCenter.ClickImageOffset = false;
            this.cmdAlignCenter.ImageChecked = null;
            this.cmdAlignCenter.ImageDisable = null;
            this.cmdAlignCenter.ImageHover = null;
            this.cmdAlignCenter.ImagePress = null;
            this.cmdAlignCenter.Location = new System.Drawing.Point(20, 0);
            this.cmdAlignCenter.Name = "cmdAlignCenter";
            this.cmdAlignCenter.Size = new System.Drawing.Size(20, 20);
            this.cmdAlignCenter.TabIndex = 1;
            this.cmdAlignCenter.Toggled = true;
            this.cmdAlignCenter.UseVisualStyleBackColor = true;
            this.cmdAlignCenter.Click += new System.EventHandler(this.cmdAlignCenter_Click);
            // 
            // cmdAlignLeft
            // 
            this.cmdAlignLeft.BmpChecked = null;
            this.cmdAlignLeft.BmpDisable = null;
            this.cmdAlignLeft.BmpHover = null;
            this.cmdAlignLeft.BmpNormal = null;
            this.cmdAlignLeft.BmpPress = null;
            this.cmdAlignLeft.Checked = false;
            this.cmdAlignLeft.ClickImageOffset = false;
            this.cmdAlignLeft.ImageChecked = null;
            this.cmdAlignLeft.ImageDisable = null;
            this.cmdAlignLeft.ImageHover = null;
            this.cmdAlignLeft.ImagePress = null;
            this.cmdAlignLeft.Location = new System.Drawing.Point(0, 0);
            this.cmdAlignLeft.Name = "cmdAlignLeft";
            this.cmdAlignLeft.Size = new System.Drawing.Size(20, 20);
            this.cmdAlignLeft.TabIndex = 0;
            this.cmdAlignLeft.Toggled = true;
            this.cmdAlignLeft.UseVisualStyleBackColor = true;
            this.cmdAlignLeft.Click += new System.EventHandler(this.cmdAlignLeft_Click);
            // 
            // panelFontStyle
            // 
            this.panelFontStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFontStyle.Controls.Add(this.cmdFontShadow);
            this.panelFontStyle.Controls.Add(this.cmdUnderline);
            this.panelFontStyle.Controls.Add(this.cmdItalic);
            this.panelFontStyle.Controls.Add(this.cmdBold);
            this.panelFontStyle.Location = new System.Drawing.Point(3, 29);
            this.panelFontStyle.Name = "panelFontStyle";
            this.panelFontStyle.Size = new System.Drawing.Size(82, 22);
            this.panelFontStyle.TabIndex = 21;
            // 
            // cmdFontShadow
            // 
            this.cmdFontShadow.BmpChecked = null;
            this.cmdFontShadow.BmpDisable = null;
            this.cmdFontShadow.BmpHover = null;
            this.cmdFontShadow.BmpNormal = null;
            this.cmdFontShadow.BmpPress = null;
            this.cmdFontShadow.Checked = false;
            this.cmdFontShadow.ClickImageOffset = false;
            this.cmdFontShadow.ImageChecked = null;
            this.cmdFontShadow.ImageDisable = null;
            this.cmdFontShadow.ImageHover = null;
            this.cmdFontShadow.ImagePress = null;
            this.cmdFontShadow.Location = new System.Drawing.Point(60, 0);
            this.cmdFontShadow.Name = "cmdFontShadow";
            this.cmdFontShadow.Size = new System.Drawing.Size(20, 20);
            this.cmdFontShadow.TabIndex = 3;
            this.cmdFontShadow.Toggled = true;
            this.cmdFontShadow.UseVisualStyleBackColor = true;
            this.cmdFontShadow.Click += new System.EventHandler(this.cmdFontShadow_Click);
            // 
            // cmdUnderline
            // 
            this.cmdUnderline.BmpChecked = null;
            this.cmdUnderline.BmpDisable = null;
            this.cmdUnderline.BmpHover = null;
            this.cmdUnderline.BmpNormal = null;
            this.cmdUnderline.BmpPress = null;
            this.cmdUnderline.Checked = false;
            this.cmdUnderline.ClickImageOffset = false;
            this.cmdUnderline.ImageChecked = null;
            this.cmdUnderline.ImageDisable = null;
            this.cmdUnderline.ImageHover = null;
            this.cmdUnderline.ImagePress = null;
            this.cmdUnderline.Location = new System.Drawing.Point(40, 0);
            this.cmdUnderline.Name = "cmdUnderline";
            this.cmdUnderline.Size = new System.Drawing.Size(20, 20);
            this.cmdUnderline.TabIndex = 2;
            this.cmdUnderline.Toggled = true;
            this.cmdUnderline.UseVisualStyleBackColor = true;
            this.cmdUnderline.Click += new System.EventHandler(this.cmdUnderline_Click);
            // 
            // cmdItalic
            // 
            this.cmdItalic.BmpChecked = null;
            this.cmdItalic.BmpDisable = null;
            this.cmdItalic.BmpHover = null;
            this.cmdItalic.BmpNormal = null;
            this.cmdItalic.BmpPress = null;
            this.cmdItalic.Checked = false;
            this.cmdItalic.ClickImageOffset = false;
            this.cmdItalic.ImageChecked = null;
            this.cmdItalic.ImageDisable = null;
            this.cmdItalic.ImageHover = null;
            this.cmdItalic.ImagePress = null;
            this.cmdItalic.Location = new System.Drawing.Point(20, 0);
            this.cmdItalic.Name = "cmdItalic";
            this.cmdItalic.Size = new System.Drawing.Size(20, 20);
            this.cmdItalic.TabIndex = 1;
            this.cmdItalic.Toggled = true;
            this.cmdItalic.UseVisualStyleBackColor = true;
            this.cmdItalic.Click += new System.EventHandler(this.cmdItalic_Click);
            // 
            // cmdBold
            // 
            this.cmdBold.BmpChecked = null;
            this.cmdBold.BmpDisable = null;
            this.cmdBold.BmpHover = null;
            this.cmdBold.BmpNormal = null;
            this.cmdBold.BmpPress = null;
            this.cmdBold.Checked = false;
            this.cmdBold.ClickImageOffset = false;
            this.cmdBold.ImageChecked = null;
            this.cmdBold.ImageDisable = null;
            this.cmdBold.ImageHover = null;
            this.cmdBold.ImagePress = null;
            this.cmdBold.Location = new System.Drawing.Point(0, 0);
            this.cmdBold.Name = "cmdBold";
            this.cmdBold.Size = new System.Drawing.Size(20, 20);
            this.cmdBold.TabIndex = 0;
            this.cmdBold.Toggled = true;
            this.cmdBold.UseVisualStyleBackColor = true;
            this.cmdBold.Click += new System.EventHandler(this.cmdBold_Click);
            // 
            // panelFontSize
            // 
            this.panelFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFontSize.Controls.Add(this.cmdFontSizeDecrease);
            this.panelFontSize.Controls.Add(this.cmdFontSizeIncrease);
            this.panelFontSize.Location = new System.Drawing.Point(153, 4);
            this.panelFontSize.Name = "panelFontSize";
            this.panelFontSize.Size = new System.Drawing.Size(38, 20);
            this.panelFontSize.TabIndex = 20;
            // 
            // cmdFontSizeDecrease
            // 
            this.cmdFontSizeDecrease.BmpChecked = null;
            this.cmdFontSizeDecrease.BmpDisable = null;
            this.cmdFontSizeDecrease.BmpHover = null;
            this.cmdFontSizeDecrease.BmpNormal = null;
            this.cmdFontSizeDecrease.BmpPress = null;
            this.cmdFontSizeDecrease.Checked = false;
            this.cmdFontSizeDecrease.ClickImageOffset = false;
            this.cmdFontSizeDecrease.ImageChecked = null;
            this.cmdFontSizeDecrease.ImageDisable = null;
            this.cmdFontSizeDecrease.ImageHover = null;
            this.cmdFontSizeDecrease.ImagePress = null;
            this.cmdFontSizeDecrease.Location = new System.Drawing.Point(18, 0);
            this.cmdFontSizeDecrease.Name = "cmdFontSizeDecrease";
            this.cmdFontSizeDecrease.Size = new System.Drawing.Size(18, 18);
            this.cmdFontSizeDecrease.TabIndex = 19;
            this.cmdFontSizeDecrease.Toggled = false;
            this.cmdFontSizeDecrease.UseVisualStyleBackColor = true;
            this.cmdFontSizeDecrease.Click += new System.EventHandler(this.cmdFontSizeDecrease_Click);
            // 
            // cmdFontSizeIncrease
            // 
            this.cmdFontSizeIncrease.BmpChecked = null;
            this.cmdFontSizeIncrease.BmpDisable = null;
            this.cmdFontSizeIncrease.BmpHover = null;
            this.cmdFontSizeIncrease.BmpNormal = null;
            this.cmdFontSizeIncrease.BmpPress = null;
            this.cmdFontSizeIncrease.Checked = false;
            this.cmdFontSizeIncrease.ClickImageOffset = false;
            this.cmdFontSizeIncrease.ImageChecked = null;
            this.cmdFontSizeIncrease.ImageDisable = null;
            this.cmdFontSizeIncrease.ImageHover = null;
            this.cmdFontSizeIncrease.ImagePress = null;
            this.cmdFontSizeIncrease.Location = new System.Drawing.Point(0, 0);
            this.cmdFontSizeIncrease.Name = "cmdFontSizeIncrease";
            this.cmdFontSizeIncrease.Size = new System.Drawing.Size(18, 18);
            this.cmdFontSizeIncrease.TabIndex = 18;
            this.cmdFontSizeIncrease.Toggled = false;
            this.cmdFontSizeIncrease.UseVisualStyleBackColor = true;
            this.cmdFontSizeIncrease.Click += new System.EventHandler(this.cmdFontSizeIncrease_Click);
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.FormattingEnabled = true;
            this.cmbFontSize.Location = new System.Drawing.Point(109, 4);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new System.Drawing.Size(40, 20);
            this.cmbFontSize.TabIndex = 17;
            this.cmbFontSize.SelectedIndexChanged += new System.EventHandler(this.cmbFontSize_SelectedIndexChanged);
            this.cmbFontSize.TextUpdate += new System.EventHandler(this.cmbFontSize_TextUpdate);
            // 
            // cmbFontName
            // 
            this.cmbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontName.FormattingEnabled = true;
            this.cmbFontName.Location = new System.Drawing.Point(3, 4);
            this.cmbFontName.Name = "cmbFontName";
            this.cmbFontName.Size = new System.Drawing.Size(106, 20);
            this.cmbFontName.TabIndex = 16;
            this.cmbFontName.SelectedIndexChanged += new System.EventHandler(this.cmbFontName_SelectedIndexChanged);
            // 
            // MosaicToolBtn
            // 
            this.MosaicToolBtn.BmpChecked = null;
            this.MosaicToolBtn.BmpDisable = null;
            this.MosaicToolBtn.BmpHover = null;
            this.MosaicToolBtn.BmpNormal = null;
            this.MosaicToolBtn.BmpPress = null;
            this.MosaicToolBtn.Checked = false;
            this.MosaicToolBtn.ClickImageOffset = false;
            this.MosaicToolBtn.ImageChecked = null;
            this.MosaicToolBtn.ImageDisable = null;
            this.MosaicToolBtn.ImageHover = null;
            this.MosaicToolBtn.ImagePress = null;
            this.MosaicToolBtn.Location = new System.Drawing.Point(170, 84);
            this.MosaicToolBtn.Name = "MosaicToolBtn";
            this.MosaicToolBtn.Size = new System.Drawing.Size(22, 22);
            this.MosaicToolBtn.TabIndex = 15;
            this.MosaicToolBtn.Toggled = true;
            this.MosaicToolBtn.UseVisualStyleBackColor = true;
            this.MosaicToolBtn.Click += new System.EventHandler(this.MosaicToolBtn_Click);
            // 
            // EllipseCalloutToolBtn
            // 
            this.EllipseCalloutToolBtn.BmpChecked = null;
            this.EllipseCalloutToolBtn.BmpDisable = null;
            this.EllipseCalloutToolBtn.BmpHover = null;
            this.EllipseCalloutToolBtn.BmpNormal = null;
            this.EllipseCalloutToolBtn.BmpPress = null;
            this.EllipseCalloutToolBtn.Checked = false;
            this.EllipseCalloutToolBtn.ClickImageOffset = false;
            this.EllipseCalloutToolBtn.ImageChecked = null;
            this.EllipseCalloutToolBtn.ImageDisable = null;
            this.EllipseCalloutToolBtn.ImageHover = null;
            this.EllipseCalloutToolBtn.ImagePress = null;
            this.EllipseCalloutToolBtn.Location = new System.Drawing.Point(146, 84);
            this.EllipseCalloutToolBtn.Name = "EllipseCalloutToolBtn";
            this.EllipseCalloutToolBtn.Size = new System.Drawing.Size(22, 22);
            this.EllipseCalloutToolBtn.TabIndex = 14;
            this.EllipseCalloutToolBtn.Toggled = true;
            this.EllipseCalloutToolBtn.UseVisualStyleBackColor = true;
            this.EllipseCalloutToolBtn.Click += new System.EventHandler(this.EllipseCalloutToolBtn_Click);
            // 
            // RoundedRectCalloutToolBtn
            // 
            this.RoundedRectCalloutToolBtn.BmpChecked = null;
            this.RoundedRectCalloutToolBtn.BmpDisable = null;
            this.RoundedRectCalloutToolBtn.BmpHover = null;
            this.RoundedRectCalloutToolBtn.BmpNormal = null;
            this.RoundedRectCalloutToolBtn.BmpPress = null;
            this.RoundedRectCalloutToolBtn.Checked = false;
            this.RoundedRectCalloutToolBtn.ClickImageOffset = false;
            this.RoundedRectCalloutToolBtn.ImageChecked = null;
            this.RoundedRectCalloutToolBtn.ImageDisable = null;
            this.RoundedRectCalloutToolBtn.ImageHover = null;
            this.RoundedRectCalloutToolBtn.ImagePress = null;
            this.RoundedRectCalloutToolBtn.Location = new System.Drawing.Point(122, 84);
            this.RoundedRectCalloutToolBtn.Name = "RoundedRectCalloutToolBtn";
            this.RoundedRectCalloutToolBtn.Size = new System.Drawing.Size(22, 22);
            this.RoundedRectCalloutToolBtn.TabIndex = 13;
            this.RoundedRectCalloutToolBtn.Toggled = true;
            this.RoundedRectCalloutToolBtn.UseVisualStyleBackColor = true;
            this.RoundedRectCalloutToolBtn.Click += new System.EventHandler(this.RoundedRectCalloutToolBtn_Click);
            // 
            // RectCalloutToolBtn
            // 
            this.RectCalloutToolBtn.BmpChecked = null;
            this.RectCalloutToolBtn.BmpDisable = null;
            this.RectCalloutToolBtn.BmpHover = null;
            this.RectCalloutToolBtn.BmpNormal = null;
            this.RectCalloutToolBtn.BmpPress = null;
            this.RectCalloutToolBtn.Checked = false;
            this.RectCalloutToolBtn.ClickImageOffset = false;
            this.RectCalloutToolBtn.ImageChecked = null;
            this.RectCalloutToolBtn.ImageDisable = null;
            this.RectCalloutToolBtn.ImageHover = null;
            this.RectCalloutToolBtn.ImagePress = null;
            this.RectCalloutToolBtn.Location = new System.Drawing.Point(98, 84);
            this.RectCalloutToolBtn.Name = "RectCalloutToolBtn";
            this.RectCalloutToolBtn.Size = new System.Drawing.Size(22, 22);
            this.RectCalloutToolBtn.TabIndex = 12;
            this.RectCalloutToolBtn.Toggled = true;
            this.RectCalloutToolBtn.UseVisualStyleBackColor = true;
            this.RectCalloutToolBtn.Click += new System.EventHandler(this.RectCalloutToolBtn_Click);
            // 
            // FreeFormToolBtn
            // 
            this.FreeFormToolBtn.BmpChecked = null;
            this.FreeFormToolBtn.BmpDisable = null;
            this.FreeFormToolBtn.BmpHover = null;
            this.FreeFormToolBtn.BmpNormal = null;
            this.FreeFormToolBtn.BmpPress = null;
            this.FreeFormToolBtn.Checked = false;
            this.FreeFormToolBtn.ClickImageOffset = false;
            this.FreeFormToolBtn.ImageChecked = null;
            this.FreeFormToolBtn.ImageDisable = null;
            this.FreeFormToolBtn.ImageHover = null;
            this.FreeFormToolBtn.ImagePress = null;
            this.FreeFormToolBtn.Location = new System.Drawing.Point(74, 84);
            this.FreeFormToolBtn.Name = "FreeFormToolBtn";
            this.FreeFormToolBtn.Size = new System.Drawing.Size(22, 22);
            this.FreeFormToolBtn.TabIndex = 11;
            this.FreeFormToolBtn.Toggled = true;
            this.FreeFormToolBtn.UseVisualStyleBackColor = true;
            this.FreeFormToolBtn.Click += new System.EventHandler(this.FreeFormToolBtn_Click);
            // 
            // RoundedRectToolBtn
            // 
            this.RoundedRectToolBtn.BmpChecked = null;
            this.RoundedRectToolBtn.BmpDisable = null;
            this.RoundedRectToolBtn.BmpHover = null;
            this.RoundedRectToolBtn.BmpNormal = null;
            this.RoundedRectToolBtn.BmpPress = null;
            this.RoundedRectToolBtn.Checked = false;
            this.RoundedRectToolBtn.ClickImageOffset = false;
            this.RoundedRectToolBtn.ImageChecked = null;
            this.RoundedRectToolBtn.ImageDisable = null;
            this.RoundedRectToolBtn.ImageHover = null;
            this.RoundedRectToolBtn.ImagePress = null;
            this.RoundedRectToolBtn.Location = new System.Drawing.Point(50, 84);
            this.RoundedRectToolBtn.Name = "RoundedRectToolBtn";
            this.RoundedRectToolBtn.Size = new System.Drawing.Size(22, 22);
            this.RoundedRectToolBtn.TabIndex = 10;
            this.RoundedRectToolBtn.Toggled = true;
            this.RoundedRectToolBtn.UseVisualStyleBackColor = true;
            this.RoundedRectToolBtn.Click += new System.EventHandler(this.RoundedRectToolBtn_Click);
            // 
            // CircleToolBtn
            // 
            this.CircleToolBtn.BmpChecked = null;
            this.CircleToolBtn.BmpDisable = null;
            this.CircleToolBtn.BmpHover = null;
            this.CircleToolBtn.BmpNormal = null;
            this.CircleToolBtn.BmpPress = null;
            this.CircleToolBtn.Checked = false;
            this.CircleToolBtn.ClickImageOffset = false;
            this.CircleToolBtn.ImageChecked = null;
            this.CircleToolBtn.ImageDisable = null;
            this.CircleToolBtn.ImageHover = null;
            this.CircleToolBtn.ImagePress = null;
            this.CircleToolBtn.Location = new System.Drawing.Point(26, 84);
            this.CircleToolBtn.Name = "CircleToolBtn";
            this.CircleToolBtn.Size = new System.Drawing.Size(22, 22);
            this.CircleToolBtn.TabIndex = 9;
            this.CircleToolBtn.Toggled = true;
            this.CircleToolBtn.UseVisualStyleBackColor = true;
            this.CircleToolBtn.Click += new System.EventHandler(this.CircleToolBtn_Click);
            // 
            // DownArrowToolBtn
            // 
            this.DownArrowToolBtn.BmpChecked = null;
            this.DownArrowToolBtn.BmpDisable = null;
            this.DownArrowToolBtn.BmpHover = null;
            this.DownArrowToolBtn.BmpNormal = null;
            this.DownArrowToolBtn.BmpPress = null;
            this.DownArrowToolBtn.Checked = false;
            this.DownArrowToolBtn.ClickImageOffset = false;
            this.DownArrowToolBtn.ImageChecked = null;
            this.DownArrowToolBtn.ImageDisable = null;
            this.DownArrowToolBtn.ImageHover = null;
            this.DownArrowToolBtn.ImagePress = null;
            this.DownArrowToolBtn.Location = new System.Drawing.Point(170, 60);
            this.DownArrowToolBtn.Name = "DownArrowToolBtn";
            this.DownArrowToolBtn.Size = new System.Drawing.Size(22, 22);
            this.DownArrowToolBtn.TabIndex = 8;
            this.DownArrowToolBtn.Toggled = true;
            this.DownArrowToolBtn.UseVisualStyleBackColor = true;
            this.DownArrowToolBtn.Click += new System.EventHandler(this.DownArrowToolBtn_Click);
            // 
            // RightArrowToolBtn
            // 
            this.RightArrowToolBtn.BmpChecked = null;
            this.RightArrowToolBtn.BmpDisable = null;
            this.RightArrowToolBtn.BmpHover = null;
            this.RightArrowToolBtn.BmpNormal = null;
            this.RightArrowToolBtn.BmpPress = null;
            this.RightArrowToolBtn.Checked = false;
            this.RightArrowToolBtn.ClickImageOffset = false;
            this.RightArrowToolBtn.ImageChecked = null;
            this.RightArrowToolBtn.ImageDisable = null;
            this.RightArrowToolBtn.ImageHover = null;
            this.RightArrowToolBtn.ImagePress = null;
            this.RightArrowToolBtn.Location = new System.Drawing.Point(146, 60);
            this.RightArrowToolBtn.Name = "RightArrowToolBtn";
            this.RightArrowToolBtn.Size = new System.Drawing.Size(22, 22);
            this.RightArrowToolBtn.TabIndex = 7;
            this.RightArrowToolBtn.Toggled = true;
            this.RightArrowToolBtn.UseVisualStyleBackColor = true;
            this.RightArrowToolBtn.Click += new System.EventHandler(this.RightArrowToolBtn_Click);
            // 
            // HighLighterToolBtn
            // 
            this.HighLighterToolBtn.BmpChecked = null;
            this.HighLighterToolBtn.BmpDisable = null;
            this.HighLighterToolBtn.BmpHover = null;
            this.HighLighterToolBtn.BmpNormal = null;
            this.HighLighterToolBtn.BmpPress = null;
            this.HighLighterToolBtn.Checked = false;
            this.HighLighterToolBtn.ClickImageOffset = false;
            this.HighLighterToolBtn.ImageChecked = null;
            this.HighLighterToolBtn.ImageDisable = null;
            this.HighLighterToolBtn.ImageHover = null;
            this.HighLighterToolBtn.ImagePress = null;
            this.HighLighterToolBtn.Location = new System.Drawing.Point(122, 60);
            this.HighLighterToolBtn.Name = "HighLighterToolBtn";
            this.HighLighterToolBtn.Size = new System.Drawing.Size(22, 22);
            this.HighLighterToolBtn.TabIndex = 6;
            this.HighLighterToolBtn.Toggled = true;
            this.HighLighterToolBtn.UseVisualStyleBackColor = true;
            this.HighLighterToolBtn.Click += new System.EventHandler(this.HighLighterToolBtn_Click);
            // 
            // PenToolBtn
            // 
            this.PenToolBtn.BmpChecked = null;
            this.PenToolBtn.BmpDisable = null;
            this.PenToolBtn.BmpHover = null;
            this.PenToolBtn.BmpNormal = null;
            this.PenToolBtn.BmpPress = null;
            this.PenToolBtn.Checked = false;
            this.PenToolBtn.ClickImageOffset = false;
            this.PenToolBtn.ImageChecked = null;
            this.PenToolBtn.ImageDisable = null;
            this.PenToolBtn.ImageHover = null;
            this.PenToolBtn.ImagePress = null;
            this.PenToolBtn.Location = new System.Drawing.Point(98, 60);
            this.PenToolBtn.Name = "PenToolBtn";
            this.PenToolBtn.Size = new System.Drawing.Size(22, 22);
            this.PenToolBtn.TabIndex = 5;
            this.PenToolBtn.Toggled = true;
            this.PenToolBtn.UseVisualStyleBackColor = true;
            this.PenToolBtn.Click += new System.EventHandler(this.PenToolBtn_Click);
            // 
            // ArrowToolBtn
            // 
            this.ArrowToolBtn.BmpChecked = null;
            this.ArrowToolBtn.BmpDisable = null;
            this.ArrowToolBtn.BmpHover = null;
            this.ArrowToolBtn.BmpNormal = null;
            this.ArrowToolBtn.BmpPress = null;
            this.ArrowToolBtn.Checked = false;
            this.ArrowToolBtn.ClickImageOffset = false;
            this.ArrowToolBtn.ImageChecked = null;
            this.ArrowToolBtn.ImageDisable = null;
            this.ArrowToolBtn.ImageHover = null;
            this.ArrowToolBtn.ImagePress = null;
            this.ArrowToolBtn.Location = new System.Drawing.Point(74, 60);
            this.ArrowToolBtn.Name = "ArrowToolBtn";
            this.ArrowToolBtn.Size = new System.Drawing.Size(22, 22);
            this.ArrowToolBtn.TabIndex = 4;
            this.ArrowToolBtn.Toggled = true;
            this.ArrowToolBtn.UseVisualStyleBackColor = true;
            this.ArrowToolBtn.Click += new System.EventHandler(this.ArrowToolBtn_Click);
            // 
            // LineToolBtn
            // 
            this.LineToolBtn.BmpChecked = null;
            this.LineToolBtn.BmpDisable = null;
            this.LineToolBtn.BmpHover = null;
            this.LineToolBtn.BmpNormal = null;
            this.LineToolBtn.BmpPress = null;
            this.LineToolBtn.Checked = false;
            this.LineToolBtn.ClickImageOffset = false;
            this.LineToolBtn.ImageChecked = null;
            this.LineToolBtn.ImageDisable = null;
            this.LineToolBtn.ImageHover = null;
            this.LineToolBtn.ImagePress = null;
            this.LineToolBtn.Location = new System.Drawing.Point(50, 60);
            this.LineToolBtn.Name = "LineToolBtn";
            this.LineToolBtn.Size = new System.Drawing.Size(22, 22);
            this.LineToolBtn.TabIndex = 3;
            this.LineToolBtn.Toggled = true;
            this.LineToolBtn.UseVisualStyleBackColor = true;
            this.LineToolBtn.Click += new System.EventHandler(this.LineToolBtn_Click);
            // 
            // TextBoxVToolBtn
            // 
            this.TextBoxVToolBtn.BmpChecked = null;
            this.TextBoxVToolBtn.BmpDisable = null;
            this.TextBoxVToolBtn.BmpHover = null;
            this.TextBoxVToolBtn.BmpNormal = null;
            this.TextBoxVToolBtn.BmpPress = null;
            this.TextBoxVToolBtn.Checked = false;
            this.TextBoxVToolBtn.ClickImageOffset = false;
            this.TextBoxVToolBtn.ImageChecked = null;
            this.TextBoxVToolBtn.ImageDisable = null;
            this.TextBoxVToolBtn.ImageHover = null;
            this.TextBoxVToolBtn.ImagePress = null;
            this.TextBoxVToolBtn.Location = new System.Drawing.Point(26, 60);
            this.TextBoxVToolBtn.Name = "TextBoxVToolBtn";
            this.TextBoxVToolBtn.Size = new System.Drawing.Size(22, 22);
            this.TextBoxVToolBtn.TabIndex = 2;
            this.TextBoxVToolBtn.Toggled = true;
            this.TextBoxVToolBtn.UseVisualStyleBackColor = true;
            this.TextBoxVToolBtn.Click += new System.EventHandler(this.TextBoxVToolBtn_Click);
            // 
            // RectToolBtn
            // 
            this.RectToolBtn.BmpChecked = null;
            this.RectToolBtn.BmpDisable = null;
            this.RectToolBtn.BmpHover = null;
            this.RectToolBtn.BmpNormal = null;
            this.RectToolBtn.BmpPress = null;
            this.RectToolBtn.Checked = false;
            this.RectToolBtn.ClickImageOffset = false;
            this.RectToolBtn.ImageChecked = null;
            this.RectToolBtn.ImageDisable = null;
            this.RectToolBtn.ImageHover = null;
            this.RectToolBtn.ImagePress = null;
            this.RectToolBtn.Location = new System.Drawing.Point(2, 84);
            this.RectToolBtn.Name = "RectToolBtn";
            this.RectToolBtn.Size = new System.Drawing.Size(22, 22);
            this.RectToolBtn.TabIndex = 1;
            this.RectToolBtn.Toggled = true;
            this.RectToolBtn.UseVisualStyleBackColor = true;
            this.RectToolBtn.Click += new System.EventHandler(this.RectToolBtn_Click);
            // 
            // TextToolBtn
            // 
            this.TextToolBtn.BmpChecked = null;
            this.TextToolBtn.BmpDisable = null;
            this.TextToolBtn.BmpHover = null;
            this.TextToolBtn.BmpNormal = null;
            this.TextToolBtn.BmpPress = null;
            this.TextToolBtn.Checked = false;
            this.TextToolBtn.ClickImageOffset = false;
            this.TextToolBtn.ImageChecked = null;
            this.TextToolBtn.ImageDisable = null;
            this.TextToolBtn.ImageHover = null;
            this.TextToolBtn.ImagePress = null;
            this.TextToolBtn.Location = new System.Drawing.Point(2, 60);
            this.TextToolBtn.Name = "TextToolBtn";
            this.TextToolBtn.Size = new System.Drawing.Size(22, 22);
            this.TextToolBtn.TabIndex = 0;
            this.TextToolBtn.Toggled = true;
            this.TextToolBtn.UseVisualStyleBackColor = true;
            this.TextToolBtn.Click += new System.EventHandler(this.TextToolBtn_Click);
            // 
            // ThemeBKObjListView
            // 
            this.ThemeBKObjListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ThemeBKHeader});
            this.ThemeBKObjListView.FullRowSelect = true;
            this.ThemeBKObjListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ThemeBKObjListView.HideSelection = false;
            this.ThemeBKObjListView.Location = new System.Drawing.Point(10, 300);
            this.ThemeBKObjListView.m_nDropIndex = 0;
            this.ThemeBKObjListView.Name = "ThemeBKObjListView";
            this.ThemeBKObjListView.Size = new System.Drawing.Size(196, 55);
            this.ThemeBKObjListView.TabIndex = 19;
            this.ThemeBKObjListView.UseCompatibleStateImageBehavior = false;
            this.ThemeBKObjListView.View = System.Windows.Forms.View.Details;
            this.ThemeBKObjListView.Visible = false;
            // 
            // ThemeBKHeader
            // 
            this.ThemeBKHeader.Text = "NoteObject";
            this.ThemeBKHeader.Width = 174;
            // 
            // EndTimeSpinEdit
            // 
            this.EndTimeSpinEdit.ChangeUnit = 1;
            this.EndTimeSpinEdit.Enabled = false;
            this.EndTimeSpinEdit.Location = new System.Drawing.Point(40, 192);
            this.EndTimeSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.EndTimeSpinEdit.Maximum = 359999900;
            this.EndTimeSpinEdit.Minimum = 0;
            this.EndTimeSpinEdit.Name = "EndTimeSpinEdit";
            this.EndTimeSpinEdit.Size = new System.Drawing.Size(96, 22);
            this.EndTimeSpinEdit.TabIndex = 18;
            this.EndTimeSpinEdit.TimespanInMs = 0;
            this.EndTimeSpinEdit.Visible = false;
            // 
            // StartTimeSpinEdit
            // 
            this.StartTimeSpinEdit.ChangeUnit = 1;
            this.StartTimeSpinEdit.Enabled = false;
            this.StartTimeSpinEdit.Location = new System.Drawing.Point(40, 164);
            this.StartTimeSpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.StartTimeSpinEdit.Maximum = 359999900;
            this.StartTimeSpinEdit.Minimum = 0;
            this.StartTimeSpinEdit.Name = "StartTimeSpinEdit";
            this.StartTimeSpinEdit.Size = new System.Drawing.Size(96, 22);
            this.StartTimeSpinEdit.TabIndex = 17;
            this.StartTimeSpinEdit.TimespanInMs = 0;
            // 
            // EndAniLbl
            // 
            this.EndAniLbl.Location = new System.Drawing.Point(8, 192);
            this.EndAniLbl.Name = "EndAniLbl";
            this.EndAniLbl.Size = new System.Drawing.Size(38, 22);
            this.EndAniLbl.TabIndex = 16;
            this.EndAniLbl.Text = "消失";
            this.EndAniLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartAniLbl
            // 
            this.StartAniLbl.Location = new System.Drawing.Point(8, 164);
            this.StartAniLbl.Name = "StartAniLbl";
            this.StartAniLbl.Size = new System.Drawing.Size(38, 22);
            this.StartAniLbl.TabIndex = 15;
            this.StartAniLbl.Text = "出現";
            this.StartAniLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EndAniSettingBtn
            // 
            this.EndAniSettingBtn.Enabled = false;
            this.EndAniSettingBtn.Location = new System.Drawing.Point(146, 192);
            this.EndAniSettingBtn.Name = "EndAniSettingBtn";
            this.EndAniSettingBtn.Size = new System.Drawing.Size(60, 22);
            this.EndAniSettingBtn.TabIndex = 12;
            this.EndAniSettingBtn.Text = "無效果";
            this.EndAniSettingBtn.UseVisualStyleBackColor = true;
            // 
            // StartAniSettingBtn
            // 
            this.StartAniSettingBtn.Enabled = false;
            this.StartAniSettingBtn.Location = new System.Drawing.Point(146, 164);
            this.StartAniSettingBtn.Name = "StartAniSettingBtn";
            this.StartAniSettingBtn.Size = new System.Drawing.Size(60, 22);
            this.StartAniSettingBtn.TabIndex = 11;
            this.StartAniSettingBtn.Text = "無效果";
            this.StartAniSettingBtn.UseVisualStyleBackColor = true;
            // 
            // NoteObjListView
            // 
            this.NoteObjListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderObject});
            this.NoteObjListView.FullRowSelect = true;
            this.NoteObjListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.NoteObjListView.HideSelection = false;
            this.NoteObjListView.LabelEdit = true;
            this.NoteObjListView.Location = new System.Drawing.Point(10, 255);
            this.NoteObjListView.m_nDropIndex = 0;
            this.NoteObjListView.Name = "NoteObjListView";
            this.NoteObjListView.Size = new System.Drawing.Size(196, 100);
            this.NoteObjListView.TabIndex = 10;
            this.NoteObjListView.UseCompatibleStateImageBehavior = false;
            this.NoteObjListView.View = System.Windows.Forms.View.Details;
            this.NoteObjListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.NoteObjListView_AfterLabelEdit);
            this.NoteObjListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ListView_BeforeLabelEdit);
            this.NoteObjListView.SelectedIndexChanged += new System.EventHandler(this.NoteObjListView_SelectedIndexChanged);
            // 
            // columnHeaderObject
            // 
            this.columnHeaderObject.Text = "NoteObject";
            this.columnHeaderObject.Width = 174;
            // 
            // FsFrame
            // 
            this.FsFrame.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.FsFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FsFrame.Controls.Add(this.fspBorder);
            this.FsFrame.Location = new System.Drawing.Point(213, 50);
            this.FsFrame.Name = "FsFrame";
            this.FsFrame.Size = new System.Drawing.Size(433, 168);
            this.FsFrame.TabIndex = 18;
            // 
            // fspBorder
            // 
            this.fspBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.fspBorder.Location = new System.Drawing.Point(106, 10);
            this.fspBorder.Name = "fspBorder";
            this.fspBorder.Size = new System.Drawing.Size(215, 144);
            this.fspBorder.TabIndex = 1;
            // 
            // m_ListView
            // 
            this.m_ListView.LabelEdit = true;
            this.m_ListView.LargeImageList = this.ThemeImgList;
            this.m_ListView.Location = new System.Drawing.Point(8, 50);
            this.m_ListView.m_nDropIndex = 0;
            this.m_ListView.Name = "m_ListView";
            this.m_ListView.OwnerDraw = true;
            this.m_ListView.Size = new System.Drawing.Size(218, 300);
            this.m_ListView.TabIndex = 19;
            this.m_ListView.UseCompatibleStateImageBehavior = false;
            this.m_ListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_ListView_AfterLabelEdit);
            this.m_ListView.SelectedIndexChanged += new System.EventHandler(this.m_ListView_SelectedIndexChanged);
            this.m_ListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_ListView_KeyUp);
            this.m_ListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_ListView_MouseUp);
            // 
            // ThemeImgList
            // 
            this.ThemeImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ThemeImgList.ImageSize = new System.Drawing.Size(172, 102);
            this.ThemeImgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // EditNoteWnd
            // 
            this.EditNoteWnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.EditNoteWnd.ImeMode = System.Windows.Forms.ImeMode.On;
            this.EditNoteWnd.ImgReferencePath = "\\images";
            this.EditNoteWnd.Location = new System.Drawing.Point(285, 239);
            this.EditNoteWnd.Name = "EditNoteWnd";
            this.EditNoteWnd.ReferencePath = "\\video\\fs";
            this.EditNoteWnd.Size = new System.Drawing.Size(150, 150);
            this.EditNoteWnd.SlideDisplayPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.EditNoteWnd.TabIndex = 20;
            // 
            // frmThemeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 428);
            this.Controls.Add(this.EditNoteWnd);
            this.Controls.Add(this.m_ListView);
            this.Controls.Add(this.FsFrame);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.ToolBar);
            this.Icon = global::PowerCam.Properties.Resources.e10;
            this.MaximizeBox = false;
            this.Name = "frmThemeEditor";
            this.Text = "frmThemeEditor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmThemeEditor_FormClosing);
            this.Load += new System.EventHandler(this.frmThemeEditor_Load);
            this.Resize += new System.EventHandler(this.frmThemeEditor_Resize);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.RightPanel.ResumeLayout(false);
            this.RightPanel.PerformLayout();
            this.NoteToolPanel.ResumeLayout(false);
            this.panelFontColor.ResumeLayout(false);
            this.panelFontAlignment.ResumeLayout(false);
            this.panelFontStyle.ResumeLayout(false);
            this.panelFontSize.ResumeLayout(false);
            this.FsFrame.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
