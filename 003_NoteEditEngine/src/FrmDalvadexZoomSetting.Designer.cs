namespace NoteEditEngine
{
    partial class FrmDalvadexZoomSetting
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
            this.ZoomRatioLbl = new System.Windows.Forms.Label();
            this.txtZoomRatio = new System.Windows.Forms.TextBox();
            this.ZoomWidthLbl = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.ZoomHeightLbl = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.PercentLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ZoomRatioLbl
            // 
            this.ZoomRatioLbl.AutoSize = true;
            this.ZoomRatioLbl.Location = new System.Drawing.Point(12, 9);
            this.ZoomRatioLbl.Name = "ZoomRatioLbl";
            this.ZoomRatioLbl.Size = new System.Drawing.Size(68, 12);
            this.ZoomRatioLbl.TabIndex = 0;
            this.ZoomRatioLbl.Text = "DisplayRatio:";
            // 
            // txtZoomRatio
            // 
            this.txtZoomRatio.Location = new System.Drawing.Point(86, 6);
            this.txtZoomRatio.MaxLength = 3;
            this.txtZoomRatio.Name = "txtZoomRatio";
            this.txtZoomRatio.Size = new System.Drawing.Size(31, 22);
            this.txtZoomRatio.TabIndex = 1;
            this.txtZoomRatio.Text = "100";
            this.txtZoomRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPress);
            this.txtZoomRatio.Leave += new System.EventHandler(this.txtZoomRatio_Leave);
            // 
            // ZoomWidthLbl
            // 
            this.ZoomWidthLbl.AutoSize = true;
            this.ZoomWidthLbl.Location = new System.Drawing.Point(12, 41);
            this.ZoomWidthLbl.Name = "ZoomWidthLbl";
            this.ZoomWidthLbl.Size = new System.Drawing.Size(37, 12);
            this.ZoomWidthLbl.TabIndex = 2;
            this.ZoomWidthLbl.Text = "Width:";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(55, 38);
            this.txtWidth.MaxLength = 4;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(35, 22);
            this.txtWidth.TabIndex = 3;
            this.txtWidth.Text = "1920";
            this.txtWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPress);
            this.txtWidth.Leave += new System.EventHandler(this.txtWidth_Leave);
            // 
            // ZoomHeightLbl
            // 
            this.ZoomHeightLbl.AutoSize = true;
            this.ZoomHeightLbl.Location = new System.Drawing.Point(96, 41);
            this.ZoomHeightLbl.Name = "ZoomHeightLbl";
            this.ZoomHeightLbl.Size = new System.Drawing.Size(39, 12);
            this.ZoomHeightLbl.TabIndex = 4;
            this.ZoomHeightLbl.Text = "Height:";
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(141, 38);
            this.txtHeight.MaxLength = 4;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(35, 22);
            this.txtHeight.TabIndex = 5;
            this.txtHeight.Text = "1080";
            this.txtHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPress);
            this.txtHeight.Leave += new System.EventHandler(this.txtHeight_Leave);
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(42, 66);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 6;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(123, 66);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // PercentLbl
            // 
            this.PercentLbl.AutoSize = true;
            this.PercentLbl.Location = new System.Drawing.Point(123, 9);
            this.PercentLbl.Name = "PercentLbl";
            this.PercentLbl.Size = new System.Drawing.Size(14, 12);
            this.PercentLbl.TabIndex = 8;
            this.PercentLbl.Text = "%";
            // 
            // FrmDalvadexZoomSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(211, 96);
            this.Controls.Add(this.PercentLbl);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.ZoomHeightLbl);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.ZoomWidthLbl);
            this.Controls.Add(this.txtZoomRatio);
            this.Controls.Add(this.ZoomRatioLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDalvadexZoomSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Zoom Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ZoomRatioLbl;
        private System.Windows.Forms.TextBox txtZoomRatio;
        private System.Windows.Forms.Label ZoomWidthLbl;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label ZoomHeightLbl;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Label PercentLbl;
    }
}
