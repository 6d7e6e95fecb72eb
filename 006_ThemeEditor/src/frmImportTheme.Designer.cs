namespace ThemeEditor
{
	partial class frmImportTheme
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblHint = new System.Windows.Forms.Label();
			this.m_ListView = new ThemeEditor.ThemeListView();
			this.ThemeImgList = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHint
			// 
			this.lblHint.AutoSize = true;
			this.lblHint.Location = new System.Drawing.Point(12, 9);
			this.lblHint.Name = "lblHint";
			this.lblHint.Text = "Select the themes to import:";
			// 
			// m_ListView
			// 
			this.m_ListView.LabelEdit = false;
			this.m_ListView.LargeImageList = this.ThemeImgList;
			this.m_ListView.Location = new System.Drawing.Point(12, 30);
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(396, 360);
			this.m_ListView.TabIndex = 0;
			this.m_ListView.UseCompatibleStateImageBehavior = false;
			this.m_ListView.SelectedIndexChanged += new System.EventHandler(this.m_ListView_SelectedIndexChanged);
			this.m_ListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_ListView_KeyUp);
			// 
			// ThemeImgList
			// 
			this.ThemeImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ThemeImgList.ImageSize = new System.Drawing.Size(172, 102);
			this.ThemeImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(252, 400);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(333, 400);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmImportTheme
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 437);
			this.Controls.Add(this.lblHint);
			this.Controls.Add(this.m_ListView);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportTheme";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Themes";
			this.Load += new System.EventHandler(this.frmImportTheme_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblHint;
		private ThemeEditor.ThemeListView m_ListView;
		private System.Windows.Forms.ImageList ThemeImgList;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
