namespace NoteEditEngine
{
    partial class FrmChromaKey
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
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.YCbCrRadioBtn = new System.Windows.Forms.RadioButton();
            this.HSVRadioBtn = new System.Windows.Forms.RadioButton();
            this.vScrollBarLeft = new System.Windows.Forms.VScrollBar();
            this.hScrollBarLeft = new System.Windows.Forms.HScrollBar();
            this.hScrollBarRight = new System.Windows.Forms.HScrollBar();
            this.vScrollBarRight = new System.Windows.Forms.VScrollBar();
            this.SourceLbl = new System.Windows.Forms.Label();
            this.ResultLbl = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.TxtValueEdit = new System.Windows.Forms.TextBox();
            this.ZoomRatioCtrl = new ZoomCtrl();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(604, 428);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "確定";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(685, 428);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // YCbCrRadioBtn
            // 
            this.YCbCrRadioBtn.AutoSize = true;
            this.YCbCrRadioBtn.Checked = true;
            this.YCbCrRadioBtn.Location = new System.Drawing.Point(675, 384);
            this.YCbCrRadioBtn.Name = "YCbCrRadioBtn";
            this.YCbCrRadioBtn.Size = new System.Drawing.Size(57, 16);
            this.YCbCrRadioBtn.TabIndex = 2;
            this.YCbCrRadioBtn.TabStop = true;
            this.YCbCrRadioBtn.Text = "YCbCr";
            this.YCbCrRadioBtn.UseVisualStyleBackColor = true;
            this.YCbCrRadioBtn.Visible = false;
            this.YCbCrRadioBtn.Click += new System.EventHandler(this.YCbCrRadioBtn_Click);
            // 
            // HSVRadioBtn
            // 
            this.HSVRadioBtn.AutoSize = true;
            this.HSVRadioBtn.Location = new System.Drawing.Point(675, 406);
            this.HSVRadioBtn.Name = "HSVRadioBtn";
            this.HSVRadioBtn.Size = new System.Drawing.Size(45, 16);
            this.HSVRadioBtn.TabIndex = 3;
            this.HSVRadioBtn.Text = "HSV";
            this.HSVRadioBtn.UseVisualStyleBackColor = true;
            this.HSVRadioBtn.Visible = false;
            this.HSVRadioBtn.Click += new System.EventHandler(this.HSVRadioBtn_Click);
            // 
            // vScrollBarLeft
            // 
            this.vScrollBarLeft.Location = new System.Drawing.Point(374, 19);
            this.vScrollBarLeft.Name = "vScrollBarLeft";
            this.vScrollBarLeft.Size = new System.Drawing.Size(17, 273);
            this.vScrollBarLeft.TabIndex = 4;
            this.vScrollBarLeft.Visible = false;
            this.vScrollBarLeft.ValueChanged += new System.EventHandler(this.vScrollBarLeft_ValueChanged);
            // 
            // hScrollBarLeft
            // 
            this.hScrollBarLeft.Location = new System.Drawing.Point(5, 292);
            this.hScrollBarLeft.Name = "hScrollBarLeft";
            this.hScrollBarLeft.Size = new System.Drawing.Size(364, 17);
            this.hScrollBarLeft.TabIndex = 5;
            this.hScrollBarLeft.Visible = false;
            this.hScrollBarLeft.ValueChanged += new System.EventHandler(this.hScrollBarLeft_ValueChanged);
            // 
            // hScrollBarRight
            // 
            this.hScrollBarRight.Location = new System.Drawing.Point(391, 292);
            this.hScrollBarRight.Name = "hScrollBarRight";
            this.hScrollBarRight.Size = new System.Drawing.Size(364, 17);
            this.hScrollBarRight.TabIndex = 6;
            this.hScrollBarRight.Visible = false;
            this.hScrollBarRight.ValueChanged += new System.EventHandler(this.hScrollBarRight_ValueChanged);
            // 
            // vScrollBarRight
            // 
            this.vScrollBarRight.Location = new System.Drawing.Point(755, 19);
            this.vScrollBarRight.Name = "vScrollBarRight";
            this.vScrollBarRight.Size = new System.Drawing.Size(17, 273);
            this.vScrollBarRight.TabIndex = 7;
            this.vScrollBarRight.Visible = false;
            this.vScrollBarRight.ValueChanged += new System.EventHandler(this.vScrollBarRight_ValueChanged);
            // 
            // SourceLbl
            // 
            this.SourceLbl.Location = new System.Drawing.Point(10, 0);
            this.SourceLbl.Name = "SourceLbl";
            this.SourceLbl.Size = new System.Drawing.Size(200, 20);
            this.SourceLbl.TabIndex = 11;
            this.SourceLbl.Text = "label1";
            this.SourceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ResultLbl
            // 
            this.ResultLbl.Location = new System.Drawing.Point(411, 0);
            this.ResultLbl.Name = "ResultLbl";
            this.ResultLbl.Size = new System.Drawing.Size(200, 20);
            this.ResultLbl.TabIndex = 12;
            this.ResultLbl.Text = "label1";
            this.ResultLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(10, 317);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 13;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // TxtValueEdit
            // 
            this.TxtValueEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TxtValueEdit.Location = new System.Drawing.Point(12, 406);
            this.TxtValueEdit.MaxLength = 3;
            this.TxtValueEdit.Name = "TxtValueEdit";
            this.TxtValueEdit.Size = new System.Drawing.Size(30, 22);
            this.TxtValueEdit.TabIndex = 14;
            this.TxtValueEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TxtValueEdit.Visible = false;
            this.TxtValueEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtValueEdit_KeyPress);
            this.TxtValueEdit.Leave += new System.EventHandler(this.TxtValueEdit_Leave);
            // 
            // ZoomRatioCtrl
            // 
            this.ZoomRatioCtrl.BlockedMaxSize = 400;
            this.ZoomRatioCtrl.FitMode = true;
            this.ZoomRatioCtrl.Location = new System.Drawing.Point(491, 314);
            this.ZoomRatioCtrl.MaxPosition = 400;
            this.ZoomRatioCtrl.MinPosition = 50;
            this.ZoomRatioCtrl.Name = "ZoomRatioCtrl";
            this.ZoomRatioCtrl.Size = new System.Drawing.Size(269, 23);
            this.ZoomRatioCtrl.TabIndex = 9;
            this.ZoomRatioCtrl.Value = 100;
            this.ZoomRatioCtrl.FitModeChange += new System.EventHandler(this.ZoomRatioCtrl_FitModeChange);
            this.ZoomRatioCtrl.ValueChange += new System.EventHandler(this.ZoomRatioCtrl_ValueChange);
            // 
            // FrmChromaKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 462);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.ResultLbl);
            this.Controls.Add(this.SourceLbl);
            this.Controls.Add(this.ZoomRatioCtrl);
            this.Controls.Add(this.vScrollBarRight);
            this.Controls.Add(this.hScrollBarRight);
            this.Controls.Add(this.hScrollBarLeft);
            this.Controls.Add(this.vScrollBarLeft);
            this.Controls.Add(this.HSVRadioBtn);
            this.Controls.Add(this.YCbCrRadioBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.TxtValueEdit);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChromaKey";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmChromaKey";
            this.Load += new System.EventHandler(this.FrmChromaKey_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmChromaKey_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmChromaKey_MouseDown);
            this.MouseLeave += new System.EventHandler(this.FrmChromaKey_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmChromaKey_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.RadioButton YCbCrRadioBtn;
        private System.Windows.Forms.RadioButton HSVRadioBtn;
        private System.Windows.Forms.VScrollBar vScrollBarLeft;
        private System.Windows.Forms.HScrollBar hScrollBarLeft;
        private System.Windows.Forms.HScrollBar hScrollBarRight;
        private System.Windows.Forms.VScrollBar vScrollBarRight;
        private ZoomCtrl ZoomRatioCtrl;
        private System.Windows.Forms.Label SourceLbl;
        private System.Windows.Forms.Label ResultLbl;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox TxtValueEdit;
    }
}
