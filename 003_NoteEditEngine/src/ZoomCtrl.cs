/*
 * Zoom bar user control that combines a percentage label, a slider and zoom out, zoom in and fit
 * buttons. Each button, slider or dialog change updates the label, clears fit mode and raises
 * ValueChange. The fit button sets fit mode and raises FitModeChange only on the switch from
 * manual zoom. The Value and FitMode setters raise no events themselves.
 */
namespace NoteEditEngine
{
    using BasicUtility;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ZoomCtrl : UserControl
    {
        private IContainer components;
        private bool m_bFitMode;
        private Label ZoomRatioLbl;
        private ImageButton ZoomOutBtn;
        private ImageButton ZoomInBtn;
        private ImageButton ZoomFitBtn;
        private ZoomSlider ZoomSlider;

        public event EventHandler FitModeChange;

        public event EventHandler ValueChange;

        public ZoomCtrl()
        {
            this.InitializeComponent();
            this.m_bFitMode = true;
        }

        private void zoomSlider_ValueChange(object sender, EventArgs e)
        {
            this.ZoomRatioLbl.Text = this.ZoomSlider.Value.ToString() + "%";
            this.m_bFitMode = false;
            if (this.ValueChange != null)
            {
                this.ValueChange(this, new EventArgs());
            }
        }

        private void ZoomOutBtn_Click(object sender, EventArgs e)
        {
            int num = this.ZoomSlider.Value;
            // Steps down to the previous multiple of 10, so 100 goes to 90 and 95 goes to 90.
            // ValueChange is raised only if the value moved.
            if ((this.ZoomSlider.Value % 10) == 0)
            {
                this.ZoomSlider.Value -= 10;
            }
            else
            {
                this.ZoomSlider.Value = (this.ZoomSlider.Value / 10) * 10;
            }
            this.ZoomRatioLbl.Text = this.ZoomSlider.Value.ToString() + "%";
            this.m_bFitMode = false;
            if ((this.ValueChange != null) && (num != this.ZoomSlider.Value))
            {
                this.ValueChange(this, new EventArgs());
            }
        }

        private void ZoomInBtn_Click(object sender, EventArgs e)
        {
            int num = this.ZoomSlider.Value;
            // Adds 10, then rounds down to a multiple of 10: 100 goes to 110, and 95 goes to 105
            // and then 100.
            this.ZoomSlider.Value += 10;
            if ((this.ZoomSlider.Value % 10) != 0)
            {
                this.ZoomSlider.Value = (this.ZoomSlider.Value / 10) * 10;
            }
            this.ZoomRatioLbl.Text = this.ZoomSlider.Value.ToString() + "%";
            this.m_bFitMode = false;
            if ((this.ValueChange != null) && (num != this.ZoomSlider.Value))
            {
                this.ValueChange(this, new EventArgs());
            }
        }

        private void ZoomFitBtn_Click(object sender, EventArgs e)
        {
            // Only the change into fit mode is reported; pressing the button again while already
            // fitting does nothing.
            if (!this.m_bFitMode)
            {
                this.m_bFitMode = true;
                if (this.FitModeChange != null)
                {
                    this.FitModeChange(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Plain flag; setting it raises no event.
        /// </summary>
        public bool FitMode
        {
            get
            {
                return this.m_bFitMode;
            }
            set
            {
                this.m_bFitMode = value;
            }
        }

        public int Value
        {
            get
            {
                return this.ZoomSlider.Value;
            }
            set
            {
                this.ZoomSlider.Value = value;
                this.ZoomRatioLbl.Text = this.ZoomSlider.Value.ToString() + "%";
            }
        }

        public int BlockedMaxSize
        {
            get
            {
                return this.ZoomSlider.BlockedMaxSize;
            }
            set
            {
                this.ZoomSlider.BlockedMaxSize = value;
            }
        }

        public int MinPosition
        {
            get
            {
                return this.ZoomSlider.MinPosition;
            }
            set
            {
                this.ZoomSlider.MinPosition = value;
            }
        }

        public int MaxPosition
        {
            get
            {
                return this.ZoomSlider.MaxPosition;
            }
            set
            {
                this.ZoomSlider.MaxPosition = value;
            }
        }

        public void SetPositionMap(float[] arrayPositionMap, int[] arrayRatioMap)
        {
            this.ZoomSlider.SetPositionMap(arrayPositionMap, arrayRatioMap);
        }

        /// <summary>
        /// Opens the zoom setting dialog just above the label. On OK it applies the dialog's ratio
        /// and raises ValueChange, even if the ratio is unchanged.
        /// </summary>
        private void ZoomRatioLbl_Click(object sender, EventArgs e)
        {
            FrmDalvadexZoomSetting dlg = new FrmDalvadexZoomSetting(this.Value, this.BlockedMaxSize, this.MinPosition);
            Point point = base.PointToScreen(this.ZoomRatioLbl.Location);
            // Shifts the dialog up by its own height so its bottom edge sits at the label's top,
            // in screen coordinates.
            point.Y -= dlg.Height;
            dlg.Location = point;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.Value = dlg.GetZoomRatio();
                this.m_bFitMode = false;
                if (this.ValueChange != null)
                {
                    this.ValueChange(this, new EventArgs());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout from left to right: label, zoom out button, slider with range 10 to 400 starting
        /// at 100, zoom in button, then the fit button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomCtrl));
            this.ZoomRatioLbl = new System.Windows.Forms.Label();
            this.ZoomSlider = new NoteEditEngine.ZoomSlider();
            this.ZoomFitBtn = new BasicUtility.ImageButton();
            this.ZoomInBtn = new BasicUtility.ImageButton();
            this.ZoomOutBtn = new BasicUtility.ImageButton();
            this.SuspendLayout();
            // 
            // ZoomRatioLbl
            // 
            this.ZoomRatioLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZoomRatioLbl.Location = new System.Drawing.Point(4, 0);
            this.ZoomRatioLbl.Name = "ZoomRatioLbl";
            this.ZoomRatioLbl.Size = new System.Drawing.Size(42, 23);
            this.ZoomRatioLbl.TabIndex = 0;
            this.ZoomRatioLbl.Text = "100%";
            this.ZoomRatioLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ZoomRatioLbl.Click += new System.EventHandler(this.ZoomRatioLbl_Click);
            // 
            // ZoomSlider
            // 
            this.ZoomSlider.BlockedMaxSize = 400;
            this.ZoomSlider.Location = new System.Drawing.Point(74, 0);
            this.ZoomSlider.MaxPosition = 400;
            this.ZoomSlider.MinPosition = 10;
            this.ZoomSlider.Name = "ZoomSlider";
            this.ZoomSlider.Size = new System.Drawing.Size(141, 23);
            this.ZoomSlider.TabIndex = 4;
            this.ZoomSlider.Value = 100;
            this.ZoomSlider.ValueChange += new System.EventHandler(this.zoomSlider_ValueChange);
            // 
            // ZoomFitBtn
            // 
            this.ZoomFitBtn.BmpDisable = null;
            this.ZoomFitBtn.BmpHover = ((System.Drawing.Bitmap)(resources.GetObject("ZoomFitBtn.BmpHover")));
            this.ZoomFitBtn.BmpNormal = ((System.Drawing.Bitmap)(resources.GetObject("ZoomFitBtn.BmpNormal")));
            this.ZoomFitBtn.BmpPress = ((System.Drawing.Bitmap)(resources.GetObject("ZoomFitBtn.BmpPress")));
            this.ZoomFitBtn.Location = new System.Drawing.Point(251, 3);
            this.ZoomFitBtn.Name = "ZoomFitBtn";
            this.ZoomFitBtn.Size = new System.Drawing.Size(16, 16);
            this.ZoomFitBtn.TabIndex = 3;
            this.ZoomFitBtn.UseVisualStyleBackColor = true;
            this.ZoomFitBtn.Click += new System.EventHandler(this.ZoomFitBtn_Click);
            // 
            // ZoomInBtn
            // 
            this.ZoomInBtn.BmpDisable = null;
            this.ZoomInBtn.BmpHover = ((System.Drawing.Bitmap)(resources.GetObject("ZoomInBtn.BmpHover")));
            this.ZoomInBtn.BmpNormal = ((System.Drawing.Bitmap)(resources.GetObject("ZoomInBtn.BmpNormal")));
            this.ZoomInBtn.BmpPress = ((System.Drawing.Bitmap)(resources.GetObject("ZoomInBtn.BmpPress")));
            this.ZoomInBtn.Location = new System.Drawing.Point(220, 3);
            this.ZoomInBtn.Name = "ZoomInBtn";
            this.ZoomInBtn.Size = new System.Drawing.Size(16, 16);
            this.ZoomInBtn.TabIndex = 2;
            this.ZoomInBtn.UseVisualStyleBackColor = true;
            this.ZoomInBtn.Click += new System.EventHandler(this.ZoomInBtn_Click);
            // 
            // ZoomOutBtn
            // 
            this.ZoomOutBtn.BmpDisable = null;
            this.ZoomOutBtn.BmpHover = ((System.Drawing.Bitmap)(resources.GetObject("ZoomOutBtn.BmpHover")));
            this.ZoomOutBtn.BmpNormal = ((System.Drawing.Bitmap)(resources.GetObject("ZoomOutBtn.BmpNormal")));
            this.ZoomOutBtn.BmpPress = ((System.Drawing.Bitmap)(resources.GetObject("ZoomOutBtn.BmpPress")));
            this.ZoomOutBtn.Location = new System.Drawing.Point(53, 3);
            this.ZoomOutBtn.Name = "ZoomOutBtn";
            this.ZoomOutBtn.Size = new System.Drawing.Size(16, 16);
            this.ZoomOutBtn.TabIndex = 1;
            this.ZoomOutBtn.UseVisualStyleBackColor = true;
            this.ZoomOutBtn.Click += new System.EventHandler(this.ZoomOutBtn_Click);
            // 
            // ZoomCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ZoomSlider);
            this.Controls.Add(this.ZoomFitBtn);
            this.Controls.Add(this.ZoomInBtn);
            this.Controls.Add(this.ZoomOutBtn);
            this.Controls.Add(this.ZoomRatioLbl);
            this.Name = "ZoomCtrl";
            this.Size = new System.Drawing.Size(280, 23);
            this.ResumeLayout(false);

        }
    }
}
