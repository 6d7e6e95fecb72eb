using System.Windows.Forms;

namespace PowerCam
{
    public static class Helper
    {
        /// <summary>
        /// Places pnlBorder in the middle of pnlFrame, as large as fits with the aspect ratio of
        /// the project's canvas (the recorded screen). Without a canvas size it fills the frame.
        /// </summary>
        public static void ComputeBorderPosition(Panel pnlFrame, Panel pnlBorder, ProjectFsp fsp)
        {
            int nCanvasWidth = 0, nCanvasHeight = 0;
            fsp.GetFileHeaderDim(ref nCanvasWidth, ref nCanvasHeight);
            int nWidth = pnlFrame.ClientSize.Width;
            int nHeight = pnlFrame.ClientSize.Height;
            if (nCanvasWidth > 0 && nCanvasHeight > 0)
            {
                // Compared crosswise so no rounding decides which side limits the size.
                if ((long)nWidth * nCanvasHeight > (long)nHeight * nCanvasWidth)
                    nWidth = (int)((long)nHeight * nCanvasWidth / nCanvasHeight);
                else
                    nHeight = (int)((long)nWidth * nCanvasHeight / nCanvasWidth);
            }
            pnlBorder.SetBounds((pnlFrame.ClientSize.Width - nWidth) / 2, (pnlFrame.ClientSize.Height - nHeight) / 2, nWidth, nHeight);
        }
    }
}
