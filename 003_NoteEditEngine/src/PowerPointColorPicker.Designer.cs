namespace NoteEditEngine
{
    partial class PowerPointColorPicker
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPointColorPicker));
            this.ThemeColorLbl = new System.Windows.Forms.Label();
            this.StandardColorLbl = new System.Windows.Forms.Label();
            this.OtherColorBtn = new BasicUtility.ImageButton();
            this.SuspendLayout();
            // 
            // ThemeColorLbl
            // 
            this.ThemeColorLbl.BackColor = System.Drawing.SystemColors.Control;
            this.ThemeColorLbl.Location = new System.Drawing.Point(2, 2);
            this.ThemeColorLbl.Name = "ThemeColorLbl";
            this.ThemeColorLbl.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.ThemeColorLbl.Size = new System.Drawing.Size(167, 21);
            this.ThemeColorLbl.TabIndex = 1;
            this.ThemeColorLbl.Text = "Default Color";
            this.ThemeColorLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StandardColorLbl
            // 
            this.StandardColorLbl.BackColor = System.Drawing.SystemColors.Control;
            this.StandardColorLbl.Location = new System.Drawing.Point(2, 110);
            this.StandardColorLbl.Name = "StandardColorLbl";
            this.StandardColorLbl.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.StandardColorLbl.Size = new System.Drawing.Size(167, 21);
            this.StandardColorLbl.TabIndex = 2;
            this.StandardColorLbl.Text = "Standard Color";
            this.StandardColorLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OtherColorBtn
            // 
            this.OtherColorBtn.BmpDisable = null;
            this.OtherColorBtn.BmpHover = ((System.Drawing.Bitmap)(resources.GetObject("OtherColorBtn.BmpHover")));
            this.OtherColorBtn.BmpNormal = ((System.Drawing.Bitmap)(resources.GetObject("OtherColorBtn.BmpNormal")));
            this.OtherColorBtn.BmpPress = ((System.Drawing.Bitmap)(resources.GetObject("OtherColorBtn.BmpPress")));
            this.OtherColorBtn.Location = new System.Drawing.Point(0, 148);
            this.OtherColorBtn.Name = "OtherColorBtn";
            this.OtherColorBtn.Padding = new System.Windows.Forms.Padding(30, 2, 0, 0);
            this.OtherColorBtn.Size = new System.Drawing.Size(170, 24);
            this.OtherColorBtn.TabIndex = 0;
            this.OtherColorBtn.Text = "OtherColorButton";
            this.OtherColorBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OtherColorBtn.UseVisualStyleBackColor = true;
            this.OtherColorBtn.Click += new System.EventHandler(this.OtherColorBtn_Click);
            // 
            // PowerPointColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.StandardColorLbl);
            this.Controls.Add(this.ThemeColorLbl);
            this.Controls.Add(this.OtherColorBtn);
            this.MaximumSize = new System.Drawing.Size(172, 175);
            this.MinimumSize = new System.Drawing.Size(172, 175);
            this.Name = "PowerPointColorPicker";
            this.Size = new System.Drawing.Size(172, 175);
            this.Load += new System.EventHandler(this.PowerPointColorPicker_Load);
            this.ResumeLayout(false);
        }

        private BasicUtility.ImageButton OtherColorBtn;
        private System.Windows.Forms.Label ThemeColorLbl;
        private System.Windows.Forms.Label StandardColorLbl;
    }
}
