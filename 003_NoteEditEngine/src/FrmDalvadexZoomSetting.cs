/*
 * Dialog that edits a display zoom percentage and shows the matching slide width and height,
 * keeping all three boxes in step. The constructor fills the boxes from the starting ratio and the
 * canvas size held by NoteEditUtility. After that, pressing Enter in a box or leaving it runs that
 * box's apply method. Each apply method parses the box, derives a percentage, clamps it to the
 * min/max given at construction and rewrites the other two boxes. m_nZoomRatio is the state those
 * methods share, and GetZoomRatio hands it back to the caller.
 */
using System;
using System.Windows.Forms;
using NoteEditEngine;

namespace NoteEditEngine
{
    /// <summary>
    /// 萤幕显示比例对话视窗。
    /// </summary>
    public partial class FrmDalvadexZoomSetting : Form
    {
        #region 拜访器

        /// <summary>
        /// 萤幕显示比例。
        /// </summary>
        private int m_nZoomRatio;

        /// <summary>
        /// 允许萤幕显示比例最大值。
        /// </summary>
        private int m_nMaxZoomRatio;

        /// <summary>
        /// 允许萤幕显示比例最小值。
        /// </summary>
        private int m_nMinZoomRatio;

        #endregion

        #region 建构元

        /// <summary>
        /// The starting ratio is not clamped here, so a value outside the min/max range is shown as
        /// given until one of the apply steps runs.
        /// </summary>
        public FrmDalvadexZoomSetting(int nZoomRatio, int nMaxZoomRatio, int nMinZoomRatio)
        {
            // The controls must exist before InitialText and the box assignments below can set
            // their text.
            InitializeComponent();
            InitialText();
            m_nZoomRatio = nZoomRatio;
            m_nMaxZoomRatio = nMaxZoomRatio;
            m_nMinZoomRatio = nMinZoomRatio;

            // These assignments replace the designer's default box texts; e.g. a ratio of 50 gives
            // half the canvas width and half its height, rounded to whole pixels.
            txtZoomRatio.Text = m_nZoomRatio.ToString();
            float fRatio = m_nZoomRatio / 100.0f;
            txtWidth.Text = Math.Round(NoteEditUtility.nSlideCanvasWidth * fRatio).ToString();
            txtHeight.Text = Math.Round(NoteEditUtility.nSlideCanvasHeight * fRatio).ToString();
        }

        #endregion

        /// <summary>
        /// 取得设定的萤幕显示比例。
        /// </summary>
        /// <returns>萤幕显示比例。</returns>
        public int GetZoomRatio()
        {
            // Holds the value from the last apply step, or the constructor's value if no apply
            // step has run.
            return m_nZoomRatio;
        }

        #region 路由函式

        /// <summary>
        /// 初始化介面文字。
        /// </summary>
        private void InitialText()
        {
            // The form's Name, set by the designer, is the resource section for this dialog's own
            // captions; the buttons read the shared frmCommon section.
            this.Text = BasicUtility.Lang.GetResource(this.Name, "FrmDalvadexZoomSetting", "");
            ZoomRatioLbl.Text = BasicUtility.Lang.GetResource(this.Name, "ZoomRatioLbl", "");
            ZoomWidthLbl.Text = BasicUtility.Lang.GetResource(this.Name, "ZoomWidthLbl", "");
            ZoomHeightLbl.Text = BasicUtility.Lang.GetResource(this.Name, "ZoomHeightLbl", "");
            BtnOK.Text = BasicUtility.Lang.GetResource("frmCommon", "btnOK", "");
            BtnCancel.Text = BasicUtility.Lang.GetResource("frmCommon", "btnCancel", "");
        }

        /// <summary>
        /// 处理输入按键。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is consumed so it does not reach the box, and it commits the box it was typed
            // in.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (sender == txtZoomRatio)
                {
                    ApplyZoomRatio();
                    return;
                }

                if (sender == txtWidth)
                {
                    ApplyZoomWidth();
                    return;
                }

