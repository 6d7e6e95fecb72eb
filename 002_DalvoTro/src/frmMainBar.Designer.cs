namespace DalvoTro
{
    partial class frmMainBar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditThemes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStartAni = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEndAni = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMediaEditMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCrop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.EditNoteWnd = new DalvoTro.DalvoTroNoteEditWnd();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuInsert});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(1024, 24);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuEditThemes,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuEditThemes
            // 
            this.mnuEditThemes.Name = "mnuEditThemes";
            this.mnuEditThemes.Text = "Edit &themes";
            this.mnuEditThemes.Click += new System.EventHandler(this.mnuEditThemes_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo,
            this.mnuStartAni,
            this.mnuEndAni,
            this.mnuCrop,
            this.mnuMediaEditMode});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuUndo.Text = "&Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuRedo.Text = "&Redo";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // mnuStartAni
            // 
            this.mnuStartAni.Name = "mnuStartAni";
            this.mnuStartAni.Text = "E&ntry animation...";
            this.mnuStartAni.Click += new System.EventHandler(this.mnuStartAni_Click);
            // 
            // mnuEndAni
            // 
            this.mnuEndAni.Name = "mnuEndAni";
            this.mnuEndAni.Text = "E&xit animation...";
            this.mnuEndAni.Click += new System.EventHandler(this.mnuEndAni_Click);
            // 
            // mnuCrop
            // 
            this.mnuCrop.Name = "mnuCrop";
            this.mnuCrop.Text = "&Crop";
            this.mnuCrop.Click += new System.EventHandler(this.mnuCrop_Click);
            // 
            // mnuMediaEditMode
            // 
            this.mnuMediaEditMode.CheckOnClick = true;
            this.mnuMediaEditMode.Name = "mnuMediaEditMode";
            this.mnuMediaEditMode.Text = "&Media edit mode";
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Text = "&Insert";
            // 
            // EditNoteWnd
            // 
            this.EditNoteWnd.Location = new System.Drawing.Point(0, 24);
            this.EditNoteWnd.Name = "EditNoteWnd";
            this.EditNoteWnd.Size = new System.Drawing.Size(1024, 640);
            this.EditNoteWnd.OnCroppingClickNone += new System.EventHandler(this.mnuCrop_Click);
            // 
            // frmMainBar
            // 
            this.ClientSize = new System.Drawing.Size(1024, 664);
            this.Controls.Add(this.EditNoteWnd);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "frmMainBar";
            this.Text = "DalvoTro";
            this.Load += new System.EventHandler(this.frmMainBar_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMainBar_FormClosed);
            this.Resize += new System.EventHandler(this.frmMainBar_Resize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuEditThemes;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        private System.Windows.Forms.ToolStripMenuItem mnuStartAni;
        private System.Windows.Forms.ToolStripMenuItem mnuEndAni;
        private System.Windows.Forms.ToolStripMenuItem mnuCrop;
        private System.Windows.Forms.ToolStripMenuItem mnuMediaEditMode;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private DalvoTro.DalvoTroNoteEditWnd EditNoteWnd;
    }
}
