namespace NoteEditEngine
{
    partial class BaseEditWnd
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CutNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GroupNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UngroupNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.BringToFrontItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SendToBackItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BringForwardItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SendBackwardItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ObjPropertyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitModeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitWidthItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitHeightItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StretchFitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitSlideResolutionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeAspectRatioToOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.TeacherVideoHideItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TeacherVideoShowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteTeacherKeyframeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetTeacherPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoObjectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoZoomItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TestRotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChromaKeyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangePicItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SetDefaultNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AudioVolumeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectTemplateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SwitchObjLayerItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.IBeamTimer = new System.Timers.Timer();
            this.AudioUniqueItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AudioCancelUniqueItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsPictureItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDalvoTroThemeTeacherMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDalvoTroTeacherChromakey = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDalvoTroThemeFSMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDalvoTroFSChromakey = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IBeamTimer)).BeginInit();
            this.mnuDalvoTroThemeTeacherMenu.SuspendLayout();
            this.mnuDalvoTroThemeFSMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuContextMenu
            // 
            this.mnuContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CutNoteItem,
            this.CopyNoteItem,
            this.PasteNoteItem,
            this.RemoveNoteItem,
            this.toolStripSeparator1,
            this.GroupNoteItem,
            this.UngroupNoteItem,
            this.toolStripSeparator6,
            this.BringToFrontItem,
            this.SendToBackItem,
            this.toolStripSeparator2,
            this.BringForwardItem,
            this.SendBackwardItem,
            this.toolStripSeparator3,
            this.ObjPropertyItem,
            this.ChangePicItem,
            this.FitModeItem,
            this.FitSlideResolutionItem,
            this.ChangeAspectRatioToOriginal,
            this.toolStripSeparator4,
            this.TeacherVideoHideItem,
            this.TeacherVideoShowItem,
            this.DeleteTeacherKeyframeItem,
            this.ResetTeacherPosition,
            this.VideoObjectItem,
            this.VideoZoomItem,
            this.TestRotateMenuItem,
            this.ChromaKeyItem,
            this.toolStripSeparator5,
            this.SetDefaultNoteItem,
            this.AudioUniqueItem,
            this.AudioCancelUniqueItem,
            this.AudioVolumeItem,
            this.SelectTemplateItem,
            this.SwitchObjLayerItem,
            this.SaveAsPictureItem});
            this.mnuContextMenu.Name = "ContextMenu";
            this.mnuContextMenu.Size = new System.Drawing.Size(209, 678);
            // 
            // CutNoteItem
            // 
            this.CutNoteItem.Name = "CutNoteItem";
            this.CutNoteItem.Size = new System.Drawing.Size(208, 22);
            this.CutNoteItem.Text = "Cut";
            this.CutNoteItem.Click += new System.EventHandler(this.CutNoteItem_Click);
            // 
            // CopyNoteItem
            // 
            this.CopyNoteItem.Name = "CopyNoteItem";
            this.CopyNoteItem.Size = new System.Drawing.Size(208, 22);
            this.CopyNoteItem.Text = "Copy";
            this.CopyNoteItem.Click += new System.EventHandler(this.CopyNoteItem_Click);
            // 
            // PasteNoteItem
            // 
            this.PasteNoteItem.Name = "PasteNoteItem";
            this.PasteNoteItem.Size = new System.Drawing.Size(208, 22);
            this.PasteNoteItem.Text = "Paste";
            this.PasteNoteItem.Click += new System.EventHandler(this.PasteNoteItem_Click);
            // 
            // RemoveNoteItem
            // 
            this.RemoveNoteItem.Name = "RemoveNoteItem";
            this.RemoveNoteItem.Size = new System.Drawing.Size(208, 22);
            this.RemoveNoteItem.Text = "Remove";
            this.RemoveNoteItem.Click += new System.EventHandler(this.RemoveNoteItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // GroupNoteItem
            // 
            this.GroupNoteItem.Name = "GroupNoteItem";
            this.GroupNoteItem.Size = new System.Drawing.Size(208, 22);
            this.GroupNoteItem.Text = "GroupNote";
            this.GroupNoteItem.Click += new System.EventHandler(this.GroupNoteItem_Click);
            // 
            // UngroupNoteItem
            // 
            this.UngroupNoteItem.Name = "UngroupNoteItem";
            this.UngroupNoteItem.Size = new System.Drawing.Size(208, 22);
            this.UngroupNoteItem.Text = "UngroupNote";
            this.UngroupNoteItem.Click += new System.EventHandler(this.UngroupNoteItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(205, 6);
            // 
            // BringToFrontItem
            // 
            this.BringToFrontItem.Name = "BringToFrontItem";
            this.BringToFrontItem.Size = new System.Drawing.Size(208, 22);
            this.BringToFrontItem.Text = "移到最上層";
            this.BringToFrontItem.Click += new System.EventHandler(this.BringToFrontItem_Click);
            // 
            // SendToBackItem
            // 
            this.SendToBackItem.Name = "SendToBackItem";
            this.SendToBackItem.Size = new System.Drawing.Size(208, 22);
            this.SendToBackItem.Text = "移到最下層";
            this.SendToBackItem.Click += new System.EventHandler(this.SendToBackItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(205, 6);
            // 
            // BringForwardItem
            // 
            this.BringForwardItem.Name = "BringForwardItem";
            this.BringForwardItem.Size = new System.Drawing.Size(208, 22);
            this.BringForwardItem.Text = "上移一層";
            this.BringForwardItem.Click += new System.EventHandler(this.BringForwardItem_Click);
            // 
            // SendBackwardItem
            // 
            this.SendBackwardItem.Name = "SendBackwardItem";
            this.SendBackwardItem.Size = new System.Drawing.Size(208, 22);
            this.SendBackwardItem.Text = "下移一層";
            this.SendBackwardItem.Click += new System.EventHandler(this.SendBackwardItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(205, 6);
            // 
            // ObjPropertyItem
            // 
            this.ObjPropertyItem.Name = "ObjPropertyItem";
            this.ObjPropertyItem.Size = new System.Drawing.Size(208, 22);
            this.ObjPropertyItem.Text = "物件格式";
            this.ObjPropertyItem.Click += new System.EventHandler(this.ObjPropertyItem_Click);
            // 
            // FitModeItem
            // 
            this.FitModeItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FitWidthItem,
            this.FitHeightItem,
            this.StretchFitItem});
            this.FitModeItem.Name = "FitModeItem";
            this.FitModeItem.Size = new System.Drawing.Size(208, 22);
            this.FitModeItem.Text = "fit 模式";
            // 
            // FitWidthItem
            // 
            this.FitWidthItem.Name = "FitWidthItem";
            this.FitWidthItem.Size = new System.Drawing.Size(124, 22);
            this.FitWidthItem.Text = "對齊寬度";
            this.FitWidthItem.Click += new System.EventHandler(this.FitWidthItem_Click);
            // 
            // FitHeightItem
            // 
            this.FitHeightItem.Name = "FitHeightItem";
            this.FitHeightItem.Size = new System.Drawing.Size(124, 22);
            this.FitHeightItem.Text = "對齊高度";
            this.FitHeightItem.Click += new System.EventHandler(this.FitHeightItem_Click);
            // 
            // StretchFitItem
            // 
            this.StretchFitItem.Name = "StretchFitItem";
            this.StretchFitItem.Size = new System.Drawing.Size(124, 22);
            this.StretchFitItem.Text = "填滿";
            this.StretchFitItem.Click += new System.EventHandler(this.StretchFitItem_Click);
            // 
            // FitSlideResolutionItem
            // 
            this.FitSlideResolutionItem.Name = "FitSlideResolutionItem";
            this.FitSlideResolutionItem.Size = new System.Drawing.Size(208, 22);
            this.FitSlideResolutionItem.Text = "依比例 fit 教材解析度";
            this.FitSlideResolutionItem.Click += new System.EventHandler(this.FitSlideResolutionItem_Click);
            // 
            // ChangeAspectRatioToOriginal
            // 
            this.ChangeAspectRatioToOriginal.Name = "ChangeAspectRatioToOriginal";
            this.ChangeAspectRatioToOriginal.Size = new System.Drawing.Size(208, 22);
            this.ChangeAspectRatioToOriginal.Text = "依比例 fit 教材解析度";
            this.ChangeAspectRatioToOriginal.Click += new System.EventHandler(this.ChangeAspectRatioToOriginal_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(205, 6);
            // 
            // TeacherVideoHideItem
            // 
            this.TeacherVideoHideItem.Name = "TeacherVideoHideItem";
            this.TeacherVideoHideItem.Size = new System.Drawing.Size(208, 22);
            this.TeacherVideoHideItem.Text = "消失一下吧，講師";
            this.TeacherVideoHideItem.Click += new System.EventHandler(this.TeacherVideoHideItem_Click);
            // 
            // TeacherVideoShowItem
            // 
            this.TeacherVideoShowItem.Name = "TeacherVideoShowItem";
            this.TeacherVideoShowItem.Size = new System.Drawing.Size(208, 22);
            this.TeacherVideoShowItem.Text = "出來吧，講師";
            this.TeacherVideoShowItem.Click += new System.EventHandler(this.TeacherVideoShowItem_Click);
            // 
            // DeleteTeacherKeyframeItem
            // 
            this.DeleteTeacherKeyframeItem.Name = "DeleteTeacherKeyframeItem";
            this.DeleteTeacherKeyframeItem.Size = new System.Drawing.Size(208, 22);
            this.DeleteTeacherKeyframeItem.Text = "刪除這點的講師位置設定";
            this.DeleteTeacherKeyframeItem.Click += new System.EventHandler(this.DeleteTeacherKeyframeItem_Click);
            // 
            // ResetTeacherPosition
            // 
            this.ResetTeacherPosition.Name = "ResetTeacherPosition";
            this.ResetTeacherPosition.Size = new System.Drawing.Size(208, 22);
            this.ResetTeacherPosition.Text = "ResetTeacherPosition";
            this.ResetTeacherPosition.Click += new System.EventHandler(this.ResetVideoPosition_Click);
            // 
            // VideoObjectItem
            // 
            this.VideoObjectItem.Name = "VideoObjectItem";
            this.VideoObjectItem.Size = new System.Drawing.Size(208, 22);
            this.VideoObjectItem.Text = "Fs Object";
            this.VideoObjectItem.Click += new System.EventHandler(this.VideoObjectItem_Click);
            // 
            // VideoZoomItem
            // 
            this.VideoZoomItem.Name = "VideoZoomItem";
            this.VideoZoomItem.Size = new System.Drawing.Size(208, 22);
            this.VideoZoomItem.Text = "Zoom Video";
            this.VideoZoomItem.Visible = false;
            this.VideoZoomItem.Click += new System.EventHandler(this.VideoZoomItem_Click);
            // 
            // TestRotateMenuItem
            // 
            this.TestRotateMenuItem.Name = "TestRotateMenuItem";
            this.TestRotateMenuItem.Size = new System.Drawing.Size(208, 22);
            this.TestRotateMenuItem.Text = "想試轉看看嗎?";
            this.TestRotateMenuItem.Visible = false;
            this.TestRotateMenuItem.Click += new System.EventHandler(this.TestRotateMenuItem_Click);
            // 
            // ChromaKeyItem
            // 
            this.ChromaKeyItem.Name = "ChromaKeyItem";
            this.ChromaKeyItem.Size = new System.Drawing.Size(208, 22);
            this.ChromaKeyItem.Text = "去背";
            this.ChromaKeyItem.Click += new System.EventHandler(this.ChromaKeyItem_Click);
            // 
            // ChangePicItem
            // 
            this.ChangePicItem.Name = "ChangePicItem";
            this.ChangePicItem.Size = new System.Drawing.Size(208, 22);
            this.ChangePicItem.Text = "ChangePicItem";
            this.ChangePicItem.Click += new System.EventHandler(this.ChangePicItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(205, 6);
            // 
            // SetDefaultNoteItem
            // 
            this.SetDefaultNoteItem.Name = "SetDefaultNoteItem";
            this.SetDefaultNoteItem.Size = new System.Drawing.Size(208, 22);
            this.SetDefaultNoteItem.Text = "設為新物件的預設值";
            this.SetDefaultNoteItem.Click += new System.EventHandler(this.SetDefaultNoteItem_Click);
            // 
            // AudioVolumeItem
            // 
            this.AudioVolumeItem.Name = "AudioVolumeItem";
            this.AudioVolumeItem.Size = new System.Drawing.Size(208, 22);
            this.AudioVolumeItem.Text = "調整聲音 (阿德專用)";
            this.AudioVolumeItem.Click += new System.EventHandler(this.AudioVolumeItem_Click);
            // 
            // SelectTemplateItem
            // 
            this.SelectTemplateItem.Name = "SelectTemplateItem";
            this.SelectTemplateItem.Size = new System.Drawing.Size(208, 22);
            this.SelectTemplateItem.Text = "SelectTemplate";
            this.SelectTemplateItem.Click += new System.EventHandler(this.SelectTemplateItem_Click);
            // 
            // SwitchObjLayerItem
            // 
            this.SwitchObjLayerItem.Name = "SwitchObjLayerItem";
            this.SwitchObjLayerItem.Size = new System.Drawing.Size(208, 22);
            this.SwitchObjLayerItem.Text = "SwitchObjLayer";
            this.SwitchObjLayerItem.Click += new System.EventHandler(this.SwitchObjLayerItem_Click);
            // 
            // OpenImageDialog
            // 
            this.OpenImageDialog.Filter = "Image File (*.png;*.bmp;*.jpg;*.jpeg)|*.png;*.bmp;*.jpg;*.jpeg";
            // 
            // IBeamTimer
            // 
            this.IBeamTimer.Interval = 500;
            this.IBeamTimer.SynchronizingObject = this;
            this.IBeamTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.IBeamTimer_Elapsed);
            // 
            // AudioUniqueItem
            // 
            this.AudioUniqueItem.Name = "AudioUniqueItem";
            this.AudioUniqueItem.Size = new System.Drawing.Size(208, 22);
            this.AudioUniqueItem.Text = "AudioUnique";
            this.AudioUniqueItem.Click += new System.EventHandler(this.AudioUniqueItem_Click);
            // 
            // AudioCancelUniqueItem
            // 
            this.AudioCancelUniqueItem.Name = "AudioCancelUniqueItem";
            this.AudioCancelUniqueItem.Size = new System.Drawing.Size(208, 22);
            this.AudioCancelUniqueItem.Text = "AudioCancelUnique";
            this.AudioCancelUniqueItem.Click += new System.EventHandler(this.AudioCancelUniqueItem_Click);
            // 
            // SaveAsPictureItem
            // 
            this.SaveAsPictureItem.Name = "SaveAsPictureItem";
            this.SaveAsPictureItem.Size = new System.Drawing.Size(208, 22);
            this.SaveAsPictureItem.Text = "Save As Picture";
            this.SaveAsPictureItem.Click += new System.EventHandler(this.SaveAsPictureItem_Click);
            // 
            // mnuDalvoTroThemeTeacherMenu
            // 
            this.mnuDalvoTroThemeTeacherMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDalvoTroTeacherChromakey});
            this.mnuDalvoTroThemeTeacherMenu.Name = "mnuDalvoTroThemeTeacherMenu";
            this.mnuDalvoTroThemeTeacherMenu.Size = new System.Drawing.Size(125, 26);
            // 
            // mnuDalvoTroTeacherChromakey
            // 
            this.mnuDalvoTroTeacherChromakey.Name = "mnuDalvoTroTeacherChromakey";
            this.mnuDalvoTroTeacherChromakey.Size = new System.Drawing.Size(124, 22);
            this.mnuDalvoTroTeacherChromakey.Text = "講師去背";
            this.mnuDalvoTroTeacherChromakey.Click += new System.EventHandler(this.mnuDalvoTroTeacherChromakey_Click);
            // 
            // mnuDalvoTroThemeFSMenu
            // 
            this.mnuDalvoTroThemeFSMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDalvoTroFSChromakey});
            this.mnuDalvoTroThemeFSMenu.Name = "mnuDalvoTroThemeTeacherMenu";
            this.mnuDalvoTroThemeFSMenu.Size = new System.Drawing.Size(153, 48);
            // 
            // mnuDalvoTroFSChromakey
            // 
            this.mnuDalvoTroFSChromakey.Name = "mnuDalvoTroFSChromakey";
            this.mnuDalvoTroFSChromakey.Size = new System.Drawing.Size(152, 22);
            this.mnuDalvoTroFSChromakey.Text = "影片去背";
            this.mnuDalvoTroFSChromakey.Click += new System.EventHandler(this.mnuDalvoTroFSChromakey_Click);
            // 
            // BaseEditWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.DoubleBuffered = true;            
            this.Name = "BaseEditWnd";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BaseEditWnd_Paint);
            this.DoubleClick += new System.EventHandler(this.BaseEditWnd_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseEditWnd_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BaseEditWnd_KeyUp);
            this.Leave += new System.EventHandler(this.BaseEditWnd_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BaseEditWnd_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BaseEditWnd_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BaseEditWnd_MouseUp);
            this.mnuContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IBeamTimer)).EndInit();
            this.mnuDalvoTroThemeTeacherMenu.ResumeLayout(false);
            this.mnuDalvoTroThemeFSMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ContextMenuStrip mnuContextMenu;
        protected System.Windows.Forms.ToolStripMenuItem BringToFrontItem;
        protected System.Windows.Forms.ToolStripMenuItem SendToBackItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripMenuItem BringForwardItem;
        protected System.Windows.Forms.ToolStripMenuItem SendBackwardItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        protected System.Windows.Forms.ToolStripMenuItem ObjPropertyItem;
        protected System.Windows.Forms.OpenFileDialog OpenImageDialog;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected System.Windows.Forms.ToolStripMenuItem TeacherVideoHideItem;
        protected System.Windows.Forms.ToolStripMenuItem TeacherVideoShowItem;
        protected System.Windows.Forms.ToolStripMenuItem DeleteTeacherKeyframeItem;
        protected System.Windows.Forms.ToolStripMenuItem ResetTeacherPosition;
        protected System.Windows.Forms.ToolStripMenuItem VideoObjectItem;
        protected System.Windows.Forms.ToolStripMenuItem TestRotateMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem SetDefaultNoteItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        protected System.Windows.Forms.ToolStripMenuItem FitSlideResolutionItem;
        protected System.Windows.Forms.ToolStripMenuItem ChangeAspectRatioToOriginal;
        protected System.Windows.Forms.ToolStripMenuItem ChromaKeyItem;
        protected System.Windows.Forms.ToolStripMenuItem AudioVolumeItem;
        protected System.Windows.Forms.ToolStripMenuItem SelectTemplateItem;
        protected System.Windows.Forms.ToolStripMenuItem CutNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem CopyNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem PasteNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem RemoveNoteItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        protected System.Windows.Forms.ToolStripMenuItem FitModeItem;
        protected System.Windows.Forms.ToolStripMenuItem FitWidthItem;
        protected System.Windows.Forms.ToolStripMenuItem FitHeightItem;
        protected System.Windows.Forms.ToolStripMenuItem StretchFitItem;
        protected System.Windows.Forms.ToolStripMenuItem SwitchObjLayerItem;
        protected System.Timers.Timer IBeamTimer;
        protected System.Windows.Forms.ToolStripMenuItem GroupNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem UngroupNoteItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        protected System.Windows.Forms.ToolStripMenuItem AudioUniqueItem;
        protected System.Windows.Forms.ToolStripMenuItem AudioCancelUniqueItem;
        protected System.Windows.Forms.ToolStripMenuItem VideoZoomItem;
        protected System.Windows.Forms.ToolStripMenuItem ChangePicItem;
        protected System.Windows.Forms.ToolStripMenuItem SaveAsPictureItem;
        private System.Windows.Forms.ContextMenuStrip mnuDalvoTroThemeTeacherMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDalvoTroTeacherChromakey;
        private System.Windows.Forms.ContextMenuStrip mnuDalvoTroThemeFSMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuDalvoTroFSChromakey;
    }
}
