namespace NoteEditEngine
{
    partial class ZoomSlider
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private int nCurPosition;           // 当前范围

        private int nMinPosition;           // 最小范围值
        private int nMaxPosition;           // 最大范围值
        private int nBlockedMaxSize;        // 满足某些条件时，缩放滑动条不能超过的最大范围值
        
        private System.Drawing.Bitmap m_bmpThumb;
        private System.Drawing.Bitmap m_bmpBK;
        private bool m_bDraging;
        private const int SLIDERHEIGHT_OFFSET = 3;
        private const int CHANNEL_OFFSETX = 0;

        private int[] m_arrayRatioMap;
        private float[] m_arrayPositionMap;

        public event System.EventHandler ValueChange;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ZoomSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ZoomSlider";
            this.Size = new System.Drawing.Size(566, 40);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZoomSlider_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZoomSlider_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZoomSlider_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZoomSlider_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
