using System;
using System.Drawing;
using System.IO;

namespace BasicUtility
{
    /// <summary>
    /// Drawing and file helpers shared by the controls, the note engine and the editors.
    /// </summary>
    public static class FSUtility
    {
        private static float m_fDpiX = 0;
        private static float m_fDpiY = 0;

        /// <summary>Folder of the installed application: relative resource paths start here.</summary>
        public static string AppFolder
        {
            get { return Path.GetDirectoryName(typeof(FSUtility).Assembly.Location); }
        }

        private static void ReadDpi()
        {
            if (m_fDpiX > 0)
                return;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                m_fDpiX = g.DpiX;
                m_fDpiY = g.DpiY;
            }
        }

        public static int ScaleX_ByDpi(int nX)
        {
            ReadDpi();
            return (int)Math.Round(nX * m_fDpiX / 96f);
        }

        public static int ScaleY_ByDpi(int nY)
        {
            ReadDpi();
            return (int)Math.Round(nY * m_fDpiY / 96f);
        }

        /// <summary>
        /// The largest rectangle of the ratio nWidth:nHeight that fits in rc, centred in it.
        /// </summary>
        public static Rectangle ComputeFitRect(Rectangle rc, int nWidth, int nHeight)
        {
            if (nWidth <= 0 || nHeight <= 0)
                return rc;
            double dScale = Math.Min((double)rc.Width / nWidth, (double)rc.Height / nHeight);
            int w = (int)Math.Round(nWidth * dScale);
            int h = (int)Math.Round(nHeight * dScale);
            return new Rectangle(rc.Left + (rc.Width - w) / 2, rc.Top + (rc.Height - h) / 2, w, h);
        }

        /// <summary>
        /// Draws bmp into rc as a nine-grid: the corners keep their size, the edges stretch along
        /// one axis and the centre along both.
        /// </summary>
        public static void DrawNineGrid(Graphics g, Rectangle rc, Bitmap bmp, int nLeft, int nTop, int nRight, int nBottom)
        {
            int sw = bmp.Width, sh = bmp.Height;
            int[] sx = { 0, nLeft, sw - nRight, sw };
            int[] sy = { 0, nTop, sh - nBottom, sh };
            int[] dx = { rc.Left, rc.Left + nLeft, rc.Right - nRight, rc.Right };
            int[] dy = { rc.Top, rc.Top + nTop, rc.Bottom - nBottom, rc.Bottom };
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    Rectangle src = Rectangle.FromLTRB(sx[col], sy[row], sx[col + 1], sy[row + 1]);
                    Rectangle dst = Rectangle.FromLTRB(dx[col], dy[row], dx[col + 1], dy[row + 1]);
                    if (src.Width > 0 && src.Height > 0 && dst.Width > 0 && dst.Height > 0)
                        g.DrawImage(bmp, dst, src, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// Loads a bitmap into memory and releases the file at once, so the file can be replaced
        /// or deleted while the bitmap is in use.
        /// </summary>
        public static Bitmap LoadUnlockedBitmap(string strPath)
        {
            byte[] data = File.ReadAllBytes(strPath.Replace('\\', Path.DirectorySeparatorChar));
            using (MemoryStream ms = new MemoryStream(data))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Loads an image of the application (path relative to its folder) scaled to the screen's
        /// DPI. A missing file gives null.
        /// </summary>
        public static Bitmap LoadImageByDpi(string strRelativePath)
        {
            string strPath = Path.Combine(AppFolder, strRelativePath.Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(strPath))
                return null;
            Bitmap bmp = LoadUnlockedBitmap(strPath);
            int w = ScaleX_ByDpi(bmp.Width), h = ScaleY_ByDpi(bmp.Height);
            if (w == bmp.Width && h == bmp.Height)
                return bmp;
            Bitmap scaled = new Bitmap(bmp, w, h);
            bmp.Dispose();
            return scaled;
        }
    }
}