                if (sender == txtHeight)
                {
                    ApplyZoomHeight();
                    return;
                }
            }
            else
            {
                // Control characters such as Backspace pass through so the text can still be
                // edited.
                if (Char.IsControl(e.KeyChar))
                {
                    return;
                }

                if (Char.IsDigit(e.KeyChar))
                {
                    int nDigit = 0;
                    string strKey = Convert.ToString(e.KeyChar);
                    // Char.IsDigit also accepts non-ASCII Unicode digits, which Int32.TryParse
                    // rejects, so this parse lets only the digits 0 to 9 through.
                    if (!Int32.TryParse(strKey, out nDigit))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 设定萤幕显示比例。
        /// </summary>
        private void ApplyZoomRatio()
        {
            // Empty or unparsable text leaves 0, which the clamp below lifts to the minimum when
            // that minimum is above 0.
            Int32.TryParse(txtZoomRatio.Text, out m_nZoomRatio);
            if (m_nZoomRatio > m_nMaxZoomRatio || m_nZoomRatio < m_nMinZoomRatio)
            {
                // Min then Max clamps the value into [min, max]; the box is rewritten only when
                // the value was out of range.
                m_nZoomRatio = Math.Min(m_nZoomRatio, m_nMaxZoomRatio);
                m_nZoomRatio = Math.Max(m_nZoomRatio, m_nMinZoomRatio);
                txtZoomRatio.Text = m_nZoomRatio.ToString();
            }

            // Width and height are always derived from the clamped percentage; e.g. 200 doubles
            // both canvas dimensions.
            float fRatio = m_nZoomRatio / 100.0f;

            txtWidth.Text = Math.Round(NoteEditUtility.nSlideCanvasWidth * fRatio).ToString();
            txtHeight.Text = Math.Round(NoteEditUtility.nSlideCanvasHeight * fRatio).ToString();
        }

        /// <summary>
        /// 设定投影片宽度。
        /// </summary>
        private void ApplyZoomWidth()
        {
            int nZoomWidth;
            Int32.TryParse(txtWidth.Text, out nZoomWidth);
            // The percentage comes from the typed width; e.g. a width three quarters of the canvas
            // width gives 75.
            float fRatio = nZoomWidth / (float)NoteEditUtility.nSlideCanvasWidth;
            m_nZoomRatio = (int)Math.Round(fRatio * 100);
            if (m_nZoomRatio > m_nMaxZoomRatio || m_nZoomRatio < m_nMinZoomRatio)
            {
                m_nZoomRatio = Math.Min(m_nZoomRatio, m_nMaxZoomRatio);
                m_nZoomRatio = Math.Max(m_nZoomRatio, m_nMinZoomRatio);
                // Only when the value is clamped is fRatio rebuilt from the whole percentage and
                // the width box corrected; otherwise fRatio keeps the exact, unrounded width
                // ratio.
                fRatio = m_nZoomRatio / 100.0f;
                txtWidth.Text = Math.Round(NoteEditUtility.nSlideCanvasWidth * fRatio).ToString();
            }
            txtZoomRatio.Text = m_nZoomRatio.ToString();

            // Height follows fRatio, so an in-range width sets the height in exact proportion
            // rather than from the rounded percentage shown.
            txtHeight.Text = Math.Round(NoteEditUtility.nSlideCanvasHeight * fRatio).ToString();
        }

        /// <summary>
        /// 设定投影片高度。
        /// </summary>
        private void ApplyZoomHeight()
        {
            int nZoomHeight;
            Int32.TryParse(txtHeight.Text, out nZoomHeight);
            // Mirrors ApplyZoomWidth with width and height swapped; the width box is recomputed
            // from the resulting ratio.
            float fRatio = nZoomHeight / (float)NoteEditUtility.nSlideCanvasHeight;
            m_nZoomRatio = (int)Math.Round(fRatio * 100);
            if (m_nZoomRatio > m_nMaxZoomRatio || m_nZoomRatio < m_nMinZoomRatio)
            {
                m_nZoomRatio = Math.Min(m_nZoomRatio, m_nMaxZoomRatio);
                m_nZoomRatio = Math.Max(m_nZoomRatio, m_nMinZoomRatio);
                fRatio = m_nZoomRatio / 100.0f;
                txtHeight.Text = Math.Round(NoteEditUtility.nSlideCanvasHeight * fRatio).ToString();
            }
            txtZoomRatio.Text = m_nZoomRatio.ToString();

            txtWidth.Text = Math.Round(NoteEditUtility.nSlideCanvasWidth * fRatio).ToString();
        }

        /// <summary>
        /// 显示比例编辑框失去焦点。
        /// </summary>
        /// <param name="sender">触发者。</param>
        /// <param name="e">事件参数。</param>
        private void txtZoomRatio_Leave(object sender, EventArgs e)
        {
            // Losing focus commits the box the same way Enter does, so tabbing away keeps the
            // three boxes consistent.
            ApplyZoomRatio();
        }

        /// <summary>
        /// 投影片宽度编辑框失去焦点。
        /// </summary>
        /// <param name="sender">触发者。</param>
        /// <param name="e">事件参数。</param>
        private void txtWidth_Leave(object sender, EventArgs e)
        {
            ApplyZoomWidth();
        }

        /// <summary>
        /// 投影片高度编辑框失去焦点。
        /// </summary>
        /// <param name="sender">触发者。</param>
        /// <param name="e">事件参数。</param>
        private void txtHeight_Leave(object sender, EventArgs e)
        {
            ApplyZoomHeight();
        }

        #endregion
    }
}
