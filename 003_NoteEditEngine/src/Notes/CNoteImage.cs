/*
 * Draws an image note loaded from a file and lets the user crop it interactively. DrawNoteRect
 * loads the bitmap on first use and applies the saved crop. It then builds a scaled,
 * alpha-adjusted cache, can pass it through the native chroma-key filter, and composes border and
 * shadow on a canvas. Cropping is a three-step sequence: InitialCrop prepares the full-image
 * background and its caches, CropAreaAdjust moves m_rcRect inside that background while dragging,
 * and EndCrop turns m_rcRect back into source-pixel crop coordinates and stores them as the saved
 * crop.
 */
using System;
using System.Drawing;
using BasicUtility;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace NoteEditEngine.Notes
{
    public class CNoteImage : CNoteObject, ICroppable
    {
        //properties
        public string m_strReferencePath;
        public string m_strFilePath;
        public Bitmap m_bmpSrc;
        public int m_nAlpha;
        public int m_nBorderWidth;
        public Color m_clrBorderColor;

        //鼠标拖动，调整图片大小时会被改变的图片最大范围区域
        public Rectangle m_rcOldCropArea { get; set; }
        //source
        public NotePenDashType m_BorderDashType;
        public NoteEditApi.ChromaKeyInfo[] m_arrayChromaKeyInfo;
        public int m_nChromaKeyColorSpaceType;

        //记住用户最后裁剪的区域。解决动作帧保存过程中用户可能进行裁剪改变m_rcCrop,从而引起截图的缺失的问题。
        private RectangleF m_rcSavedCrop;

        // cropping related
        public RectangleF m_rcCrop { get; private set; }
        /// <summary>
        /// Rectangle, in unzoomed object coordinates, that the whole source image would cover while
        /// cropping; set by InitialCrop and used as the clamp bounds in CropAreaAdjust.
        /// </summary>
        private Rectangle m_rcCropBackGround;
        private ColorMatrix m_colorMatrix; //grascale transfrom 

        private ImageAttributes m_grascalingAttributes;
        /// <summary>
        /// Color and grayscale copies of the whole source at the current zoom, built by InitialCrop
        /// and drawn only in crop mode; EndCrop disposes them.
        /// </summary>
        private Bitmap m_bmpCacheForCrop;
        private Bitmap m_bmpGrayScaleCacheForCrop;

        /// <summary>
        /// Scaled and alpha-applied copy of the cropped source, reused while its size,
        /// m_nCacheAlpha and m_rcCacheCrop still match.
        /// </summary>
        private Bitmap m_bmpCache;
        private int m_nCacheAlpha;
        /// <summary>
        /// Output buffer for the chroma-key filter, kept between draws and reallocated only when
        /// the input size changes.
        /// </summary>
        private Bitmap m_bmpChromaKey;

        private RectangleF m_rcCacheCrop;

        public CNoteImage(string strReferencePath)
            : base(TypeOfNote.Image)
        {
            m_nAlpha = 255;  // alpha = 1
            m_strReferencePath = strReferencePath;

            m_nBorderWidth = 0;// 0是不显示边框
            m_clrBorderColor = Color.Black;
            m_BorderDashType = NotePenDashType.Solid; // 默认为实线

            m_nChromaKeyColorSpaceType = 1;//hsv

            // Width and height of -1 mark "no crop yet"; DrawNoteRect replaces this with the full
            // image size once the bitmap loads.
            m_rcSavedCrop = new RectangleF(0, 0, -1, -1);
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            // The bitmap is loaded lazily, so after ClearCache or Duplicate the next draw reloads
            // it from the reference directory joined with the file path.
            if (m_bmpSrc == null)
            {
                string path = m_strReferencePath + "\\" + m_strFilePath;
                if (System.IO.File.Exists(path))
                {
                    m_bmpSrc = FSUtility.LoadUnlockedBitmap(path);
                }

                if (m_bmpSrc != null && m_rcSavedCrop == new RectangleF(0, 0, -1, -1))
                {
                    SetSavedCrop(0, 0, m_bmpSrc.Width, m_bmpSrc.Height);
                }
            }
            // The saved crop is copied into m_rcCrop on every draw, so the cache key check below
            // always compares against the saved crop.
            Set_rcCrop(GetSavedCrop(lCurTime));

            // Combines the note's time-dependent alpha with the caller's base alpha; for example
            // 128 * 255 / 255 stays 128, and 255 * 128 / 255 gives 128.
            int nCurAlpha = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if (nCurAlpha == 0)
                return;

            //resize to current size
            float fRatioX = 1.0f*(nWidth - nOffsetX * 2) / nSrcWidth;
            float fRatioY = 1.0f*(nHeight - nOffsetY * 2) / nSrcHeight;

            Area areaRect = new Area(0, 0, 0, 0);
            Area rcCropBackGroundZoom = new Area(0, 0, 0, 0);

            ResizeRect(m_rcRect, ref areaRect, nOffsetX, nOffsetY, fRatioX, fRatioY);
            // The background rectangle is scaled only when this note is being cropped, because
            // only that path reads rcCropBackGroundZoom.
            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_CropImage && m_bSelected)
            {
                ResizeRect(m_rcCropBackGround, ref rcCropBackGroundZoom, nOffsetX, nOffsetY, fRatioX, fRatioY);

            }
            //--resized
            //source
            Rectangle rcRect = new Rectangle(areaRect.left, areaRect.top, areaRect.right - areaRect.left, areaRect.bottom - areaRect.top);

            // A zero-sized target would give a zero-sized cache bitmap, so drawing stops here.
            if (rcRect.Width == 0 || rcRect.Height == 0)
                return;

            if (m_bmpSrc != null)
            {
                Bitmap bmp = m_bmpSrc;


                // Construct a color matrix to change the image brightness and alpha
                if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail)
                {
                    // A difference of up to one pixel in either dimension still reuses the cache,
                    // and rcRect then takes the cache's size; for example a 201x150 target with a
                    // 200x150 cache is drawn at 200x150.
                    if (m_bmpCache != null && Math.Abs(m_bmpCache.Width - rcRect.Width) < 2 &&
                        Math.Abs(m_bmpCache.Height - rcRect.Height) < 2 &&
                        m_nAlpha == m_nCacheAlpha && m_rcCrop == m_rcCacheCrop)
                    {
                        rcRect.Width = m_bmpCache.Width;
                        rcRect.Height = m_bmpCache.Height;
                        bmp = m_bmpCache;
                    }
                    else
                    {
                        if (m_bmpCache != null)
                            m_bmpCache.Dispose();

                        m_bmpCache = new Bitmap(rcRect.Width, rcRect.Height, PixelFormat.Format32bppArgb);
                        using (Graphics g1 = Graphics.FromImage(m_bmpCache))
                        {
                            ImageAttributes attributes = new ImageAttributes();
                            ColorMatrix colorMatrix = new ColorMatrix();
                            // Alpha verification
                            colorMatrix.Matrix33 = (float)m_nAlpha / 255;
                            attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                            // The crop region is scaled to the whole cache (the form with a
                            // destination rectangle: Mono's GDI+ ignores the source rectangle of
                            // the three-point form).
                            m_rcCacheCrop = m_rcCrop;
                            g1.DrawImage(m_bmpSrc, new Rectangle(0, 0, m_bmpCache.Width, m_bmpCache.Height),
                                m_rcCacheCrop.X, m_rcCacheCrop.Y, m_rcCacheCrop.Width, m_rcCacheCrop.Height, GraphicsUnit.Pixel, attributes);
                            m_nCacheAlpha = m_nAlpha;
                        }


                        bmp = m_bmpCache;
                    }
                }

                // The native filter reads bmp's pixels and writes the keyed result into
                // m_bmpChromaKey, which then replaces bmp for drawing.
                if (m_arrayChromaKeyInfo != null && m_arrayChromaKeyInfo.Length > 0)
                {
                    if (m_bmpChromaKey == null || m_bmpChromaKey.Width != bmp.Width || m_bmpChromaKey.Height != bmp.Height)
                    {
                        if (m_bmpChromaKey != null)
                            m_bmpChromaKey.Dispose();
                        m_bmpChromaKey = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
                    }
                    BitmapData dataSrc = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
                    BitmapData dataDst = m_bmpChromaKey.LockBits(new Rectangle(0, 0, m_bmpChromaKey.Width, m_bmpChromaKey.Height), ImageLockMode.ReadWrite, m_bmpChromaKey.PixelFormat);
                    // Any pixel format other than 32bpp ARGB is reported as 24-bit, and the stride
                    // passed is the source's.
                    int bitdepth = (bmp.PixelFormat == PixelFormat.Format32bppArgb) ? 32:24;
                    int linewidth = dataSrc.Stride;

                    NoteEditApi.ChromaKey(dataSrc.Scan0, bmp.Width, bmp.Height, linewidth, bitdepth,
                        dataDst.Scan0, m_arrayChromaKeyInfo, m_arrayChromaKeyInfo.Length, m_nChromaKeyColorSpaceType, IntPtr.Zero);
                    bmp.UnlockBits(dataSrc);
                    m_bmpChromaKey.UnlockBits(dataDst);
                    bmp = m_bmpChromaKey;
                }
                //draw
                {
                    // The image is inset on the canvas by the scaled border width, so the border
                    // drawn around rcDraw fits inside the enlarged canvas.
                    RectangleF rcDraw = rcRect;
                    rcDraw.X = m_nBorderWidth * fRatioX;
                    rcDraw.Y = m_nBorderWidth * fRatioY;
                    using (Bitmap bmpCanvas = new Bitmap(rcRect.Width + (int)Math.Ceiling(m_nBorderWidth * fRatioX * 2), rcRect.Height + (int)Math.Ceiling(m_nBorderWidth * fRatioY * 2)))
                    {
                        using (Graphics g1 = Graphics.FromImage(bmpCanvas))
                        {
                            // Crop mode draws straight onto g and not onto the canvas: first the
                            // gray full image, then the colored pixels under rcRect. Those are cut
                            // from the colored cache at rcRect's offset from the background
                            // origin.
                            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_CropImage && m_bSelected)
                            {

                                //draw background Image. 
                                g.DrawImage(m_bmpGrayScaleCacheForCrop, rcCropBackGroundZoom.left, rcCropBackGroundZoom.top);

                                g.DrawImage(m_bmpCacheForCrop, rcRect, new Rectangle(rcRect.Left - rcCropBackGroundZoom.left,
                                    rcRect.Top - rcCropBackGroundZoom.top, rcRect.Width, rcRect.Height), GraphicsUnit.Pixel);

                            }
                            else if (nCurAlpha == 255)
                            {

                                // Thumbnail mode still holds the uncropped source, so the saved
                                // crop is applied here.
                                if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
                                {
                                    g1.DrawImage(bmp, rcDraw, m_rcSavedCrop, GraphicsUnit.Pixel);
                                }
                                else
                                {
                                    g1.DrawImage(bmp, rcDraw);
                                }
                            }
                            else
                            {
                                // For partial alpha, Matrix33 scales every pixel's alpha by
                                // nCurAlpha / 255; the three points give the upper-left,
                                // upper-right and lower-left corners of rcDraw.
                                ImageAttributes attributes = new ImageAttributes();
                                ColorMatrix colorMatrix = new ColorMatrix();
                                // Alpha verification
                                colorMatrix.Matrix33 = (float)nCurAlpha / 255;
                                attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                                PointF[] ptsImage = new PointF[3];
                                ptsImage[0] = rcDraw.Location;
                                ptsImage[1] = ptsImage[0];
                                ptsImage[2] = ptsImage[0];

                                ptsImage[1].X = ptsImage[0].X + rcDraw.Width;
                                ptsImage[2].Y = ptsImage[2].Y + rcDraw.Height;

                                g1.DrawImage(bmp, ptsImage, BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail ? m_rcSavedCrop : new RectangleF(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel, attributes);
                            }
                            if (m_nBorderWidth > 0)
                            {
                                // The pen width scales with the horizontal ratio only, and the
                                // border color takes on the current alpha.
                                Pen p = GiveMeAPen(ComputeCurColor(nCurAlpha, m_clrBorderColor), m_nBorderWidth * fRatioX, m_BorderDashType);
                                g1.DrawRectangle(p, rcDraw.X, rcDraw.Y, rcDraw.Width, rcDraw.Height);
                                p.Dispose();
                            }
                            // In crop mode the canvas is never copied to g, so no border or shadow
                            // shows while cropping.
                            if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_CropImage)
                            {
                                if (m_Shadow.Visible)
                                {
                                    PointF point = m_Shadow.GetShadowPosition(rcRect, fRatioX, fRatioY);
                                    g.DrawImage(m_Shadow.GetShadow(bmpCanvas, fRatioX, nCurAlpha), point);
                                }


                                // The canvas is moved back up and left by the scaled border width,
                                // so the image inside it lands exactly on rcRect.
                                g.DrawImage(bmpCanvas, rcRect.X - m_nBorderWidth * fRatioX, rcRect.Y - m_nBorderWidth * fRatioY);
                            }
                        }
                    }
                   
                }
            }
        }

        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            Area rcArea = new Area(0, 0, 0, 0);
            //Resize and offset
            ResizeRect(GetObjPosition(nCurPos), ref rcArea, nOffsetX, nOffsetY, fRatioX, fRatioY);

            // With a border, a click on the outline counts as a hit within a pen of the scaled
            // border width plus 4 pixels; anything else falls through to the base test.
            if (m_nBorderWidth > 0)
            {
                Rectangle rcRect = new Rectangle(rcArea.left, rcArea.top, rcArea.right - rcArea.left, rcArea.bottom - rcArea.top);
                if (rcRect.Width > 0 && rcRect.Height > 0)
                {
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddRectangle(rcRect);
                    if (gp.IsOutlineVisible(pt, new Pen(Color.Black, m_nBorderWidth * fRatioX + 4)))
                    {
                        return true;
                    }
                }
            }
            return base.PtInObject(pt, nOffsetX, nOffsetY, fRatioX, fRatioY, nCurPos);
           
        }

        /// <summary>
        /// The duplicate gets settings and crop but no bitmaps, so its first draw loads its own
        /// copy from disk.
        /// </summary>
        public override CNoteObject Duplicate()
        {
            CNoteImage image = new CNoteImage(m_strReferencePath);
            image.CopyData(this);
            return image;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteImage)
            {
                CNoteImage imageSrc = (CNoteImage)noteSrc;
                m_strFilePath = imageSrc.m_strFilePath;
                m_nAlpha = imageSrc.m_nAlpha;
                m_strReferencePath = imageSrc.m_strReferencePath;
                m_nBorderWidth = imageSrc.m_nBorderWidth;
                m_clrBorderColor = imageSrc.m_clrBorderColor;
                m_BorderDashType = imageSrc.m_BorderDashType;
                // The chroma-key array is cloned, so later changes to the copy's array do not
                // reach the source note.
                m_arrayChromaKeyInfo = imageSrc.m_arrayChromaKeyInfo == null ? null : (NoteEditApi.ChromaKeyInfo[])imageSrc.m_arrayChromaKeyInfo.Clone();
                m_nChromaKeyColorSpaceType = imageSrc.m_nChromaKeyColorSpaceType;
                // The saved crop is copied, so the duplicate shows the same cropped region once
                // its bitmap loads.
                m_rcSavedCrop = imageSrc.m_rcSavedCrop;
            }
        }

        /// <summary>
        /// The source bitmap is released too, and m_rcSavedCrop is kept, so the next draw reloads
        /// the file with the same crop.
        /// </summary>
        public override void ClearCache()
        {
            base.ClearCache();
            if (m_bmpSrc != null)
            {
                m_bmpSrc.Dispose();
                m_bmpSrc = null;
            }
            if (m_bmpCache != null)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
            }
            if (m_bmpChromaKey != null)
            {
                m_bmpChromaKey.Dispose();
                m_bmpChromaKey = null;
            }
        }

        public override void GetSourceSize(ref int nWidth, ref int nHeight)
        {
            // m_bmpSrc must already be loaded; DrawNoteRect loads it.
            nWidth = m_bmpSrc.Width;
            nHeight = m_bmpSrc.Height;
        }

        /// <summary>
        /// Must follow a draw that loaded m_bmpSrc, since GetSourceSize and the cache drawing read
        /// it.
        /// </summary>
        public void InitialCrop(long lcurTime, float fRatioX, float fRatioY)
        {
            int nWidth = 0;
            int nHeight = 0;
            GetSourceSize(ref nWidth, ref nHeight);

            Rectangle Rect = new Rectangle(m_rcRect.left, m_rcRect.top, m_rcRect.right - m_rcRect.left, m_rcRect.bottom - m_rcRect.top);

            //要求m_colorMatrix.Matrix33一定要置1才行！ 
            m_colorMatrix = new ColorMatrix(
                 new float[][]
                 {
                        new float[]{.1f, .1f, .1f, 0, 0},
                        new float[]{.1f, .1f, .1f, 0, 0},
                        new float[]{.11f, .11f, .11f, 0, 0},
                        new float[]{0, 0, 0, 1, 0},
                        new float[]{0, 0, 0, 0, 1},
                 });
            m_grascalingAttributes = new ImageAttributes();
            m_grascalingAttributes.SetColorMatrix(m_colorMatrix);

            //backgroundImage's  rectRect
            m_rcCropBackGround = new Rectangle(
                (int)Math.Round(Rect.X - m_rcSavedCrop.X * (Rect.Width / m_rcSavedCrop.Width)),
                 (int)Math.Round(Rect.Y - m_rcSavedCrop.Y * (Rect.Height / m_rcSavedCrop.Height)),
                 (int)Math.Round(Rect.Width / (m_rcSavedCrop.Width / nWidth)),
                 (int)Math.Round(Rect.Height / (m_rcSavedCrop.Height / nHeight)));


            //初始旧窗口区
            m_rcOldCropArea = new Rectangle(0, 0, 0, 0);
            //初始Crop
            m_rcCrop = m_rcSavedCrop;


            Area rc2 = new Area(0, 0, 0, 0);
            //to zoom the crop Rect first
            ResizeRect(m_rcCropBackGround, ref rc2, 0, 0, fRatioX, fRatioY);

            m_bmpCacheForCrop = new Bitmap(rc2.right - rc2.left, rc2.bottom - rc2.top);
            m_bmpGrayScaleCacheForCrop = new Bitmap(rc2.right - rc2.left, rc2.bottom - rc2.top);

            using (Graphics gp = Graphics.FromImage(m_bmpCacheForCrop))
            {
                // Both caches hold the whole source scaled to the zoomed background size; the
                // second goes through the grayscale attributes.
                gp.DrawImage(m_bmpSrc, new Rectangle(0, 0, m_bmpCacheForCrop.Width, m_bmpCacheForCrop.Height));
            }
            using (Graphics gp = Graphics.FromImage(m_bmpGrayScaleCacheForCrop))
            {
                gp.DrawImage(m_bmpSrc, new Rectangle(0, 0, m_bmpCacheForCrop.Width, m_bmpCacheForCrop.Height),
                    0, 0, m_bmpSrc.Width, m_bmpSrc.Height, GraphicsUnit.Pixel, m_grascalingAttributes);
            }

        }

        /// <summary>
        /// Set_rcCrop must run before the caches are released; it turns the final m_rcRect into
        /// source pixels, which then becomes the saved crop.
        /// </summary>
        public void EndCrop(long lcurTime)
        {
            Set_rcCrop(lcurTime);
            m_bmpCacheForCrop.Dispose();
            m_bmpGrayScaleCacheForCrop.Dispose();

            //记住最后的裁剪.	
            m_rcSavedCrop = m_rcCrop;
        }

        private void Set_rcCrop(RectangleF CropArea)
        {
            m_rcCrop = CropArea;
        }

        private void Set_rcCrop(long curTime)
        {
            int nWidth = 0;
            int nHeight = 0;
            GetSourceSize(ref nWidth, ref nHeight);
            //占的百分比,这两个是原本世界的CROP值由用户确定，是不变的。
            double x = (m_rcRect.left - m_rcCropBackGround.Left) / ((float)m_rcCropBackGround.Width / nWidth);
            double y = (m_rcRect.top - m_rcCropBackGround.Top) / ((float)m_rcCropBackGround.Height / nHeight);

            double wx = (m_rcRect.right - m_rcRect.left) / ((float)m_rcCropBackGround.Width / nWidth);
            double wy = (m_rcRect.bottom - m_rcRect.top) / ((float)m_rcCropBackGround.Height / nHeight);

            m_rcCrop = new RectangleF((float)x, (float)y, (float)wx, (float)wy);
        }

        public void SetSavedCrop(float X, float Y, float width, float height)
        {
            m_rcSavedCrop.X = X;
            m_rcSavedCrop.Y = Y;
            m_rcSavedCrop.Width = width;
            m_rcSavedCrop.Height = height;
        }

        public RectangleF GetSavedCrop(long curTime)
        {
            return m_rcSavedCrop;
        }

        public void CropAreaAdjust(int nOffsetX, int nOffsetY, long lCurTime)
        {
            // The move handle (M) shifts the whole rectangle and keeps its size. On each axis it
            // is pushed back flush against the background edge it would cross.
            if (m_handletype == TypeOfHandle.M)
            {
                // Example: old left 20, offset -50, background left 0 gives left 0 and right 0
                // plus the old width.
                if ((m_rcOldCropArea.Left + nOffsetX) < m_rcCropBackGround.Left)
                {
                    m_rcRect.left = m_rcCropBackGround.Left;
                    m_rcRect.right = m_rcRect.left + m_rcOldCropArea.Width;
                }
                else if ((m_rcOldCropArea.Right + nOffsetX) > m_rcCropBackGround.Right)
                {
                    m_rcRect.right = m_rcCropBackGround.Right;
                    m_rcRect.left = m_rcRect.right - m_rcOldCropArea.Width;
                }
                else
                {
                    m_rcRect.left = m_rcOldCropArea.Left + nOffsetX;
                    m_rcRect.right = m_rcOldCropArea.Right + nOffsetX;
                }

                if ((m_rcOldCropArea.Top + nOffsetY) < m_rcCropBackGround.Top)
                {
                    m_rcRect.top = m_rcCropBackGround.Top;
                    m_rcRect.bottom = m_rcRect.top + m_rcOldCropArea.Height;
                }
                else if ((m_rcOldCropArea.Bottom + nOffsetY) > m_rcCropBackGround.Bottom)
                {
                    m_rcRect.bottom = m_rcCropBackGround.Bottom;
                    m_rcRect.top = m_rcRect.bottom - m_rcOldCropArea.Height;
                }
                else
                {
                    m_rcRect.top = m_rcOldCropArea.Top + nOffsetY;
                    m_rcRect.bottom = m_rcOldCropArea.Bottom + nOffsetY;
                }
            }
            else
            {
                // Edge and corner handles move only their own edges; the first switch handles
                // horizontal edges, the second vertical ones.
                switch (m_handletype)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.SW:
                    case TypeOfHandle.W:
                        // The new edge stays inside the background and at least 2 units from the
                        // opposite edge at drag start; for example old left 100, right 300 and
                        // offset +250 give left = min(350, 298) = 298.
                        m_rcRect.left = Math.Max(m_rcOldCropArea.Left + nOffsetX, m_rcCropBackGround.Left);
                        m_rcRect.left = Math.Min(m_rcRect.left, m_rcOldCropArea.Right - 2);
                        break;
                    case TypeOfHandle.NE:
                    case TypeOfHandle.E:
                    case TypeOfHandle.SE:
                        m_rcRect.right = Math.Min(m_rcOldCropArea.Right + nOffsetX, m_rcCropBackGround.Right);
                        m_rcRect.right = Math.Max(m_rcRect.right, m_rcOldCropArea.Left + 2);
                        break;
                }

                switch (m_handletype)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.N:
                    case TypeOfHandle.NE:
                        m_rcRect.top = Math.Max(m_rcOldCropArea.Top + nOffsetY, m_rcCropBackGround.Top);
                        m_rcRect.top = Math.Min(m_rcRect.top, m_rcOldCropArea.Bottom - 2);
                        break;
                    case TypeOfHandle.SE:
                    case TypeOfHandle.S:
                    case TypeOfHandle.SW:
                        m_rcRect.bottom = Math.Min(m_rcOldCropArea.Bottom + nOffsetY, m_rcCropBackGround.Bottom);
                        m_rcRect.bottom = Math.Max(m_rcRect.bottom, m_rcOldCropArea.Top + 2);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
