/*
 * Pixelates whatever lies under the note's area. It copies that part of the target surface into a
 * 24-bit bitmap with GDI BitBlt, averages the colours of square blocks, and draws the result back
 * over the same area. In thumbnail drawing mode with m_bmpThumbBK set, the copy is taken from that
 * shared static bitmap instead of the current surface. The block size is m_blockWidth scaled by
 * the horizontal view ratio.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;


namespace NoteEditEngine.Notes
{
    // Note object that pixelates the area beneath it.
    public class CNoteMosaic : CNoteObject
    {
        /// <summary>
        /// Raster operation passed to BitBlt for a straight source copy.
        /// </summary>
        private const uint SRCCOPY = 0x00CC0020;

        /// <summary>
        /// Block edge in source units. It is copied by CopyData and exposed as BlockWidth.
        /// </summary>
        private int m_blockWidth = 8;
        /// <summary>
        /// Static, so one background serves every mosaic note. It is read only in the thumbnail
        /// branch of DrawNoteRect.
        /// </summary>
        public static Bitmap m_bmpThumbBK;
        public CNoteMosaic()
            : base(TypeOfNote.Mosaic)
        {
            this.m_StartAni = TypeOfNoteAni.NoEffect;
            this.m_EndAni = TypeOfNoteAni.NoEffect;
        }

        //Mozaic으로 그릴 수 있다.
        public override void DrawNoteRect(System.Drawing.Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            // The alpha only decides whether to draw at all; the pixelated image itself is drawn
            // opaque.
            int nCurAlpha = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if (nCurAlpha == 0)
            {
                return;
            }

            //Get Ratio
            float ratioX = (float)((float)(nWidth - nOffsetX * 2) / (float)nSrcWidth);
            float ratioY = (float)((float)(nHeight - nOffsetY * 2) / (float)nSrcHeight);

            //Draw
            Area drawRect = new Area(0, 0, 0, 0);
            CNoteObject.ResizeRect(this.m_rcRect, ref drawRect, nOffsetX, nOffsetY, ratioX, ratioY);
            int nWidthDraw = drawRect.right - drawRect.left;
            int nHeightDraw = drawRect.bottom - drawRect.top;
            // A zero width or height would give an empty bitmap, so nothing is drawn.
            if (nWidthDraw * nHeightDraw == 0)
            {
                return;
            }
            using (Bitmap bmpMozaic = new Bitmap(nWidthDraw, nHeightDraw, PixelFormat.Format24bppRgb))
            {
                using (Graphics gTarget = Graphics.FromImage(bmpMozaic))
                {
                    if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail && m_bmpThumbBK != null)
                    {
                        System.Drawing.Drawing2D.Matrix matrix = g.Transform.Clone();
                        IntPtr hDCSouce = g.GetHdc();
                        IntPtr gTargetDC = gTarget.GetHdc();
                        IntPtr memBitmap;
                        IntPtr nOldBitmap;

                        // The background bitmap is selected into the source HDC so BitBlt reads
                        // from it. After the copy the old object is selected back and the HBITMAP
                        // is deleted.
                        memBitmap = m_bmpThumbBK.GetHbitmap();
                        nOldBitmap = Win32API.SelectObject(hDCSouce, memBitmap);
#pragma warning disable 0168
                        Win32API.POINT point1;
#pragma warning restore 0168
                        // drawRect is in g's transformed coordinates, but the HDC from GetHdc does
                        // not follow g.Transform. The viewport is therefore moved by the matrix
                        // translation before the copy and moved back after; any scale or rotation
                        // in the matrix is not applied.
                        Win32API.OffsetViewportOrgEx(hDCSouce, (int)matrix.OffsetX, (int)matrix.OffsetY, out point1);
                        Win32API.BitBlt(gTargetDC,
                            0, 0, //Left
                            nWidthDraw, nHeightDraw,
                            hDCSouce,
                            drawRect.left, drawRect.top,
                            SRCCOPY);
                        Win32API.OffsetViewportOrgEx(hDCSouce, -(int)matrix.OffsetX, -(int)matrix.OffsetY, out point1);

                        Win32API.SelectObject(hDCSouce, nOldBitmap);
                        Win32API.DeleteObject(memBitmap);
                        // Both HDCs are released before GDI+ works with the bitmap and g again
                        // below.
                        gTarget.ReleaseHdc();
                        g.ReleaseHdc();
                    }
                    else
                    {
                        System.Drawing.Drawing2D.Matrix matrix = g.Transform.Clone();
                        IntPtr hDCSouce = g.GetHdc();
                        IntPtr gTargetDC = gTarget.GetHdc();
#pragma warning disable 0168
                        Win32API.POINT point;
#pragma warning restore 0168
                        Win32API.OffsetViewportOrgEx(hDCSouce, (int)matrix.OffsetX, (int)matrix.OffsetY, out point);
                        Win32API.BitBlt(gTargetDC,
                            0, 0, //Left
                            nWidthDraw, nHeightDraw,
                            hDCSouce,
                            drawRect.left, drawRect.top,
                            SRCCOPY);
                        Win32API.OffsetViewportOrgEx(hDCSouce, -(int)matrix.OffsetX, -(int)matrix.OffsetY, out point);

                        gTarget.ReleaseHdc();
                        g.ReleaseHdc();
                    }

                    //Do mosaic
                    BitmapData bitmapData = bmpMozaic.LockBits(new System.Drawing.Rectangle(0, 0, nWidthDraw, nHeightDraw), ImageLockMode.ReadWrite, bmpMozaic.PixelFormat);
                    int nBitmapSize = bitmapData.Stride * bitmapData.Height;
                    byte[] arrayColor = new byte[nBitmapSize];
                    Marshal.Copy(bitmapData.Scan0, arrayColor, 0, nBitmapSize);

                    // Block size in view pixels, at least 2. E.g. 8 * 0.5 = 4, 8 * 0.2 = 1.6
                    // rounds to 2, and a BlockWidth of 0 or less also gives 2.
                    int nBresult = Math.Max(2, (int)Math.Round((double)(m_blockWidth * ratioX)));
                    // Partial blocks at the right and bottom edges still count; e.g. 100 pixels
                    // with block 8 give 13 columns, the last one 4 pixels wide.
                    int nBlockWNCnt = (int)Math.Ceiling((float)nWidthDraw / nBresult);
                    int nBlockHNCnt = (int)Math.Ceiling((float)nHeightDraw / nBresult);
                    int nBlockCnt = nBlockWNCnt * nBlockHNCnt;
                    int[] arrayR = new int[nBlockCnt];
                    int[] arrayG = new int[nBlockCnt];
                    int[] arrayB = new int[nBlockCnt];
                    int[] arrayCnt = new int[nBlockCnt];
                    for (int y = 0; y < nHeightDraw; y++)
                    {
                        for (int x = 0; x < nWidthDraw; x++)
                        {
                            // Bytes are read in memory order, which for 24-bit pixels is blue,
                            // green, red. The second pass writes them back in the same order, so
                            // colours are kept.
                            int cur = y * (bitmapData.Stride) + x * 3;
                            // The block index is row-major over blocks; e.g. with block 8 and 13
                            // columns, pixel (20, 10) falls in block 1 * 13 + 2 = 15.
                            int idx = ((y / nBresult) * nBlockWNCnt) + (x / nBresult);
                            arrayR[idx] += arrayColor[cur];
                            arrayG[idx] += arrayColor[cur + 1];
                            arrayB[idx] += arrayColor[cur + 2];
                            arrayCnt[idx]++;
                        }
                    }

                    // Every block holds at least one pixel, because column c exists only when c *
                    // block < width. The counts are therefore never zero.
                    for (int i = 0; i < nBlockCnt; i++)
                    {
                        arrayR[i] = arrayR[i] / arrayCnt[i];
                        arrayG[i] = arrayG[i] / arrayCnt[i];
                        arrayB[i] = arrayB[i] / arrayCnt[i];
                    }

                    for (int y = 0; y < nHeightDraw; y++)
                    {
                        for (int x = 0; x < nWidthDraw; x++)
                        {
                            int curRGB = y * (bitmapData.Stride) + x * 3;
                            int idx = ((y / nBresult) * nBlockWNCnt) + (x / nBresult);
                            arrayColor[curRGB] = (byte)arrayR[idx];
                            arrayColor[curRGB + 1] = (byte)arrayG[idx];
                            arrayColor[curRGB + 2] = (byte)arrayB[idx];
                        }
                    }

                    // Pixels are copied back and the bits unlocked before the bitmap is drawn.
                    Marshal.Copy(arrayColor, 0, bitmapData.Scan0, nBitmapSize);
                    bmpMozaic.UnlockBits(bitmapData);

                    //Draw
                    g.DrawImage(bmpMozaic, new System.Drawing.Rectangle(drawRect.left, drawRect.top, nWidthDraw, nHeightDraw));
                }
            }
        }

        //Duplicate
        public override CNoteObject Duplicate()
        {
            CNoteMosaic obj = new CNoteMosaic();
            obj.CopyData(this, false);
            return obj;
        }

        //Copy Data
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteMosaic)
            {
                CNoteMosaic n = (CNoteMosaic)noteSrc;
                this.m_blockWidth = n.m_blockWidth;
            }
        }

        /// <summary>
        /// There is no check on set; DrawNoteRect keeps the scaled block size at 2 or more.
        /// </summary>
        public int BlockWidth
        {
            get
            {
                return m_blockWidth;
            }
            set
            {
                this.m_blockWidth = value;
            }
        }
    }
}
