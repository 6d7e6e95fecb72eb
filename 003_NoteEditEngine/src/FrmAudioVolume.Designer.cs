namespace NoteEditEngine
{
    partial class FrmAudioVolume
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.VolumeSlider = new System.Windows.Forms.TrackBar();
            this.VolumeLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) (this.VolumeSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // VolumeSlider
            // 
            this.VolumeSlider.LargeChange = 50;
            this.VolumeSlider.Location = new System.Drawing.Point(12, 12);
            this.VolumeSlider.Maximum = 400;
            this.VolumeSlider.Name = "VolumeSlider";
            this.VolumeSlider.Size = new System.Drawing.Size(428, 45);
            this.VolumeSlider.SmallChange = 10;
            this.VolumeSlider.TabIndex = 0;
            this.VolumeSlider.TickFrequency = 50;
            this.VolumeSlider.Value = 100;
            this.VolumeSlider.ValueChanged += new System.EventHandler(this.VolumeSlider_ValueChanged);
            this.VolumeSlider.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VolumeSlider_KeyUp);
            this.VolumeSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VolumeSlider_MouseUp);
            // 
            // VolumeLbl
            // 
            this.VolumeLbl.Location = new System.Drawing.Point(446, 12);
            this.VolumeLbl.Name = "VolumeLbl";
            this.VolumeLbl.Size = new System.Drawing.Size(38, 23);
            this.VolumeLbl.TabIndex = 1;
            this.VolumeLbl.Text = "100%";
            this.VolumeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmAudioVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 60);
            this.Controls.Add(this.VolumeLbl);
            this.Controls.Add(this.VolumeSlider);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAudioVolume";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmAudioVolume";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize) (this.VolumeSlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TrackBar VolumeSlider;
        private System.Windows.Forms.Label VolumeLbl;
    }
}
