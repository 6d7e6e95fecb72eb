/*
 * Draws a timeline note from a bitmap that a subclass supplies. The note's rectangle, show/hide
 * status, 3D rotate degree and crop rectangle change at keyframes stored in m_listPosInfo. Each
 * time-based getter scans that list from the end for the last keyframe at or before the given
 * time. Before the first keyframe it falls back to the note's own base fields, and it blends
 * linearly toward the next keyframe when that one is flagged Interpolation. The Modify methods
 * either edit the keyframe at exactly the given time or insert a new one copied from the previous
 * keyframe, so a sorted list stays sorted. Crop editing is a sequence: InitialCrop, then
 * CropAreaAdjust during the drag, then EndCrop, all sharing m_rcCropBackGround, the two crop
 * bitmaps and m_rcCrop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    /// <summary>
    /// Adds time-keyed positions, chroma key, crop, border and fade alpha on top of CNoteObject,
    /// and supplies the crop surface for ICroppable. Subclasses must override GetSourceBitmap and
    /// Duplicate for anything to be drawn or duplicated.
    /// </summary>
    public class CNoteMultiPos : CNoteObject, ICroppable
    {
        public string m_strReferencePath;
        /// <summary>
        /// Keyframes. Every lookup loop assumes they are in ascending m_nTime order, and the Modify
        /// methods insert in a way that keeps that order.
        /// </summary>
        public List<PositionInfo> m_listPosInfo;
        /// <summary>
        /// Status used before the first keyframe; GetStatus returns it when no keyframe is at or
        /// before the asked time.
        /// </summary>
        public PosStatus m_nStatus;
        /// <summary>
        /// Degree used before the first keyframe, returned by Get3DRotateDegree when no keyframe
        /// applies.
        /// </summary>
        public float m_f3DRotateDegree;
        public float m_fAudioVolume;
        public string m_strFilePath;
        /// <summary>
        /// Head offset added to source time by ComputeSrcTime. A negative value also delays the
        /// audio start in GetAudioTime.
        /// </summary>
        public int m_nSrcHeadOffset;
        public int m_nSrcTailOffset;
        /// <summary>
        /// Source begin and end positions. SplitTrim rewrites them from ComputeSrcTime.
        /// </summary>
        public int m_nSrcBeginPos;
        public int m_nSrcEndPos;
        /// <summary>
        /// Full source size reported by GetSourceSize. It is the pixel space that crop rectangles
        /// are expressed in.
        /// </summary>
        public int m_nSrcWidth;
        public int m_nSrcHeight;

        /// <summary>
        /// Border thickness in source units, scaled by fRatioX/fRatioY when drawn. Zero turns off
        /// both the border drawing and the border hit test.
        /// </summary>
        public int m_nBorderWidth;
        public Color m_clrBorderColor;
        public NotePenDashType m_BorderDashType;

        public bool m_bMainRole;
        public bool m_bTopMost;

        public bool m_bUseAudio;

        /// <summary>
        /// Reused output buffer for chroma keying. It is reallocated only when the source size
        /// changes, and ClearCache disposes it.
        /// </summary>
        private Bitmap m_bmpChromaKey = null;
        /// <summary>
        /// A null or empty array skips chroma keying. The array and the color space type are also
        /// passed to the frame cache with each lookup and store.
        /// </summary>
        public NoteEditApi.ChromaKeyInfo[] m_arrayChromaKeyInfo = null;
        public int m_nChromaKeyColorSpaceType;

        /// <summary>
        /// Base crop in source pixels, used before the first keyframe. A Width of -1 marks it
        /// unset, and the first DrawNoteRect fills it with the full source size.
        /// </summary>
        private RectangleF m_rcSavedCrop;
        /// <summary>
        /// Rectangle in note coordinates that the whole source would cover at the current crop.
        /// InitialCrop sets it, and CropAreaAdjust and Set_rcCrop(long) use it as the crop limits
        /// and scale.
        /// </summary>
        private Rectangle m_rcCropBackGround;
        /// <summary>
        /// Crop in source pixels that drawing and the cache use for the current frame.
        /// </summary>
        private RectangleF m_rcCrop;
        /// <summary>
        /// Rectangle handed to CropAreaAdjust as the starting area of a drag. InitialCrop resets it
        /// to an empty rectangle.
        /// </summary>
        public Rectangle m_rcOldCropArea { get; set; }
        // 이미지 회색조
        private System.Drawing.Imaging.ColorMatrix m_colorMatrix;
        private System.Drawing.Imaging.ImageAttributes m_grascalingAttributes;
        /// <summary>
        /// Full source scaled to the background size, plus a grayscale copy, both drawn while
        /// cropping. Created in InitialCrop and disposed in EndCrop.
        /// </summary>
        private Bitmap m_bmpCacheForCrop;
        private Bitmap m_bmpGrayScaleCacheForCrop;

        /// <summary>
        /// Frame cache passed time, alpha, area, chroma key data and crop with each lookup and
        /// store. PtInObject also asks it for per-pixel alpha.
        /// </summary>
        protected CObjectCache m_objCache;


        /// <summary>
        /// Start and end animations default to AutoMultiPosEffect, which IsFadeTypeEffect treats
        /// like Fade for segments after keyframes but not for the note's own start and end. Volume
        /// starts at 1.0 and the saved crop starts with the -1 unset marker.
        /// </summary>
        public CNoteMultiPos(string strReferencePath, TypeOfNote type)
            : base(type)
        {
            m_strReferencePath = strReferencePath;
            m_listPosInfo = new List<PositionInfo>();
            m_nChromaKeyColorSpaceType = 1;
            m_StartAni = TypeOfNoteAni.AutoMultiPosEffect;
            m_EndAni = TypeOfNoteAni.AutoMultiPosEffect;
            m_objCache = new CObjectCache();
            m_fAudioVolume = 1.0f;
            m_nSrcHeadOffset = 0;
            m_nSrcTailOffset = 0;
            m_nSrcBeginPos = 0;
            m_nSrcEndPos = 0;
            m_nBorderWidth = 0;
            m_clrBorderColor = Color.Red;
            m_BorderDashType = NotePenDashType.Solid;
            m_rcSavedCrop = new RectangleF(0, 0, -1, -1);
            m_bMainRole = false;
            m_bTopMost = false;
        }

        /// <summary>
        /// Subclasses return the current source frame. With this base version DrawNoteRect returns
        /// as soon as the cache has no entry.
        /// </summary>
        public virtual Bitmap GetSourceBitmap()
        {
            return null;
        }

        /// <summary>
        /// Pipeline: resolve the status and crop for the time, map the note rectangle to screen,
        /// take the cached cropped frame or build it (chroma key, then crop into a bitmap of the
        /// on-screen size), then compose image, border and shadow in a temporary bitmap that is
        /// padded for the border. Hidden notes that still get drawn get a red cross.
        /// </summary>
        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            PosStatus Status = GetStatus(lCurTime);

            // Lazy initialisation of the saved crop, so a note that was never cropped crops to its
            // whole source.
            if (m_rcSavedCrop.Width == -1)
            {
                int W = 0;
                int H = 0;

                GetSourceSize(ref W, ref H);
                SetSavedCrop(0, 0, W, H);
            }

            // The crop for this time may be interpolated between keyframes by GetSavedCrop.
            Set_rcCrop(GetSavedCrop(lCurTime));

            // Hidden notes are skipped during animation playback and in thumbnails. In the editor
            // they still draw, at alpha 128 with a cross.
            if (Status == PosStatus.Hide && (m_bAnimation || BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail))
                return;

            // Screen pixels per source pixel. Example: nWidth 1000, nOffsetX 100 and nSrcWidth
            // 1600 give (1000 - 200) / 1600 = 0.5.
            float fRatioX = (float)(nWidth - (nOffsetX * 2)) / nSrcWidth, fRatioY = (float)(nHeight - (nOffsetY * 2)) / nSrcHeight;

            Area TotalArea = new Area(0, 0, 0, 0);
            Area BGArea = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(lCurTime), ref TotalArea, nOffsetX, nOffsetY, fRatioX, fRatioY);
            // The background area is only needed when this selected note is being cropped.
            if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_CropImage && m_bSelected)
                ResizeRect(m_rcCropBackGround, ref BGArea, nOffsetX, nOffsetY, fRatioX, fRatioY);

            // A zero-width or zero-height note has nothing to draw, and would make a zero-sized
            // bitmap below.
            if ((TotalArea.right - TotalArea.left) == 0 || (TotalArea.bottom - TotalArea.top) == 0) return;

            // Thumbnails bypass the frame cache and crop straight from the source bitmap further
            // down.
            bool bCache = (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_Thumbnail);
            Rectangle rcArea = new Rectangle(TotalArea.left, TotalArea.top, TotalArea.right - TotalArea.left, TotalArea.bottom - TotalArea.top);

            // A hit returns a bitmap already chroma-keyed and cropped to rcArea's size, so the
            // code skips to alpha and composition.
            Bitmap sourceBitmap = bCache ? m_objCache.GetCache((int)lCurTime, 255, rcArea, m_arrayChromaKeyInfo, m_nChromaKeyColorSpaceType, m_rcCrop, !BaseEditWnd.m_bResizingMode) : null;

            // cache 우선
            if (sourceBitmap == null)
            {
                sourceBitmap = GetSourceBitmap();
                if (sourceBitmap == null) return;

                // Chroma keying reads the locked source and writes into m_bmpChromaKey. Both
                // bitmaps are unlocked again before either is drawn.
                if (m_arrayChromaKeyInfo != null && m_arrayChromaKeyInfo.Length > 0)
                {
                    Bitmap oldSourceImage = null;
                    if (m_bmpChromaKey == null || (m_bmpChromaKey.Width != sourceBitmap.Width ||
                        m_bmpChromaKey.Height != sourceBitmap.Height))
                    {
                        m_bmpChromaKey = new Bitmap(sourceBitmap.Width, sourceBitmap.Height, PixelFormat.Format32bppArgb);
                    }

                    BitmapData SrcData = sourceBitmap.LockBits(new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height), ImageLockMode.ReadOnly, sourceBitmap.PixelFormat);
                    BitmapData DstData = m_bmpChromaKey.LockBits(new Rectangle(0, 0, m_bmpChromaKey.Width, m_bmpChromaKey.Height), ImageLockMode.ReadWrite, m_bmpChromaKey.PixelFormat);

                    // Any source format other than 32bpp ARGB is reported to the native routine as
                    // 24 bits per pixel.
                    int nColor = (sourceBitmap.PixelFormat == PixelFormat.Format32bppArgb) ? 32 : 24;
                    int nSrcStride = SrcData.Stride;

                    NoteEditApi.ChromaKey(SrcData.Scan0, sourceBitmap.Width, sourceBitmap.Height, nSrcStride, nColor, DstData.Scan0, m_arrayChromaKeyInfo, m_arrayChromaKeyInfo.Length, m_nChromaKeyColorSpaceType, IntPtr.Zero);

                    sourceBitmap.UnlockBits(SrcData);
                    m_bmpChromaKey.UnlockBits(DstData);

                    // From here the source is the shared buffer, so the next keyed frame
                    // overwrites it.
                    sourceBitmap = m_bmpChromaKey;
                    if (oldSourceImage != null)
                        oldSourceImage.Dispose();
                }

                // Crop
                if (bCache == true)
                {
                    // Scales the crop region of the source to exactly the on-screen size. The
                    // result is given to the cache and is not disposed here; only the Graphics
                    // object is disposed.
                    Bitmap cropSourceImage = new Bitmap(rcArea.Width, rcArea.Height, PixelFormat.Format32bppArgb);
                    using (Graphics ggc = Graphics.FromImage(cropSourceImage))
                    {
                        ggc.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        ggc.DrawImage(sourceBitmap, (RectangleF)new Rectangle(0, 0, rcArea.Width, rcArea.Height), m_rcCrop, GraphicsUnit.Pixel);
                        m_objCache.SetCache(cropSourceImage, (int)lCurTime, 255, m_arrayChromaKeyInfo, m_nChromaKeyColorSpaceType, m_rcCrop);
                    }

                    sourceBitmap = cropSourceImage;
                }
            }

            // Shown notes use the fade alpha scaled by nBasicAlpha. Example: fade 200 and basic
            // 128 give 200 * 128 / 255 = 100. Hidden notes use 128.
            int alpha = (Status == PosStatus.Show) ? GetCurAlpha((int)lCurTime) * nBasicAlpha / 255 : 128;

            ImageAttributes Img_Attributes = new ImageAttributes();
            ColorMatrix cm_Matrix = new ColorMatrix();
            // Matrix33 multiplies the alpha channel, so alpha 100 draws the image at about 39%
            // opacity.
            cm_Matrix.Matrix33 = (float)alpha / 255;
            Img_Attributes.SetColorMatrix(cm_Matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // Shifts the image inside the temporary bitmap by the scaled border, which is padded
            // by that amount on each side. Example: border 4 at ratio 0.5 gives a 2 px shift and a
            // bitmap 4 px wider than rcArea.
            Rectangle src = rcArea;
            src.X = (int)Math.Ceiling((double)(m_nBorderWidth * fRatioX));
            src.Y = (int)Math.Ceiling((double)(m_nBorderWidth * fRatioY));

            using (Bitmap temp = new Bitmap(rcArea.Width + ((int)Math.Ceiling((double)(m_nBorderWidth * fRatioX)) * 2), rcArea.Height + ((int)Math.Ceiling((double)(m_nBorderWidth * fRatioY)) * 2)))
            using (Graphics gg = Graphics.FromImage(temp))
            {
                // Thumbnail path: the uncropped source bitmap is used, so the saved crop is
                // rescaled from source-size pixels to that bitmap's pixels. Example: a 960 wide
                // bitmap with a 1920 wide source gives 0.5, so crop X 200 becomes 100.
                if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_Thumbnail)
                {
                    int W = 0, H = 0;

                    GetSourceSize(ref W, ref H);
                    float fXRatio = (float)sourceBitmap.Width / W;
                    float fYRatio = (float)sourceBitmap.Height / H;

                    // DrawImage takes three points for the destination: upper-left, upper-right
                    // and lower-left.
                    PointF[] points = new PointF[3];
                    points[0] = src.Location;
                    points[1] = points[0];
                    points[2] = points[0];
                    points[1].X = src.Right;
                    points[2].Y = src.Bottom;

                    RectangleF rcChildCrop = new RectangleF(m_rcSavedCrop.X * fXRatio, m_rcSavedCrop.Y * fYRatio, m_rcSavedCrop.Width * fXRatio, m_rcSavedCrop.Height * fYRatio);

                    gg.DrawImage(sourceBitmap, points, rcChildCrop, GraphicsUnit.Pixel, Img_Attributes);
                }
                else if (BaseEditWnd.m_DrawMode == NoteDrawMode.Draw_CropImage && m_bSelected)
                {
                    g.DrawImage(m_bmpGrayScaleCacheForCrop, BGArea.left, BGArea.top);
                    g.DrawImage(m_bmpCacheForCrop, rcArea, new Rectangle(rcArea.Left - BGArea.left, rcArea.Top - BGArea.top, rcArea.Width, rcArea.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    PointF[] points = new PointF[3];
                    points[0] = src.Location;
                    points[1] = points[0];
                    points[2] = points[0];
                    points[1].X = src.Right;
                    points[2].Y = src.Bottom;

                    // The cached or freshly cropped bitmap already has rcArea's size, so all of it
                    // is drawn.
                    gg.DrawImage(sourceBitmap, points, new RectangleF(0, 0, sourceBitmap.Width, sourceBitmap.Height), GraphicsUnit.Pixel, Img_Attributes);
                }

                // 4. Draw Border
                if (m_nBorderWidth > 0)
                {
                    // The pen width is scaled by fRatioX only. Its colour takes the fade alpha
                    // without nBasicAlpha.
                    Pen pen = GiveMeAPen(ComputeCurColor(GetCurAlpha((int)lCurTime), m_clrBorderColor), (m_nBorderWidth * fRatioX), m_BorderDashType);

                    gg.DrawRectangle(pen, src.X, src.Y, src.Width, src.Height);
                    pen.Dispose();
                }

                // 5. Draw Temporary Image on Screen
                if (BaseEditWnd.m_DrawMode != NoteDrawMode.Draw_CropImage)
                {
                    // The shadow is built from the composed bitmap, including the border, and is
                    // drawn before it so the image covers it.
                    if (m_Shadow.Visible)
                    {
                        PointF sdwPos = m_Shadow.GetShadowPosition(rcArea, fRatioX, fRatioY);

                        g.DrawImage(m_Shadow.GetShadow(temp, fRatioX, alpha), sdwPos);
                    }

                    // Moves the padded bitmap back by the border so the image itself lands on
                    // rcArea.
                    g.DrawImage(temp, rcArea.X - (int)Math.Ceiling((double)(m_nBorderWidth * fRatioX)), rcArea.Y - (int)Math.Ceiling((double)(m_nBorderWidth * fRatioY)));
                }
            }

            // 6. Draw X 
            // Preview한 상태로 X를 그리면, X도 같이 Shadowing이 되는 현상 때문에, 
            // 이 부분을 따로 뺏다 .
            if (Status == PosStatus.Hide)
            {
                // Status is Hide here, so alpha was set to 128 and the cross is half transparent.
                Pen pen = new Pen(Color.FromArgb(alpha, Color.Red));
                g.DrawLine(pen, TotalArea.left, TotalArea.top, TotalArea.right, TotalArea.bottom);
                g.DrawLine(pen, TotalArea.right, TotalArea.top, TotalArea.left, TotalArea.bottom);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Hit test: a hit on the border stroke (widened by 4 px) counts first. Then the cached
        /// frame's pixel alpha at the point relative to the note's top-left decides. A negative
        /// alpha from the cache falls back to the base test.
        /// </summary>
        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            Area rcNote = new Area(0, 0, 0, 0);
        
            ResizeRect(GetObjPosition(nCurPos), ref rcNote, nOffsetX, nOffsetY, fRatioX, fRatioY);

            // For border hit test
            if (m_nBorderWidth > 0)
            {
                Rectangle rc = new Rectangle(rcNote.left, rcNote.top, rcNote.right - rcNote.left, rcNote.bottom - rcNote.top);
                if (rc.Width > 0 && rc.Height > 0)
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(rc);

                    // Other item's hit test
                    if (path.IsOutlineVisible(pt, new Pen(Color.Black, m_nBorderWidth * fRatioX + 4)))
                        return true;
                }
            }

            // Transparent pixels, such as chroma-keyed areas, do not count as hits.
            int alpha = m_objCache.GetPixelAlpha(pt.X - rcNote.left, pt.Y - rcNote.top);
            
            if (alpha < 0)
                return base.PtInObject(pt, nOffsetX, nOffsetY, fRatioX, fRatioY, nCurPos);

            return (alpha != 0);
        }
        
        // 구현 하지 않음. 상속클래스에 재정의 해야함.
        public override CNoteObject Duplicate()
        {
            return null;
        }

        /// <summary>
        /// With bApplyAttribute set it only shows a message and copies nothing. Otherwise the base
        /// data is copied, then, for a CNoteMultiPos source, its keyframes and media fields.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            if (bApplyAttribute) {
                MessageBox.Show("CNoteMultiPos not implement applyAttribute");
                return;
            }
            
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteMultiPos)
            {
                CNoteMultiPos noteMultiPosition = (CNoteMultiPos)noteSrc;
                
                // Each keyframe is a new PositionInfo, so later edits to one note do not change
                // the other. Keyframes are appended to this note's existing list.
                foreach (PositionInfo pos in noteMultiPosition.m_listPosInfo)
                {
                    PositionInfo pos_ = new PositionInfo
                    {
                        m_nTime = pos.m_nTime,
                        m_nStatus = pos.m_nStatus,
                        m_rcRect = pos.m_rcRect,
                        m_rcSavedCrop = pos.m_rcSavedCrop,
                        m_f3DRotateDegree = pos.m_f3DRotateDegree,
                        m_PrevEndAni = pos.m_PrevEndAni,
                        m_StartAni = pos.m_StartAni,
                        m_nPrevEndAniDuration = pos.m_nPrevEndAniDuration,
                        m_nStartAniDuration = pos.m_nStartAniDuration,
                        m_nPrevEndAniOption = pos.m_nPrevEndAniOption,
                        m_nStartAniOption = pos.m_nStartAniOption
                    };
                    m_listPosInfo.Add(pos_);                      
                }
                // A new array is allocated. A null source array leaves this note's array as it
                // was.
                if (noteMultiPosition.m_arrayChromaKeyInfo != null)
                {
                    m_arrayChromaKeyInfo = new NoteEditApi.ChromaKeyInfo[noteMultiPosition.m_arrayChromaKeyInfo.Length];
                    for (int i = 0; i < m_arrayChromaKeyInfo.Length; i++)
                        m_arrayChromaKeyInfo[i] = noteMultiPosition.m_arrayChromaKeyInfo[i];
                }
                m_nChromaKeyColorSpaceType = noteMultiPosition.m_nChromaKeyColorSpaceType;

                m_f3DRotateDegree = noteMultiPosition.m_f3DRotateDegree;

                m_fAudioVolume = noteMultiPosition.m_fAudioVolume;
                m_strFilePath = noteMultiPosition.m_strFilePath;
                m_nSrcHeadOffset = noteMultiPosition.m_nSrcHeadOffset;
                m_nSrcTailOffset = noteMultiPosition.m_nSrcTailOffset;
                m_nSrcBeginPos = noteMultiPosition.m_nSrcBeginPos;
                m_nSrcEndPos = noteMultiPosition.m_nSrcEndPos;
                m_nSrcWidth = noteMultiPosition.m_nSrcWidth;
                m_nSrcHeight = noteMultiPosition.m_nSrcHeight;

                m_nBorderWidth = noteMultiPosition.m_nBorderWidth;
                m_clrBorderColor = noteMultiPosition.m_clrBorderColor;
                m_BorderDashType = noteMultiPosition.m_BorderDashType;
                m_rcSavedCrop = noteMultiPosition.m_rcSavedCrop;
                m_bMainRole = noteMultiPosition.m_bMainRole;
                m_bTopMost = noteMultiPosition.m_bTopMost;
                m_bUseAudio = noteMultiPosition.m_bUseAudio;
            }            
        }

        /// <summary>
        /// Drops the cached frames and the chroma key buffer as well as the base caches; both are
        /// rebuilt on the next draw.
        /// </summary>
        public override void ClearCache()
        {
            base.ClearCache();

            m_objCache.ClearCache();

            if (m_bmpChromaKey != null)
            {
                m_bmpChromaKey.Dispose();
                m_bmpChromaKey = null;
            }
        }

        /// <summary>
        /// Example: keyframes at 1000 (A) and 2000 (B, PrevEndAni Interpolation). At 1500 the scan
        /// reaches i = 0, and progress 500 of 1000 gives the rectangle halfway from A to B. At 2500
        /// it returns B, and without the flag A is held until 2000.
        /// </summary>
        public override Area GetObjPosition(long lCurTime)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (i < m_listPosInfo.Count - 1 
                    && m_listPosInfo[i].m_nTime <= lCurTime 
                    && m_listPosInfo[i+1].m_PrevEndAni == TypeOfNoteAni.Interpolation)
                {
                        int progress = (int)lCurTime - m_listPosInfo[i].m_nTime;
                        int totalTime = m_listPosInfo[i + 1].m_nTime - m_listPosInfo[i].m_nTime;

                        return AreaInterpolation(m_listPosInfo[i].m_rcRect, m_listPosInfo[i + 1].m_rcRect, progress, totalTime);
                }
                else if (m_listPosInfo[i].m_nTime <= lCurTime)
                {
                    return m_listPosInfo[i].m_rcRect;
                }
            }
            // Before the first keyframe, an Interpolation flag on it blends from the base
            // rectangle. Progress is counted from m_nStartTime.
            if (m_listPosInfo.Count > 0 && m_listPosInfo[0].m_PrevEndAni == TypeOfNoteAni.Interpolation)
            {
                int progress = (int)lCurTime - m_nStartTime;
                int totalTime = m_listPosInfo[0].m_nTime - m_nStartTime;

                return AreaInterpolation(m_rcRect, m_listPosInfo[0].m_rcRect, progress, totalTime);
            }
            return m_rcRect;
        }

        /// <summary>
        /// Status steps between keyframes with no interpolation. The last keyframe at or before the
        /// time wins.
        /// </summary>
        public PosStatus GetStatus(long lCurTime)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime <= lCurTime)
                {
                    return m_listPosInfo[i].m_nStatus;
                }
            }
            return m_nStatus;
        }

        /// <summary>
        /// The degree steps between keyframes like the status, without interpolation.
        /// </summary>
        public float Get3DRotateDegree(long lCurTime)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime <= lCurTime)
                {
                    return m_listPosInfo[i].m_f3DRotateDegree;
                }
            }
            return m_f3DRotateDegree;
        }

         /// <summary>
         /// Removes the latest keyframe at or before the time, which need not be exactly at it.
         /// With no such keyframe nothing changes.
         /// </summary>
         public void DeleteKeyFrame(long lCurTime)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime <= lCurTime)
                {
                    m_listPosInfo.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// An exact time match updates that keyframe. Otherwise a keyframe is inserted after the
        /// latest earlier one, copying its crop, status and degree and taking the note's end and
        /// start animations. Example: keyframes 1000 and 3000, edit at 2000, gives the list 1000,
        /// 2000, 3000.
        /// </summary>
        public override void ModifyPosition(Area rcRect, int nCurPos)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime == nCurPos)
                {
                    m_listPosInfo[i].m_rcRect = rcRect;
                    return;
                }
                else if (m_listPosInfo[i].m_nTime <= nCurPos)
                {
                    PositionInfo pos = new PositionInfo();
                    pos.m_nTime = nCurPos;
                    pos.m_rcRect = rcRect;
                    pos.m_rcSavedCrop = m_listPosInfo[i].m_rcSavedCrop;
                    pos.m_nStatus = m_listPosInfo[i].m_nStatus;
                    pos.m_f3DRotateDegree = m_listPosInfo[i].m_f3DRotateDegree;
                    pos.m_PrevEndAni = m_EndAni;
                    pos.m_StartAni = m_StartAni;
                    m_listPosInfo.Insert(i + 1, pos);
                    return;
                }
            }
            // With no earlier keyframe, editing at the start time changes the base rectangle. Any
            // other time inserts a front keyframe built from the base fields.
            if (nCurPos != m_nStartTime)
            {
                PositionInfo pos = new PositionInfo();
                pos.m_nTime = nCurPos;
                pos.m_rcRect = rcRect;
                pos.m_rcSavedCrop = m_rcSavedCrop;
                pos.m_nStatus = m_nStatus;
                pos.m_f3DRotateDegree = m_f3DRotateDegree;
                pos.m_PrevEndAni = m_EndAni;
                pos.m_StartAni = m_StartAni;
                m_listPosInfo.Insert(0, pos);
            }
            else
            {
                m_rcRect = rcRect;
            }
        }

        /// <summary>
        /// Same edit-or-insert scheme as ModifyPosition, applied to the status.
        /// </summary>
        public void ModifyStatus(PosStatus nStatus, int nCurPos)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime == nCurPos)
                {
                    m_listPosInfo[i].m_nStatus = nStatus;
                    return;
                }
                else if (m_listPosInfo[i].m_nTime <= nCurPos)
                {
                    PositionInfo pos = new PositionInfo();
                    pos.m_nTime = nCurPos;
                    pos.m_rcRect = m_listPosInfo[i].m_rcRect;
                    pos.m_rcSavedCrop = m_listPosInfo[i].m_rcSavedCrop;
                    pos.m_nStatus = nStatus;
                    pos.m_f3DRotateDegree = m_listPosInfo[i].m_f3DRotateDegree;
                    pos.m_PrevEndAni = m_EndAni;
                    pos.m_StartAni = m_StartAni;
                    m_listPosInfo.Insert(i + 1, pos);
                    return;
                }
            }
            if (nCurPos != m_nStartTime)
            {
                PositionInfo pos = new PositionInfo();
                pos.m_nTime = nCurPos;
                pos.m_rcRect = m_rcRect;
                pos.m_rcSavedCrop = m_rcSavedCrop;
                pos.m_nStatus = nStatus;
                pos.m_f3DRotateDegree = m_f3DRotateDegree;
                pos.m_PrevEndAni = m_EndAni;
                pos.m_StartAni = m_StartAni;
                m_listPosInfo.Insert(0, pos);
            }
            else
            {
                m_nStatus = nStatus;
            }
        }

        /// <summary>
        /// Same edit-or-insert scheme as ModifyPosition, applied to the 3D degree.
        /// </summary>
        public void ModifyDegree(float fDegree, int nCurPos)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime == nCurPos)
                {
                    m_listPosInfo[i].m_f3DRotateDegree = fDegree;
                    return;
                }
                else if (m_listPosInfo[i].m_nTime <= nCurPos)
                {
                    PositionInfo pos = new PositionInfo();
                    pos.m_nTime = nCurPos;
                    pos.m_rcRect = m_listPosInfo[i].m_rcRect;
                    pos.m_nStatus = m_listPosInfo[i].m_nStatus;
                    pos.m_rcSavedCrop = m_listPosInfo[i].m_rcSavedCrop;
                    pos.m_f3DRotateDegree = fDegree;
                    pos.m_PrevEndAni = m_EndAni;
                    pos.m_StartAni = m_StartAni;
                    m_listPosInfo.Insert(i + 1, pos);
                    return;
                }
            }
            if (nCurPos != m_nStartTime)
            {
                PositionInfo pos = new PositionInfo();
                pos.m_nTime = nCurPos;
                pos.m_rcRect = m_rcRect;
                pos.m_rcSavedCrop = m_rcSavedCrop;
                pos.m_nStatus = m_nStatus;
                pos.m_f3DRotateDegree = fDegree;
                pos.m_PrevEndAni = m_EndAni;
                pos.m_StartAni = m_StartAni;
                m_listPosInfo.Insert(0, pos);
            }
            else
            {
                m_f3DRotateDegree = fDegree;
            }
        }

        /// <summary>
        /// Same edit-or-insert scheme as ModifyPosition, applied to the saved crop. At the start
        /// time with no earlier keyframe it sets the base crop.
        /// </summary>
        public void ModifyCrop(RectangleF rcCrop, int nCurPos)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime == nCurPos)
                {
                    m_listPosInfo[i].m_rcSavedCrop = rcCrop;
                    return;
                }
                else if (m_listPosInfo[i].m_nTime <= nCurPos)
                {
                    PositionInfo pos = new PositionInfo();
                    pos.m_nTime = nCurPos;
                    pos.m_rcRect = m_listPosInfo[i].m_rcRect;
                    pos.m_rcSavedCrop = rcCrop;
                    pos.m_nStatus = m_listPosInfo[i].m_nStatus;
                    pos.m_f3DRotateDegree = m_listPosInfo[i].m_f3DRotateDegree;
                    pos.m_PrevEndAni = m_EndAni;
                    pos.m_StartAni = m_StartAni;
                    m_listPosInfo.Insert(i + 1, pos);
                    return;
                }
            }
            if (nCurPos != m_nStartTime)
            {
                PositionInfo pos = new PositionInfo();
                pos.m_nTime = nCurPos;
                pos.m_rcRect = m_rcRect;
                pos.m_rcSavedCrop = rcCrop;
                pos.m_nStatus = m_nStatus;
                pos.m_f3DRotateDegree = m_f3DRotateDegree;
                pos.m_PrevEndAni = m_EndAni;
                pos.m_StartAni = m_StartAni;
                m_listPosInfo.Insert(0, pos);
            }
            else
            {
                m_rcSavedCrop = rcCrop;
            }
        }

        /// <summary>
        /// Sets both animation fields to Interpolation, or back to AutoMultiPosEffect. The getters
        /// read PrevEndAni on a keyframe to blend the segment that leads into it.
        /// </summary>
        public void ModifyToInterpolation(bool IsInterpolation, int nCurPos)
        {
            TypeOfNoteAni interpolationOption = TypeOfNoteAni.Interpolation;
            if (!IsInterpolation)
            {
                interpolationOption = TypeOfNoteAni.AutoMultiPosEffect;
            }

            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime == nCurPos)
                {
                    m_listPosInfo[i].m_PrevEndAni = interpolationOption;
                    m_listPosInfo[i].m_StartAni = interpolationOption;
                    return;
                }
                else if (m_listPosInfo[i].m_nTime <= nCurPos)
                {
                    PositionInfo pos = new PositionInfo();
                    pos.m_nTime = nCurPos;
                    pos.m_rcRect = m_listPosInfo[i].m_rcRect;
                    pos.m_rcSavedCrop = m_listPosInfo[i].m_rcSavedCrop;
                    pos.m_nStatus = m_listPosInfo[i].m_nStatus;
                    pos.m_f3DRotateDegree = m_listPosInfo[i].m_f3DRotateDegree;
                    m_listPosInfo[i].m_PrevEndAni = interpolationOption;
                    m_listPosInfo[i].m_StartAni = interpolationOption;
                    m_listPosInfo.Insert(i + 1, pos);
                    return;
                }
            }
            // The front insert copies the current drawing crop m_rcCrop, not m_rcSavedCrop. At the
            // start time with no earlier keyframe nothing changes.
            if (nCurPos != m_nStartTime)
            {
                PositionInfo pos = new PositionInfo();
                pos.m_nTime = nCurPos;
                pos.m_rcRect = m_rcRect;
                pos.m_rcSavedCrop = m_rcCrop;
                pos.m_nStatus = m_nStatus;
                pos.m_f3DRotateDegree = m_f3DRotateDegree;
                pos.m_PrevEndAni = interpolationOption;
                pos.m_StartAni = interpolationOption;
                m_listPosInfo.Insert(0, pos);
            }
        }
        
        /// <summary>
        /// Segment 0 is before the first keyframe and segment k follows keyframe k-1. A start fade
        /// reads the note's m_StartAni for segment 0, or keyframe k-1's m_StartAni otherwise. An
        /// end fade reads m_EndAni for the last segment, or keyframe k's PrevEndAni otherwise. Only
        /// keyframe values also accept AutoMultiPosEffect.
        /// </summary>
        protected bool IsFadeTypeEffect(int nSegIndex, bool bStartAni)
        {
            if (nSegIndex > m_listPosInfo.Count)
                return false;

            if (bStartAni)
            {
                if (nSegIndex == 0)
                {
                    return m_StartAni == TypeOfNoteAni.Fade;
                }
                else
                {
                    return m_listPosInfo[nSegIndex - 1].m_StartAni == TypeOfNoteAni.Fade || m_listPosInfo[nSegIndex - 1].m_StartAni == TypeOfNoteAni.AutoMultiPosEffect;
                }
            }
            else
            {
                if (nSegIndex == m_listPosInfo.Count)
                {
                    return m_EndAni == TypeOfNoteAni.Fade;
                }
                else
                {
                    return m_listPosInfo[nSegIndex].m_PrevEndAni == TypeOfNoteAni.Fade || m_listPosInfo[nSegIndex].m_PrevEndAni == TypeOfNoteAni.AutoMultiPosEffect;
                }
            }

        }

        /// <summary>
        /// Outside animation mode every frame is opaque. Otherwise the keyframe segment containing
        /// the time decides between a fade out toward the next keyframe or the note end, a fade in
        /// after the keyframe, or full 255.
        /// </summary>
        protected override int GetCurAlpha(int nCurTime)
        {
            if (m_bAnimation == false)
                return 255;

            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (m_listPosInfo[i].m_nTime <= nCurTime)
                {
                    // Example: next keyframe at 5000 with a 500 fade, time 4800, gives ratio 300
                    // and alpha 255 - 255 * 300 / 500 = 102.
                    if (i < m_listPosInfo.Count - 1 && (m_listPosInfo[i + 1].m_nTime - nCurTime) < m_listPosInfo[i + 1].m_nPrevEndAniDuration 
                        && IsFadeTypeEffect(i + 1, false))
                    {
                        return (InterpolateAlpha(255, 0, m_listPosInfo[i + 1].m_nPrevEndAniDuration - (m_listPosInfo[i + 1].m_nTime - nCurTime), m_listPosInfo[i + 1].m_nPrevEndAniDuration));
                    }
                    else if (i == m_listPosInfo.Count - 1 && (m_nEndTime - nCurTime) < m_nEndAniDuration 
                        && IsFadeTypeEffect(i + 1, false))
                    {
                        return (InterpolateAlpha(255, 0, m_nEndAniDuration - (m_nEndTime - nCurTime), m_nEndAniDuration));
                    }
                    else if ((nCurTime - m_listPosInfo[i].m_nTime) < m_listPosInfo[i].m_nStartAniDuration 
                        && IsFadeTypeEffect(i + 1, true))
                    {
                        return (InterpolateAlpha(0, 255, nCurTime - m_listPosInfo[i].m_nTime, m_listPosInfo[i].m_nStartAniDuration));
                    }
                    else
                    {
                        return 255;
                    }
                }
            }
            // Before the first keyframe the checks use <= rather than <. The note-level cases also
            // require a positive duration, and only the last case compares against m_nStartTime.
            if (m_listPosInfo.Count > 0 && (m_listPosInfo[0].m_nTime - nCurTime) <= m_listPosInfo[0].m_nPrevEndAniDuration 
                && IsFadeTypeEffect(0, false))
            {
                return (InterpolateAlpha(255, 0, m_listPosInfo[0].m_nPrevEndAniDuration - (m_listPosInfo[0].m_nTime - nCurTime), m_listPosInfo[0].m_nPrevEndAniDuration));
            }
            else if (m_listPosInfo.Count == 0 && m_nEndAniDuration > 0 && (m_nEndTime - nCurTime) <= m_nEndAniDuration 
                && IsFadeTypeEffect(0, false))
            {
                return (InterpolateAlpha(255, 0, m_nEndAniDuration - (m_nEndTime - nCurTime), m_nEndAniDuration));
            }
            else if (m_nStartAniDuration > 0 && (nCurTime - m_nStartTime) <= m_nStartAniDuration 
                && IsFadeTypeEffect(0, true))
            {
                return (InterpolateAlpha(0, 255, nCurTime - m_nStartTime, m_nStartAniDuration));
            }
            else
            {
                return 255;
            }
        }

        /// <summary>
        /// Integer linear blend that truncates. Example: 0 to 255 at ratio 100 of 400 gives 25500 /
        /// 400 = 63.
        /// </summary>
        private int InterpolateAlpha(int nLeftAlpha, int nRightAlpha, int nRatio, int nDuration)
        {
            return (nLeftAlpha + (((nRightAlpha - nLeftAlpha) * nRatio) / nDuration));
        }    
        

        public override void GetSourceSize(ref int nWidth, ref int nHeight)
        {
            nWidth = m_nSrcWidth; 
            nHeight = m_nSrcHeight;
        }
        
        /// <summary>
        /// Head trim bounds run from 0 to 128 before the note end.
        /// </summary>
        public virtual void GetTrimHeadBoundPos(ref int nLeftBound, ref int nRightBound)
        {
            nLeftBound = 0 ;
            nRightBound = m_nEndTime - 128;
        }

        /// <summary>
        /// Tail trim bounds run from 128 after the note start to the end minus the tail offset.
        /// </summary>
        public virtual void GetTrimTailBoundPos(ref int nLeftBound, ref int nRightBound)
        {
            nLeftBound = m_nStartTime + 128;
            nRightBound = m_nEndTime - m_nSrcTailOffset;
        }
        
        /// <summary>
        /// Prepares a crop drag. It derives where the whole source lies in note coordinates from
        /// the current rectangle and crop, then renders colour and grayscale copies of the source
        /// at that size.
        /// </summary>
        public void InitialCrop(long lCurTime, float fRatioX, float fRatioY)
        {
            Area position = GetObjPosition(lCurTime);
            Rectangle rcRect = new Rectangle(position.left, position.top, (position.right - position.left), (position.bottom - position.top));
            int nSrcWidth = 0, nSrcHeight = 0;

            GetSourceSize(ref nSrcWidth, ref nSrcHeight);

            m_rcCrop = GetSavedCrop(lCurTime);

            // Example: note X 100, width 200, crop X 480, width 960, source width 1920. Background
            // X is 100 - 480 * 200 / 960 = 0 and width is 200 * 1920 / 960 = 400.
            m_rcCropBackGround = new Rectangle(
                (int)Math.Round(rcRect.X - (m_rcCrop.X * rcRect.Width / m_rcCrop.Width)),
                (int)Math.Round(rcRect.Y - (m_rcCrop.Y * rcRect.Height / m_rcCrop.Height)),
                (int)Math.Round(rcRect.Width * nSrcWidth / m_rcCrop.Width),
                (int)Math.Round(rcRect.Height * nSrcHeight / m_rcCrop.Height)
                );

            m_rcOldCropArea = new Rectangle();

            // Every output colour channel gets the same weighted sum of the inputs, so the result
            // is gray. The weights add up to 0.31, which also darkens it.
            m_colorMatrix = new ColorMatrix(new float[][] {
                new float[] { .1f, .1f, .1f, 0, 0 },
                new float[] { .1f, .1f, .1f, 0, 0 },
                new float[] { .11f, .11f, .11f, 0, 0 },
                new float[] { 0,     0,     0,     1, 0 },
                new float[] { 0,     0,     0,     0, 1 }
                });

            m_grascalingAttributes = new ImageAttributes();
            m_grascalingAttributes.SetColorMatrix(m_colorMatrix);

            Area BgArea = new Area(0, 0, 0, 0);
            // Sized in screen pixels, matching the BGArea at which DrawNoteRect later draws these
            // bitmaps.
            ResizeRect(m_rcCropBackGround, ref BgArea, 0, 0, fRatioX, fRatioY);

            m_bmpCacheForCrop = new Bitmap(BgArea.right - BgArea.left, BgArea.bottom - BgArea.top);
            m_bmpGrayScaleCacheForCrop = new Bitmap(BgArea.right - BgArea.left, BgArea.bottom - BgArea.top);

            using (Graphics g = Graphics.FromImage(m_bmpCacheForCrop))
            {
                g.DrawImage(GetSourceBitmap(),
                    new Rectangle(0, 0, m_bmpCacheForCrop.Width, m_bmpCacheForCrop.Height), new Rectangle(0, 0, nSrcWidth, nSrcHeight),
                    GraphicsUnit.Pixel);
            }
            using (Graphics g = Graphics.FromImage(m_bmpGrayScaleCacheForCrop))
            {
                g.DrawImage(GetSourceBitmap(),
                new Rectangle(0, 0, m_bmpCacheForCrop.Width, m_bmpCacheForCrop.Height), 0, 0, nSrcWidth, nSrcHeight,
                GraphicsUnit.Pixel,
                m_grascalingAttributes);
            }
        }

        /// <summary>
        /// Finishes a drag: frees the crop bitmaps, converts the note rectangle back to a source
        /// crop, and stores it as a keyframe at this time only when it changed. InitialCrop must
        /// have run first, or the bitmaps are null.
        /// </summary>
        public void EndCrop(long lCurTime)
        {
            m_bmpCacheForCrop.Dispose();
            m_bmpGrayScaleCacheForCrop.Dispose();
            if (Set_rcCrop(lCurTime) == true)
                ModifyCrop(m_rcCrop, (int)lCurTime);
        }

        /// <summary>
        /// Manual로 crop할때 사용
        /// </summary>
        private void Set_rcCrop(RectangleF CropArea)
        {
            if (CropArea != m_rcCrop)
                m_rcCrop = CropArea;
        }

        /// <summary>
        /// ratio(화면에 보이는 크기/원본 크기)로 계산
        /// </summary>
        private bool Set_rcCrop(long lcurTime)
        {
            int W = 0;
            int H = 0;

            GetSourceSize(ref W, ref H);

           

            Area posarea = GetObjPosition(lcurTime);

            float x = (posarea.left - m_rcCropBackGround.Left) / ((float)m_rcCropBackGround.Width / W);
            float y = (posarea.top - m_rcCropBackGround.Top) / ((float)m_rcCropBackGround.Height / H);
            float width = (posarea.right - posarea.left) / ((float)m_rcCropBackGround.Width / W);
            float height = (posarea.bottom - posarea.top) / ((float)m_rcCropBackGround.Height / H);

            RectangleF CropArea = new RectangleF(x, y, width, height);
            if (CropArea != m_rcCrop)
            {
                m_rcCrop.X = x;
                m_rcCrop.Y = y;
                m_rcCrop.Width = width;
                m_rcCrop.Height = height;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets only the base crop; keyframe crops are untouched.
        /// </summary>
        public void SetSavedCrop(float X, float Y, float width, float height)
        {
            m_rcSavedCrop.X = X;
            m_rcSavedCrop.Y = Y;
            m_rcSavedCrop.Width = width;
            m_rcSavedCrop.Height = height;
        }

        /// <summary>
        /// Same lookup and interpolation rules as GetObjPosition, in float, applied to the saved
        /// crop.
        /// </summary>
        public RectangleF GetSavedCrop(long lCurTime)
        {
            for (int i = m_listPosInfo.Count - 1; i >= 0; i--)
            {
                if (i < m_listPosInfo.Count - 1
                    && m_listPosInfo[i].m_nTime <= lCurTime
                    && m_listPosInfo[i + 1].m_PrevEndAni == TypeOfNoteAni.Interpolation)
                {
                    int progress = (int)lCurTime - m_listPosInfo[i].m_nTime;
                    int totalTime = m_listPosInfo[i + 1].m_nTime - m_listPosInfo[i].m_nTime;

                    return RectFInterpolation(m_listPosInfo[i].m_rcSavedCrop, m_listPosInfo[i + 1].m_rcSavedCrop, progress, totalTime);
                }
                else if (m_listPosInfo[i].m_nTime <= lCurTime)
                {
                    return m_listPosInfo[i].m_rcSavedCrop;
                }
            }
            if (m_listPosInfo.Count > 0 && m_listPosInfo[0].m_PrevEndAni == TypeOfNoteAni.Interpolation)
            {
                int progress = (int)lCurTime - m_nStartTime;
                int totalTime = m_listPosInfo[0].m_nTime - m_nStartTime;

                return RectFInterpolation(m_rcSavedCrop, m_listPosInfo[0].m_rcSavedCrop, progress, totalTime);
            }
            return m_rcSavedCrop;
        }
        
        /// <summary>
        /// Moves or resizes the note rectangle within m_rcCropBackGround during a crop drag,
        /// starting from m_rcOldCropArea, and writes the result as a keyframe through
        /// ModifyPosition.
        /// </summary>
        public void CropAreaAdjust(int nOffsetX, int nOffsetY, long lCurTime)
        {
            Area NewArea = GetObjPosition(lCurTime);
            // A move keeps the size and clamps each axis so the whole area stays inside the
            // background.
            if (m_handletype == TypeOfHandle.Move)
            {
                if (m_rcOldCropArea.Left + nOffsetX < m_rcCropBackGround.Left)
                {
                    NewArea.left = m_rcCropBackGround.Left;
                    NewArea.right = NewArea.left + m_rcOldCropArea.Width;
                }
                else if (m_rcOldCropArea.Right + nOffsetX > m_rcCropBackGround.Right)
                {
                    NewArea.right = m_rcCropBackGround.Right;
                    NewArea.left = NewArea.right - m_rcOldCropArea.Width;
                }
                else
                {
                    NewArea.left = m_rcOldCropArea.Left + nOffsetX;
                    NewArea.right = m_rcOldCropArea.Right + nOffsetX;
                }

                if (m_rcOldCropArea.Top + nOffsetY < m_rcCropBackGround.Top)
                {
                    NewArea.top = m_rcCropBackGround.Top;
                    NewArea.bottom = NewArea.top + m_rcOldCropArea.Height;
                }
                else if (m_rcOldCropArea.Bottom + nOffsetY > m_rcCropBackGround.Bottom)
                {
                    NewArea.bottom = m_rcCropBackGround.Bottom;
                    NewArea.top = NewArea.bottom - m_rcOldCropArea.Height;
                }
                else
                {
                    NewArea.top = m_rcOldCropArea.Top + nOffsetY;
                    NewArea.bottom = m_rcOldCropArea.Bottom + nOffsetY;
                }
                
                ModifyPosition(NewArea, (int)lCurTime);
            }
            else
            {
                // Resizing moves only the edges of the grabbed handle. Each edge is clamped to the
                // background and kept at least 2 px from the opposite edge. Example: Left 100,
                // Right 300, background Left 0 and offset -150 give left max(-50, 0) = 0.
                switch (m_handletype)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.W:
                    case TypeOfHandle.SW:
                        NewArea.left = Math.Max(m_rcOldCropArea.Left + nOffsetX, m_rcCropBackGround.Left);
                        NewArea.left = Math.Min(NewArea.left, m_rcOldCropArea.Right - 2);
                        break;
                    case TypeOfHandle.NE:
                    case TypeOfHandle.E:
                    case TypeOfHandle.SE:
                        NewArea.right = Math.Min(m_rcOldCropArea.Right + nOffsetX, m_rcCropBackGround.Right);
                        NewArea.right = Math.Max(NewArea.right, m_rcOldCropArea.Left + 2);
                        break;
                }
                switch (m_handletype)
                {
                    case TypeOfHandle.NW:
                    case TypeOfHandle.N:
                    case TypeOfHandle.NE:
                        NewArea.top = Math.Max(m_rcOldCropArea.Top + nOffsetY, m_rcCropBackGround.Top);
                        NewArea.top = Math.Min(NewArea.top, m_rcOldCropArea.Bottom - 2);
                        break;
                    case TypeOfHandle.SE:
                    case TypeOfHandle.S:
                    case TypeOfHandle.SW:
                        NewArea.bottom = Math.Min(m_rcOldCropArea.Bottom + nOffsetY, m_rcCropBackGround.Bottom);
                        NewArea.bottom = Math.Max(NewArea.bottom, m_rcOldCropArea.Top + 2);
                        break;
                }
                ModifyPosition(NewArea, (int)lCurTime);
            }
        }

        /// <summary>
        /// A negative head offset delays the audio start by its size. Example: -300 starts audio at
        /// m_nStartTime + 300. Audio always ends at the note end.
        /// </summary>
        public void GetAudioTime(ref int nAudioBegin, ref int nAudioEnd)
        {
            int nHeadStillOffset = Math.Max(0, -m_nSrcHeadOffset);
            nAudioBegin = m_nStartTime + nHeadStillOffset;
            nAudioEnd = m_nEndTime;
        }

        /// <summary>
        /// Integer blend, so each edge truncates toward zero. Example: left 0 to 100 at progress 1
        /// of 3 gives 33.
        /// </summary>
        protected Area AreaInterpolation(Area beginArea, Area endArea, int progress, int totalTime)
        {
            return new Area
            {
                left = beginArea.left + (endArea.left - beginArea.left) * progress / totalTime,
                top = beginArea.top + (endArea.top - beginArea.top) * progress / totalTime,
                bottom = beginArea.bottom + (endArea.bottom - beginArea.bottom) * progress / totalTime,
                right = beginArea.right + (endArea.right - beginArea.right) * progress / totalTime,
            };
        }

        /// <summary>
        /// Float version of AreaInterpolation, used for crop rectangles.
        /// </summary>
        protected RectangleF RectFInterpolation(RectangleF beginRectF, RectangleF endRectF, int progress, int totalTime)
        {
            return new RectangleF
            {
                X = beginRectF.X + (endRectF.X - beginRectF.X) * progress / totalTime,
                Y = beginRectF.Y + (endRectF.Y - beginRectF.Y) * progress / totalTime,
                Width = beginRectF.Width + (endRectF.Width - beginRectF.Width) * progress / totalTime,
                Height = beginRectF.Height + (endRectF.Height - beginRectF.Height) * progress / totalTime,
            };
        }

        
        /// <summary>
        /// Maps a timeline position to source time, never earlier than the begin position or begin
        /// plus head offset. Example: start 1000, position 1500, begin 2000, head 100 gives 2600.
        /// With head -300 at the start it gives max(1700, 2000) = 2000, holding the first frame.
        /// </summary>
        public int ComputeSrcTime(int nCurPos)
        {
            int nSrcLogicalTime = Math.Max(nCurPos - m_nStartTime + m_nSrcBeginPos + m_nSrcHeadOffset, m_nSrcBeginPos);
            nSrcLogicalTime = Math.Max(nSrcLogicalTime, m_nSrcBeginPos + m_nSrcHeadOffset);

            return nSrcLogicalTime;
        }


        /// <summary>
        /// The source time is computed before base.SplitTrim runs, so it uses the start time as it
        /// is on entry. Right trims set the end position and left trims the begin position, each
        /// clearing the matching offset.
        /// </summary>
        public override void SplitTrim(int nTargetPos, bool bTrimRight)
        {
            int nSrcLogicalTime = ComputeSrcTime(nTargetPos);
            if (bTrimRight)
            {
                m_nSrcEndPos = nSrcLogicalTime;
                m_nSrcTailOffset = 0;
            }
            else
            {
                m_nSrcBeginPos = nSrcLogicalTime;
                m_nSrcHeadOffset = 0;
            }
            base.SplitTrim(nTargetPos, bTrimRight);
        }
    }
}
