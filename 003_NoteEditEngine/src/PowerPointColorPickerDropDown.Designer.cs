namespace NoteEditEngine
{
    partial class PowerPointColorPickerDropDown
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
            this.ColorPicker = new NoteEditEngine.PowerPointColorPicker();
            this.SuspendLayout();
            // 
            // ColorPicker
            // 
            this.ColorPicker.BackColor = System.Drawing.Color.White;
            this.ColorPicker.Location = new System.Drawing.Point(1, 1);
            this.ColorPicker.MaximumSize = new System.Drawing.Size(172, 175);
            this.ColorPicker.MinimumSize = new System.Drawing.Size(172, 175);
            this.ColorPicker.Name = "ColorPicker";
            this.ColorPicker.SelectedColor = System.Drawing.Color.Empty;
            this.ColorPicker.Size = new System.Drawing.Size(172, 175);
            this.ColorPicker.TabIndex = 0;
            this.ColorPicker.OnColorSelected += new System.EventHandler(this.ColorPicker_OnColorSelected);
            // 
            // PowerPointColorPickerDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(135)))), ((int)(((byte)(144)))));
            this.ClientSize = new System.Drawing.Size(174, 177);
            this.Controls.Add(this.ColorPicker);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PowerPointColorPickerDropDown";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PowerPointColorPickerDropDown";
            this.ResumeLayout(false);

        }

        #endregion

        private PowerPointColorPicker ColorPicker;
    }
}
