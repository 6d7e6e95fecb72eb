namespace NoteEditEngine
{
    partial class BaseEditWnd
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.CutNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PasteNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GroupNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UngroupNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BringToFrontItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SendToBackItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BringForwardItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SendBackwardItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ObjPropertyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitSlideResolutionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeAspectRatioToOriginal = new System.Windows.Forms.ToolStripMenuItem();
            this.TeacherVideoHideItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TeacherVideoShowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteTeacherKeyframeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetTeacherPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoObjectItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChromaKeyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AudioUniqueItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AudioCancelUniqueItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AudioVolumeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetDefaultNoteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectTemplateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitModeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitWidthItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FitHeightItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StretchFitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangePicItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsPictureItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NotePopupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NotePopupMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuItem1
            // 
            this.MenuItem1.Name = "MenuItem1";
            this.MenuItem1.Size = new System.Drawing.Size(6, 4);
            // 
            // CutNoteItem
            // 
            this.CutNoteItem.Image = global::NoteEditEngine.Properties.Resources.cut;
            this.CutNoteItem.Name = "CutNoteItem";
            this.CutNoteItem.Size = new System.Drawing.Size(195, 22);
            this.CutNoteItem.Text = "剪下物件";
            this.CutNoteItem.Click += new System.EventHandler(this.CutNoteOnClick);
            // 
            // CopyNoteItem
            // 
            this.CopyNoteItem.Image = global::NoteEditEngine.Properties.Resources.copy;
            this.CopyNoteItem.Name = "CopyNoteItem";
            this.CopyNoteItem.Size = new System.Drawing.Size(195, 22);
            this.CopyNoteItem.Text = "複製物件";
            this.CopyNoteItem.Click += new System.EventHandler(this.CopyNoteOnClick);
            // 
            // PasteNoteItem
            // 
            this.PasteNoteItem.Image = global::NoteEditEngine.Properties.Resources.paste;
            this.PasteNoteItem.Name = "PasteNoteItem";
            this.PasteNoteItem.Size = new System.Drawing.Size(195, 22);
            this.PasteNoteItem.Text = "貼上物件";
            this.PasteNoteItem.Click += new System.EventHandler(this.PasteNoteOnClick);
            // 
            // RemoveNoteItem
            // 
            this.RemoveNoteItem.Image = global::NoteEditEngine.Properties.Resources.remove;
            this.RemoveNoteItem.Name = "RemoveNoteItem";
            this.RemoveNoteItem.Size = new System.Drawing.Size(195, 22);
            this.RemoveNoteItem.Text = "移除物件";
            this.RemoveNoteItem.Click += new System.EventHandler(this.RemoveNoteOnClick);
            // 
            // Separator1
            // 
            this.Separator1.Name = "Separator1";
            this.Separator1.Size = new System.Drawing.Size(192, 6);
            this.Separator1.Click += new System.EventHandler(this.Separator1_Click);
            // 
            // GroupNoteItem
            // 
            this.GroupNoteItem.Name = "GroupNoteItem";
            this.GroupNoteItem.Size = new System.Drawing.Size(195, 22);
            this.GroupNoteItem.Text = "組成群組";
            this.GroupNoteItem.Click += new System.EventHandler(this.GroupItemClick);
            // 
            // UngroupNoteItem
            // 
            this.UngroupNoteItem.Name = "UngroupNoteItem";
            this.UngroupNoteItem.Size = new System.Drawing.Size(195, 22);
            this.UngroupNoteItem.Text = "解除群組";
            this.UngroupNoteItem.Click += new System.EventHandler(this.UngroupItemClick);
            // 
            // Separator2
            // 
            this.Separator2.Name = "Separator2";
            this.Separator2.Size = new System.Drawing.Size(192, 6);
            // 
            // BringToFrontItem
            // 
            this.BringToFrontItem.Name = "BringToFrontItem";
            this.BringToFrontItem.Size = new System.Drawing.Size(195, 22);
            this.BringToFrontItem.Text = "移到最上層";
            this.BringToFrontItem.Click += new System.EventHandler(this.BringToFrontClick);
            // 
            // SendToBackItem
            // 
            this.SendToBackItem.Name = "SendToBackItem";
            this.SendToBackItem.Size = new System.Drawing.Size(195, 22);
            this.SendToBackItem.Text = "移到最底層";
            this.SendToBackItem.Click += new System.EventHandler(this.SendToBackClick);
            // 
            // BringForwardItem
            // 
            this.BringForwardItem.Name = "BringForwardItem";
            this.BringForwardItem.Size = new System.Drawing.Size(195, 22);
            this.BringForwardItem.Text = "往上移一層";
            this.BringForwardItem.Click += new System.EventHandler(this.BringForwardClick);
            // 
            // SendBackwardItem
            // 
            this.SendBackwardItem.Name = "SendBackwardItem";
            this.SendBackwardItem.Size = new System.Drawing.Size(195, 22);
            this.SendBackwardItem.Text = "往下移一層";
            this.SendBackwardItem.Click += new System.EventHandler(this.SendBackwardClick);
            // 
            // Separator3
            // 
            this.Separator3.Name = "Separator3";
            this.Separator3.Size = new System.Drawing.Size(192, 6);
            // 
            // ObjPropertyItem
            // 
            this.ObjPropertyItem.Image = global::NoteEditEngine.Properties.Resources.property;
            this.ObjPropertyItem.Name = "ObjPropertyItem";
            this.ObjPropertyItem.Size = new System.Drawing.Size(195, 22);
            this.ObjPropertyItem.Text = "物件屬性";
            this.ObjPropertyItem.Click += new System.EventHandler(this.ObjPropertyClick);
            // 
            // FitSlideResolutionItem
            // 
            this.FitSlideResolutionItem.Name = "FitSlideResolutionItem";
            this.FitSlideResolutionItem.Size = new System.Drawing.Size(195, 22);
            this.FitSlideResolutionItem.Text = "調整大小符合原始教材";
            this.FitSlideResolutionItem.Click += new System.EventHandler(this.FitSlideResolutionClick);
            // 
            // ChangeAspectRatioToOriginal
            // 
            this.ChangeAspectRatioToOriginal.Name = "ChangeAspectRatioToOriginal";
            this.ChangeAspectRatioToOriginal.Size = new System.Drawing.Size(195, 22);
            this.ChangeAspectRatioToOriginal.Text = "調整為原始比例";
            this.ChangeAspectRatioToOriginal.Click += new System.EventHandler(this.ChangeAspectRatioToOriginalClick);
            // 
            // TeacherVideoHideItem
            // 
            this.TeacherVideoHideItem.Name = "TeacherVideoHideItem";
            this.TeacherVideoHideItem.Size = new System.Drawing.Size(195, 22);
            this.TeacherVideoHideItem.Text = "隱藏這一頁的老師視訊";
            this.TeacherVideoHideItem.Click += new System.EventHandler(this.TeacherVideoHideItemOnClick);
            // 
            // TeacherVideoShowItem
            // 
            this.TeacherVideoShowItem.Name = "TeacherVideoShowItem";
            this.TeacherVideoShowItem.Size = new System.Drawing.Size(195, 22);
            this.TeacherVideoShowItem.Text = "重新顯示老師視訊";
            this.TeacherVideoShowItem.Click += new System.EventHandler(this.TeacherVideoShowItemOnClick);
            // 
            // DeleteTeacherKeyframeItem
            // 
            this.DeleteTeacherKeyframeItem.Name = "DeleteTeacherKeyframeItem";
            this.DeleteTeacherKeyframeItem.Size = new System.Drawing.Size(195, 22);
            this.DeleteTeacherKeyframeItem.Text = "刪除老師視訊動畫";
            this.DeleteTeacherKeyframeItem.Click += new System.EventHandler(this.DeleteTeacherKeyframeMenuClick);
            // 
            // ResetTeacherPosition
            // 
            this.ResetTeacherPosition.Name = "ResetTeacherPosition";
            this.ResetTeacherPosition.Size = new System.Drawing.Size(195, 22);
            this.ResetTeacherPosition.Text = "重置老師視訊大小與位置";
            this.ResetTeacherPosition.Click += new System.EventHandler(this.ResetTeacherPositionOnClick);
            // 
            // VideoObjectItem
            // 
            this.VideoObjectItem.Name = "VideoObjectItem";
            this.VideoObjectItem.Size = new System.Drawing.Size(195, 22);
            this.VideoObjectItem.Text = "躲入並替換物件";
            this.VideoObjectItem.Click += new System.EventHandler(this.VideoObjectItemOnClick);
            // 
            // ChromaKeyItem
            // 
            this.ChromaKeyItem.Name = "ChromaKeyItem";
            this.ChromaKeyItem.Size = new System.Drawing.Size(195, 22);
            this.ChromaKeyItem.Text = "設置這一頁是否需要去背景";
            // 
            // AudioUniqueItem
            // 
            this.AudioUniqueItem.Name = "AudioUniqueItem";
            this.AudioUniqueItem.Size = new System.Drawing.Size(195, 22);
            this.AudioUniqueItem.Text = "音效物件唯一化";
            this.AudioUniqueItem.Click += new System.EventHandler(this.AudioUniqueItemOnClick);
            // 
            // AudioCancelUniqueItem
            // 
            this.AudioCancelUniqueItem.Name = "AudioCancelUniqueItem";
            this.AudioCancelUniqueItem.Size = new System.Drawing.Size(195, 22);
            this.AudioCancelUniqueItem.Text = "取消音效物件唯一化";
            this.AudioCancelUniqueItem.Click += new System.EventHandler(this.AudioCancelUniqueItemOnClick);
            // 
            // AudioVolumeItem
            // 
            this.AudioVolumeItem.Name = "AudioVolumeItem";
            this.AudioVolumeItem.Size = new System.Drawing.Size(195, 22);
            this.AudioVolumeItem.Text = "設置音量";
            this.AudioVolumeItem.Click += new System.EventHandler(this.AudioVolumeItemOnClick);
            // 
            // SetDefaultNoteItem
            // 
            this.SetDefaultNoteItem.Name = "SetDefaultNoteItem";
            this.SetDefaultNoteItem.Size = new System.Drawing.Size(195, 22);
            this.SetDefaultNoteItem.Text = "設為預設格式";
            this.SetDefaultNoteItem.Click += new System.EventHandler(this.SetDefaultNoteOnClick);
            // 
            // SelectTemplateItem
            // 
            this.SelectTemplateItem.Name = "SelectTemplateItem";
            this.SelectTemplateItem.Size = new System.Drawing.Size(195, 22);
            this.SelectTemplateItem.Text = "選擇線條樣式";
            // 
            // FitModeItem
            // 
            this.FitModeItem.Name = "FitModeItem";
            this.FitModeItem.Size = new System.Drawing.Size(195, 22);
            this.FitModeItem.Text = "調整方式";
            // 
            // FitWidthItem
            // 
            this.FitWidthItem.Name = "FitWidthItem";
            this.FitWidthItem.Size = new System.Drawing.Size(195, 22);
            this.FitWidthItem.Text = "調整為物件寬度";
            this.FitWidthItem.Click += new System.EventHandler(this.FitWidthItemOnClick);
            // 
            // FitHeightItem
            // 
            this.FitHeightItem.Name = "FitHeightItem";
            this.FitHeightItem.Size = new System.Drawing.Size(195, 22);
            this.FitHeightItem.Text = "調整為物件高度";
            this.FitHeightItem.Click += new System.EventHandler(this.FitHeightItemOnClick);
            // 
            // StretchFitItem
            // 
            this.StretchFitItem.Name = "StretchFitItem";
            this.StretchFitItem.Size = new System.Drawing.Size(195, 22);
            this.StretchFitItem.Text = "伸展填滿物件";
            this.StretchFitItem.Click += new System.EventHandler(this.StretchFitOnClick);
            // 
            // ChangePicItem
            // 
            this.ChangePicItem.Name = "ChangePicItem";
            this.ChangePicItem.Size = new System.Drawing.Size(195, 22);
            this.ChangePicItem.Text = "變更圖片";
            this.ChangePicItem.Click += new System.EventHandler(this.ChangePicOnClick);
            // 
            // SaveAsPictureItem
            // 
            this.SaveAsPictureItem.Name = "SaveAsPictureItem";
            this.SaveAsPictureItem.Size = new System.Drawing.Size(195, 22);
            this.SaveAsPictureItem.Text = "另存新圖...";
            this.SaveAsPictureItem.Click += new System.EventHandler(this.SaveAsPictureOnClick);
            // 
            // NotePopupMenu
            // 
            this.NotePopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CutNoteItem,
            this.CopyNoteItem,
            this.PasteNoteItem,
            this.RemoveNoteItem,
            this.Separator1,
            this.GroupNoteItem,
            this.UngroupNoteItem,
            this.Separator2,
            this.BringToFrontItem,
            this.SendToBackItem,
            this.BringForwardItem,
            this.SendBackwardItem,
            this.Separator3,
            this.ObjPropertyItem,
            this.FitSlideResolutionItem,
            this.ChangeAspectRatioToOriginal,
            this.TeacherVideoHideItem,
            this.TeacherVideoShowItem,
            this.DeleteTeacherKeyframeItem,
            this.ResetTeacherPosition,
            this.VideoObjectItem,
            this.ChromaKeyItem,
            this.AudioUniqueItem,
            this.AudioCancelUniqueItem,
            this.AudioVolumeItem,
            this.SetDefaultNoteItem,
            this.SelectTemplateItem,
            this.FitModeItem,
            this.FitWidthItem,
            this.FitHeightItem,
            this.StretchFitItem,
            this.ChangePicItem,
            this.SaveAsPictureItem});
            this.NotePopupMenu.Name = "NotePopupMenu";
            this.NotePopupMenu.Size = new System.Drawing.Size(196, 648);
            this.NotePopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.NotePopupMenu_Popup);
            // 
            // BaseEditWnd
            // 
            this.ContextMenuStrip = this.NotePopupMenu;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseEditWnd_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BaseEditWnd_KeyUp);
            this.NotePopupMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected System.Windows.Forms.ToolStripMenuItem MenuItem1;
        protected System.Windows.Forms.ToolStripMenuItem CutNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem CopyNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem PasteNoteItem;
        protected System.Windows.Forms.ToolStripMenuItem RemoveNoteItem;
        private System.Windows.Forms.ToolStripSeparator Separator1;
        private System.Windows.Forms.ToolStripMenuItem GroupNoteItem;
        private System.Windows.Forms.ToolStripMenuItem UngroupNoteItem;
        private System.Windows.Forms.ToolStripSeparator Separator2;
        private System.Windows.Forms.ToolStripMenuItem BringToFrontItem;
        private System.Windows.Forms.ToolStripMenuItem SendToBackItem;
        private System.Windows.Forms.ToolStripMenuItem BringForwardItem;
        private System.Windows.Forms.ToolStripMenuItem SendBackwardItem;
        private System.Windows.Forms.ToolStripSeparator Separator3;
        private System.Windows.Forms.ToolStripMenuItem ObjPropertyItem;
        private System.Windows.Forms.ToolStripMenuItem FitSlideResolutionItem;
        private System.Windows.Forms.ToolStripMenuItem ChangeAspectRatioToOriginal;
        private System.Windows.Forms.ToolStripMenuItem TeacherVideoHideItem;
        private System.Windows.Forms.ToolStripMenuItem TeacherVideoShowItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteTeacherKeyframeItem;
        private System.Windows.Forms.ToolStripMenuItem ResetTeacherPosition;
        private System.Windows.Forms.ToolStripMenuItem VideoObjectItem;
        private System.Windows.Forms.ToolStripMenuItem ChromaKeyItem;
        private System.Windows.Forms.ToolStripMenuItem AudioUniqueItem;
        private System.Windows.Forms.ToolStripMenuItem AudioCancelUniqueItem;
        private System.Windows.Forms.ToolStripMenuItem AudioVolumeItem;
        private System.Windows.Forms.ToolStripMenuItem SetDefaultNoteItem;
        private System.Windows.Forms.ToolStripMenuItem SelectTemplateItem;
        private System.Windows.Forms.ToolStripMenuItem FitModeItem;
        private System.Windows.Forms.ToolStripMenuItem FitWidthItem;
        private System.Windows.Forms.ToolStripMenuItem FitHeightItem;
        private System.Windows.Forms.ToolStripMenuItem StretchFitItem;
        private System.Windows.Forms.ToolStripMenuItem ChangePicItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAsPictureItem;
        private System.Windows.Forms.ContextMenuStrip NotePopupMenu;



        #endregion
    }
}
