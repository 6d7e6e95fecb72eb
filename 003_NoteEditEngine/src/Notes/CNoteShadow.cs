/*
 * Builds a drop shadow bitmap for a note object from a rendered bitmap of that object, and caches
 * the result between paints. GetShadow either returns the cached m_shadow or clones the given
 * source into m_source and runs ConvertToShadow. ConvertToShadow pads the image, fills every pixel
 * with the shadow color, takes alpha from the source scaled by the transparency, then box-blurs
 * that alpha. UseCache decides whether to reuse the cache by comparing the owner with a duplicate
 * taken at the last rebuild, so the cache holds while only position changes. Setters raise
 * ShadowChanged: the color setter recolors the cached bitmap in place, and the transparency setter
 * drops it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace NoteEditEngine.Notes
{
    /// <summary>
    /// Copies the shadow settings at the moment the event is raised, so handlers read the values
    /// that caused it. Shadow is the same Bitmap reference the shadow holds, not a copy, and is
    /// null before the first GetShadow.
    /// </summary>
    public class ShadowChangedEventArgs : EventArgs
    {
        public Bitmap Shadow { get; private set; }
        public int VerticalOffset { get; private set; }
        public int HorizontalOffset { get; private set; }
        public int BlurRadius { get; private set; }
        public Color ShadowColor { get; private set; }
        public int Transparency { get; private set; }
        public ShadowChangedEventArgs(CNoteShadow cNoteShadow)
        {
            Shadow = cNoteShadow.m_Shadow;
            HorizontalOffset = cNoteShadow.m_HorizontalOffset;
            VerticalOffset = cNoteShadow.m_VerticalOffset;
            BlurRadius = cNoteShadow.m_BlurRadius;
            ShadowColor = cNoteShadow.m_ShadowColor;
            Transparency = cNoteShadow.m_Transparency;
        }
    };
    [Serializable]
    public class CNoteShadow : IDisposable, ICloneable
    {
        /// <summary>
        /// The attribute targets the event's backing field, so subscribers are left out of
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ShadowChangedEventArgs> ShadowChanged;    

        /// <summary>
        /// Number of blur passes, each one horizontal plus vertical. It also multiplies
        /// m_blurRadius to size the transparent margin that ConvertToShadow adds on each side and
        /// the shift that GetShadowPosition applies.
        /// </summary>
        public readonly int BLUR_TIMES = 2;
        /// <summary>
        /// Largest summed change of the owner's width and height, in rect units, that UseCache
        /// still accepts.
        /// </summary>
        public readonly int SIZE_DIFFERENT_THRESOULD = 8;
        /// <summary>
        /// Global alpha at which the cache may be used; any other value passed to GetShadow forces
        /// a rebuild.
        /// </summary>
        protected readonly int GLOBALALPHAMAX = 255;

        public bool Visible { get; set; }
        /// <summary>
        /// Private copy of the bitmap the shadow was last built from.
        /// </summary>
        protected Bitmap m_source;
        /// <summary>
        /// Last shadow built by GetShadow. It is null until then and after the transparency
        /// changes.
        /// </summary>
        protected Bitmap m_shadow;
        public Bitmap m_Shadow { get { return m_shadow; } }

        protected int m_verticalOffset;
        public int m_VerticalOffset 
        {
            get
            {
                return m_verticalOffset;
            }
            set 
            { 
                // Offsets only move the shadow through GetShadowPosition, so a change just raises
                // the event and leaves the cached bitmap alone.
                if(value != m_verticalOffset)
                {
                    m_verticalOffset = value;
                    OnShadowChanged(new ShadowChangedEventArgs(this));
                }
                else
                {
                    m_verticalOffset = value;
                }
            }
        }

        protected int m_horizontalOffset;
        public int m_HorizontalOffset 
        {
            get
            {
                return m_horizontalOffset;
            }
            set
            {
                // Same as the vertical offset: no rebuild, only the event.
                if (value != m_horizontalOffset)
                {
                    m_horizontalOffset = value;
                    OnShadowChanged(new ShadowChangedEventArgs(this));
                }
                else
                {
                    m_horizontalOffset = value;
                }
            }
        }

        protected int m_blurRadius;
        public int m_BlurRadius
        {
            get
            {
                return m_blurRadius;
            }
            set
            {
                // A different radius changes the bitmap size, and UseCache compares it with the
                // radius held by the snapshot's shadow, so the next GetShadow rebuilds.
                if (value != m_blurRadius)
                {
                    m_blurRadius = value;
                    if (m_source != null)
                    {
                        ConvertToShadow(m_source);
                    }
                    OnShadowChanged(new ShadowChangedEventArgs(this));
                }
                else
                {
                    m_blurRadius = value;
                }
            }
        }

        protected Color m_shadowColor;
        public Color m_ShadowColor
        {
            get
            {
                return m_shadowColor;
            }
            set
            {
                // Only the RGB channels depend on the color, so the cached bitmap is recolored in
                // place by ChangeShadowColor instead of being rebuilt; its blurred alpha stays as
                // it is.
                if (value != m_shadowColor)
                {
                    m_shadowColor = value;
                    OnShadowChanged(new ShadowChangedEventArgs(this));
                    if (m_shadow != null)
                    {
                        ChangeShadowColor();
                    }
                }
                else
                {
                    m_shadowColor = value;
                }
            }
        }

        protected int m_transparency;
        public int m_Transparency
        {
            get
            {
                return m_transparency;
            }
            set
            {
                // Clamps to 0..100 before comparing: 150 stores 100 and -5 stores 0, and setting
                // 150 when the value is already 100 raises nothing.
                int nTemp = m_transparency;
                m_transparency = Math.Max(0, value);
                m_transparency = Math.Min(100, m_transparency);
                if ((float)nTemp != m_transparency)
                {
                    OnShadowChanged(new ShadowChangedEventArgs(this));
                    // Transparency is baked into the alpha channel, so the cached bitmap is
                    // dropped. With m_shadow null, UseCache returns false and the next GetShadow
                    // rebuilds.
                    if (m_shadow != null)
                    {
                        m_shadow.Dispose();
                        m_shadow = null;
                    }
                }
            }
        }

        /// <summary>
        /// Object the shadow belongs to. GetShadow and UseCache dereference it, so it must be set
        /// through the constructor or SetOwner before they run. It is left out of serialization, as
        /// is the snapshot below.
        /// </summary>
        [NonSerialized]
        protected CNoteObject m_ownerObject;
        /// <summary>
        /// Duplicate of the owner taken at the last rebuild; UseCache compares the live owner
        /// against it.
        /// </summary>
        [NonSerialized]
        protected CNoteObject m_displayingObject;

        /// <summary>
        /// Display ratio of the last rebuild. It scales the blur radius in ConvertToShadow, and a
        /// different ratio passed to GetShadow forces a rebuild.
        /// </summary>
        protected float m_displayRatio = 1.0f;

        /// <summary>
        /// Defaults are hidden, offset 4 by 4, blur radius 2, opaque black and transparency 40. The
        /// property setters raise ShadowChanged here, but a new instance has no subscribers yet.
        /// Transparency is set on the field, which skips the clamp and the event.
        /// </summary>
        public CNoteShadow(CNoteObject ownerObject)
        {
            Visible = false;
            m_ownerObject = ownerObject;
            m_VerticalOffset = 4;
            m_HorizontalOffset = 4;
            m_BlurRadius = 2;
            m_ShadowColor = Color.FromArgb(255, 0, 0, 0);
            m_transparency = 40;
        }

        public virtual void SetOwner(CNoteObject ownerObject)
        {
            m_ownerObject = ownerObject;
        }
        protected virtual void OnShadowChanged(ShadowChangedEventArgs e)
        {
            EventHandler<ShadowChangedEventArgs> handler = ShadowChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public virtual Bitmap GetShadow(Bitmap sourceBmp, float displayRatio, int nGlobalAlpha)
        {
            // Reuses the cached bitmap only when UseCache accepts the owner, the ratio matches the
            // last rebuild and the global alpha is exactly 255; otherwise everything below runs.
            if (UseCache() && m_displayRatio == displayRatio && nGlobalAlpha == GLOBALALPHAMAX)
            {
                return m_shadow;
            }
            else
            {
                // Records the ratio and snapshots the owner so later calls can tell whether the
                // cache still fits.
                m_displayRatio = displayRatio;
                m_displayingObject = m_ownerObject.Duplicate() as CNoteShape;
                // Old bitmaps are disposed before they are replaced.
                if (m_shadow != null)
                {
                    m_shadow.Dispose();
                }
                
                if (m_source != null)
                {
                    m_source.Dispose();
                }
                // The caller's bitmap is cloned, so the shadow owns m_source and the caller may
                // dispose its own.
                m_source = (Bitmap)sourceBmp.Clone();
                m_shadow = ConvertToShadow(m_source);
                return m_Shadow;
            }
        }

        /// <summary>
        /// Builds an uncached shadow at another scale by scaling the blur radius for one
        /// ConvertToShadow call and then restoring it. For example, radius 2 with fRatio 0.3 gives
        /// Math.Ceiling(0.6) = 1. The cached bitmap and m_displayRatio are not touched, and the
        /// caller owns the returned bitmap.
        /// </summary>
        public Bitmap GetThumbnail(Bitmap sourceBmp, float fRatio)
        {
            int nBackBlurRadius = m_blurRadius;
            m_blurRadius = (int)Math.Ceiling(((float)m_blurRadius) * fRatio);
            Bitmap thumbnail = ConvertToShadow(sourceBmp);
            m_blurRadius = nBackBlurRadius;
            return thumbnail;
        }

        /// <summary>
        /// Returns true only when nothing that shapes the shadow's alpha has changed since the
        /// snapshot. Position is not compared, because GetShadowPosition handles moves.
        /// </summary>
        protected virtual bool UseCache()
        {
            if (m_shadow == null || m_displayingObject == null)
            {
                return false;
            }
            if (m_blurRadius != m_displayingObject.m_Shadow.m_BlurRadius)
            {
                return false;
            }
            // Sums the absolute width and height changes. A 100x50 owner against a 104x53 snapshot
            // gives 4 + 3 = 7, within the threshold of 8, so the old bitmap is reused; 105x54
            // gives 9 and forces a rebuild.
            int diffWidthandHeight = 0;
            diffWidthandHeight += Math.Abs((m_ownerObject.m_rcRect.bottom - m_ownerObject.m_rcRect.top) - (m_displayingObject.m_rcRect.bottom - m_displayingObject.m_rcRect.top));
            diffWidthandHeight += Math.Abs((m_ownerObject.m_rcRect.right - m_ownerObject.m_rcRect.left) - (m_displayingObject.m_rcRect.right - m_displayingObject.m_rcRect.left));
            if (diffWidthandHeight > SIZE_DIFFERENT_THRESOULD)
            {
                return false;
            }

            // For shapes, fill and border alpha, border width and dash, and the extra shape data
            // all alter the outline whose alpha becomes the shadow.
            if (m_ownerObject is CNoteShape)
            {
                CNoteShape cShape = m_ownerObject as CNoteShape;
                CNoteShape cDisplayingShape = m_displayingObject as CNoteShape;

                if (cShape.m_clrBKColor.A != cDisplayingShape.m_clrBKColor.A)
                {
                    return false;
                }
                if (cShape.m_bFillBackground != cDisplayingShape.m_bFillBackground)
                {
                    return false;
                }
                if (cShape.m_clrBorderColor.A != cDisplayingShape.m_clrBorderColor.A)
                {
                    return false;
                }
                if (cShape.m_nBorderWidth != cDisplayingShape.m_nBorderWidth)
                {
                    return false;
                }
                if (cShape.m_BorderDashType != cDisplayingShape.m_BorderDashType)
                {
                    return false;
                }

                CShapeExtraData shapeData = cShape.GetCShapeExtraData();
                CShapeExtraData displayingShapeData = cDisplayingShape.GetCShapeExtraData();
                if (!shapeData.IsDataTheSame(displayingShapeData))
                {
                    return false;
                }
            }
            else if (m_ownerObject is CNoteImage)
            {
                CNoteImage cImage = m_ownerObject as CNoteImage;
                CNoteImage cDisplayingImage = m_displayingObject as CNoteImage;
                if (cImage.m_nBorderWidth != cDisplayingImage.m_nBorderWidth)
                {
                    return false;
                }
                if (cImage.m_BorderDashType != cDisplayingImage.m_BorderDashType)
                {
                    return false;
                }
                if (cImage.m_rcCrop != cDisplayingImage.m_rcCrop)
                {
                    return false;
                }
                // Chroma key lists match when both are null, or when they have the same length and
                // each entry has the same key and both tolerances.
                if (cImage.m_arrayChromaKeyInfo != null || cDisplayingImage.m_arrayChromaKeyInfo != null)
                {
                    if (cImage.m_arrayChromaKeyInfo == null || cDisplayingImage.m_arrayChromaKeyInfo == null)
                    {
                        return false;
                    }
                    if (cImage.m_arrayChromaKeyInfo.Length != cDisplayingImage.m_arrayChromaKeyInfo.Length)
                    {
                        return false;
                    }
                    for (int i = 0; i < cImage.m_arrayChromaKeyInfo.Length; i++)
                    {
                        if (cImage.m_arrayChromaKeyInfo[i].nChromaKey != cDisplayingImage.m_arrayChromaKeyInfo[i].nChromaKey ||
                            cImage.m_arrayChromaKeyInfo[i].nHueTolerance != cDisplayingImage.m_arrayChromaKeyInfo[i].nHueTolerance ||
                            cImage.m_arrayChromaKeyInfo[i].nTolerance != cDisplayingImage.m_arrayChromaKeyInfo[i].nTolerance)
                        {
                            return false;
                        }
                    }
                }
            }
            else if (m_ownerObject is CNoteMultiPos)
            {
                CNoteMultiPos multiPos = m_ownerObject as CNoteMultiPos;
                // A multi-position object with any chroma keys never reuses the cache.
                if (multiPos.m_arrayChromaKeyInfo != null && multiPos.m_arrayChromaKeyInfo.Length > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new bitmap larger than source by 2 * BLUR_TIMES * m_blurRadius in each
        /// dimension; for example, radius 2 adds 4 transparent pixels on every side, leaving room
        /// for the blur to spread. The caller owns the result.
        /// </summary>
        protected unsafe Bitmap ConvertToShadow(Bitmap source)
        {
            Bitmap outputBmp = new Bitmap(source.Width + 2 * BLUR_TIMES * m_blurRadius, source.Height + 2 * BLUR_TIMES * m_blurRadius);
            BitmapData bmpDataRead = source.LockBits(new Rectangle(0, 0, source.Width, source.Height),
                ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData bmpDataTemp = outputBmp.LockBits(new Rectangle(0, 0, outputBmp.Width, outputBmp.Height),
               ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            IntPtr ptrFirstPixelRead = bmpDataRead.Scan0;
            IntPtr ptrFirstPixelTemp = bmpDataTemp.Scan0;
            byte* pRead = (byte*)ptrFirstPixelRead.ToPointer();
            byte* pTemp = (byte*)ptrFirstPixelTemp.ToPointer();
            // Opacity percent applied to source alpha. Transparency 40 gives 60, so a fully opaque
            // source pixel of 255 becomes 255 * 60 / 100 = 153.
            int nAlpha = 100 - m_transparency;
            //fill Shadow color part
            byte shadowB = m_ShadowColor.B, shadowG = m_ShadowColor.G, shadowR = m_ShadowColor.R;
            // Every pixel takes the shadow color in B, G, R order. Only pixels inside the margin
            // take alpha from the source, which is read in step with them; margin pixels get alpha
            // 0.
            for (int y = 0; y < bmpDataTemp.Height; y++)
            {
                for (int x = 0; x < bmpDataTemp.Width; x++)
                {
                    //SetPixel 
                    *(pTemp + 0) = shadowB;
                    *(pTemp + 1) = shadowG;
                    *(pTemp + 2) = shadowR;
                    if (x >= BLUR_TIMES * m_blurRadius && x < bmpDataTemp.Width - BLUR_TIMES * m_blurRadius
                        && y >= BLUR_TIMES * m_blurRadius && y < bmpDataTemp.Height - BLUR_TIMES * m_blurRadius)
                    {
                        *(pTemp + 3) = (byte)(*(pRead + 3) * nAlpha / 100);
                        // The source pointer advances only for interior pixels, one 4-byte pixel
                        // per step, so it walks the source row by row as the output walks its
                        // interior.
                        pRead += 4;
                    }
                    else
                    {
                        *(pTemp + 3) = 0;
                    }
                    pTemp += 4;
                }
            }
            source.UnlockBits(bmpDataRead);
            outputBmp.UnlockBits(bmpDataTemp);
            // With no blur radius, the hard-edged mask is the result.
            if (m_blurRadius <= 0)
            {
                return outputBmp;
            }

            bmpDataTemp = outputBmp.LockBits(new Rectangle(0, 0, outputBmp.Width, outputBmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            ptrFirstPixelTemp = bmpDataTemp.Scan0;
            int nValue, nDiv;
            // Blur width follows the display ratio and is at least 1; for example, radius 2 at
            // ratio 0.4 gives floor(0.8) = 0, which is raised to 1.
            int nRadius = (int)Math.Floor(m_blurRadius * m_displayRatio);
            nRadius = Math.Max(1, nRadius);
            // Each pass is a horizontal then a vertical box blur on alpha, and a second pass
            // softens the edge further. Multi-position owners get one pass.
            int nBlurTimes = BLUR_TIMES;
            if (m_ownerObject is CNoteMultiPos)
            {
                nBlurTimes = 1;
            }
            for(int i = 0; i < nBlurTimes; i++)
            {
                //X
                Bitmap b = (Bitmap)outputBmp.Clone();
                // Each pass reads from a copy of the current output, so the sums use unblurred
                // neighbours while results are written back into the locked output.
                try
                {
                    BitmapData bmpData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    int nStride = bmpDataTemp.Stride;
                    IntPtr ptrFirstPixel = bmpData.Scan0;
                    byte* pData = (byte*)ptrFirstPixel.ToPointer();
                    pTemp = (byte*)ptrFirstPixelTemp.ToPointer();
                    for (int y = 0; y < bmpDataTemp.Height; y++)
                    {
                        nValue = 0;
                        for (int x = 0; x < bmpDataTemp.Width; x++)
                        {
                            // The window is 2r + 1 pixels. Near an edge it is summed afresh and
                            // nDiv counts only in-range pixels, so with r = 1 the first pixel
                            // averages two values, not three.
                            nDiv = nRadius * 2 + 1;        //the divider
                            // Interior pixels use a running sum. With r = 1, x = 1 is summed
                            // afresh over 0..2, then x = 2 subtracts pixel 0 and adds pixel 3 to
                            // cover 1..3.
                            if (x - nRadius <= 0 || x + nRadius >= bmpDataTemp.Width)
                            {
                                nValue = 0;
                                for (int j = -nRadius; j <= nRadius; j++)
                                {
                                    if (x + j < 0 || x + j >= bmpDataTemp.Width)
                                    {
                                        nDiv--;
                                    }
                                    else
                                    {
                                        nValue += *(pData + 3 + (x + j) * 4 + y * nStride);
                                    }
                                }
                            }
                            else
                            {
                                nValue -= *(pData + 3 + (x - nRadius - 1) * 4 + y * nStride);
                                nValue += *(pData + 3 + (x + nRadius) * 4 + y * nStride);
                            }
                            *(pTemp + 3 + x * 4 + y * nStride) = (byte)(nValue / nDiv);
                        }
                    }
                    b.UnlockBits(bmpData);
                }
                finally
                {
                    if (b != null)
                    {
                        b.Dispose();
                    }
                }

                //Y
                Bitmap tempBmp = (Bitmap)outputBmp.Clone();
                try
                {
                    int nStride = bmpDataTemp.Stride;
                    BitmapData bmpData = tempBmp.LockBits(new Rectangle(0, 0, tempBmp.Width, tempBmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    IntPtr ptrFirstPixel = bmpData.Scan0;
                    byte* pData = (byte*)ptrFirstPixel.ToPointer();
                    pTemp = (byte*)ptrFirstPixelTemp.ToPointer();
                    // Same box filter down columns: y now indexes columns, x indexes rows, and
                    // rows are stepped by the stride.
                    for (int y = 0; y < bmpDataTemp.Width; y++) //switch y, x to process vertically
                    {
                        nValue = 0;
                        for (int x = 0; x < bmpDataTemp.Height; x++)
                        {
                            nDiv = nRadius * 2 + 1;        //the divider
                            if (x - nRadius <= 0 || x + nRadius >= bmpDataTemp.Height)
                            {
                                nValue = 0;
                                for (int j = -nRadius; j <= nRadius; j++)
                                {
                                    if (x + j < 0 || x + j >= bmpDataTemp.Height)
                                    {
                                        nDiv--;
                                    }
                                    else
                                    {
                                        nValue += *(pData + 3 + 4 * y + (j + x) * nStride);
                                    }
                                }
                            }
                            else
                            {
                                nValue -= *(pData + 3 + 4 * y + (x - nRadius - 1) * nStride);
                                nValue += *(pData + 3 + 4 * y + (x + nRadius) * nStride);
                            }
                            *(pTemp + 3 + 4 * y + x * nStride) = (byte)(nValue / nDiv);
                        }
                    }
                    tempBmp.UnlockBits(bmpData);
                }
                finally
                {
                    if (tempBmp != null)
                    {
                        tempBmp.Dispose();
                    }
                }
            }

            // Unlocks only after all passes, since every pass writes through the same locked data.
            outputBmp.UnlockBits(bmpDataTemp);
            return outputBmp;
        }

        /// <summary>
        /// Overwrites B, G and R of every pixel in the cached shadow with the current color, and
        /// leaves alpha, which holds the blurred mask, untouched.
        /// </summary>
        private unsafe void ChangeShadowColor()
        {
            BitmapData bmpData = m_shadow.LockBits(new Rectangle(0, 0, m_shadow.Width, m_shadow.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            IntPtr ptrFirstPixelTemp = bmpData.Scan0;
            byte* pTemp = (byte*)ptrFirstPixelTemp.ToPointer();
            for (int y = 0; y < m_shadow.Height; y++)
            {
                for (int x = 0; x < m_shadow.Width; x++)
                {
                    //SetPixel 
                    *(pTemp + 0) = m_ShadowColor.B;
                    *(pTemp + 1) = m_ShadowColor.G;
                    *(pTemp + 2) = m_ShadowColor.R;
                    pTemp += 4;
                }
            }
            m_shadow.UnlockBits(bmpData);
        }

        /// <summary>
        /// Moves the rectangle's origin up and left by the blur margin so the unpadded part of the
        /// shadow lines up with the object, then adds the offsets scaled by the ratios. With rect
        /// at (10, 20), radius 2 and offsets 4 at ratio 1, X is 10 - 4 + 4 = 10 and Y is 20 - 4 + 4
        /// = 20.
        /// </summary>
        public PointF GetShadowPosition(RectangleF rect, float fRatioX, float fRatioY)
        {
            PointF ptPosition = new PointF();
            ptPosition.X = rect.X - BLUR_TIMES * m_blurRadius + m_horizontalOffset * fRatioX;
            ptPosition.Y = rect.Y - BLUR_TIMES * m_blurRadius + m_verticalOffset * fRatioY;
            return ptPosition;
        }

        /// <summary>
        /// Releases the source copy and the cached shadow.
        /// </summary>
        public void Dispose()
        {
            if (m_source != null)
            {
                m_source.Dispose();
            }
            if (m_shadow != null)
            {
                m_shadow.Dispose();
            }
        }

        /// <summary>
        /// Copies all settings, then detaches subscribers and owner references and deep-copies both
        /// bitmaps, so the clone can be disposed on its own. SetOwner must be called on the clone
        /// before GetShadow.
        /// </summary>
        public object Clone()
        {
            CNoteShadow shadow = (CNoteShadow)this.MemberwiseClone();
            shadow.ShadowChanged = null;
            shadow.m_ownerObject = null;
            shadow.m_displayingObject = null;
            shadow.m_source = (m_source != null) ? (Bitmap)m_source.Clone() : null;
            shadow.m_shadow = (m_shadow != null) ? (Bitmap)m_shadow.Clone() : null;
            return shadow;
        }
    }
}
