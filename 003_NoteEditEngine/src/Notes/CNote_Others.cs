/*
 * Holds extra shape geometry and a one-entry bitmap cache for rendered shapes. SetCache stores a
 * bitmap with the fill settings and geometry it was drawn with. GetCache returns that bitmap only
 * while those settings match and the size is within a pixel. Otherwise it disposes the bitmap and
 * returns null, so the caller redraws and calls SetCache again.
 */
using System;
using System.Drawing;

namespace NoteEditEngine.Notes
{
    #region CShapeExtraData
    public class CShapeExtraData
    {
        public float m_fCallOutX;
        public float m_fCallOutY;

        // for cloud
        public float m_fStartX;
        public float m_fStartY;
        public float m_fOpenOffset;

        // for sun
        public float m_fStartAngle;
        public float m_fSweepAngle;
        public int m_nRadius;

        // for arrow
        public float m_fVertexXOffset;
        public float m_fVertexYOffset;

        public CShapeExtraData()
        {
            m_fCallOutX = 0;
            m_fCallOutY = 0;

            m_fStartX = 0;
            m_fStartY = 0;
            m_fOpenOffset = 0;

            m_fStartAngle = 0;
            m_fSweepAngle = 0;
            m_nRadius = 0;

            // The vertex offsets start at 0.5, the middle, while the other values start at 0.
            m_fVertexXOffset = 0.5f;
            m_fVertexYOffset = 0.5f;
        }

        public bool IsDataTheSame(CShapeExtraData data)
        {
            // The float comparison is exact, so any change, however small, counts as different;
            // data must not be null.
            return m_fCallOutX == data.m_fCallOutX
                && m_fCallOutY == data.m_fCallOutY
                && m_fStartX == data.m_fStartX
                && m_fStartY == data.m_fStartY
                && m_fOpenOffset == data.m_fOpenOffset
                && m_fStartAngle == data.m_fStartAngle
                && m_fSweepAngle == data.m_fSweepAngle
                && m_nRadius == data.m_nRadius
                && m_fVertexXOffset == data.m_fVertexXOffset
                && m_fVertexYOffset == data.m_fVertexYOffset;
        }
    }
    #endregion

    #region CShapeCache
    public class CShapCache
    {
        Bitmap m_bmpCache;
        Color m_clrBKColor;
        GradientType m_gtGradientType;
        Color m_clrGradientEnd;
        int m_nGradientDirection;
        CShapeExtraData m_ExtraData;

        public CShapCache()
        {
            m_bmpCache = null;
            m_clrBKColor = Color.Yellow;
            m_gtGradientType = GradientType.None;
            m_clrGradientEnd = Color.Black;
            m_nGradientDirection = 0;
            m_ExtraData = new CShapeExtraData();
        }

        public Bitmap GetCache(Rectangle rcCur, Color clrBKColor, GradientType gtGradientType, Color clrGradientEnd, int nGradientDirection, CShapeExtraData ExtraData)
        {
            if (m_bmpCache == null)
                return null;

            // Colors are compared by ToArgb, so Color.Yellow and Color.FromArgb with the same
            // channels count as equal, which Color's own equality would not.
            if (clrBKColor.ToArgb() != m_clrBKColor.ToArgb()
                || gtGradientType != m_gtGradientType
                || clrGradientEnd.ToArgb() != m_clrGradientEnd.ToArgb()
                || nGradientDirection != m_nGradientDirection
                || !m_ExtraData.IsDataTheSame(ExtraData))
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
                return null;
            }

            // Allows a 1-pixel difference in each dimension: a 100x50 cache serves 101x51 but is
            // dropped for 102x50.
            if (Math.Abs(rcCur.Width - m_bmpCache.Width) >= 2 || Math.Abs(rcCur.Height - m_bmpCache.Height) >= 2)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
                return null;
            }

            return m_bmpCache;
        }

        public void SetCache(Bitmap bmpCache, Color clrBKColor, GradientType gtGradientType, Color clrGradientEnd, int nGradientDirection, CShapeExtraData ExtraData)
        {
            // The cache owns its bitmap, so the previous one is disposed before the new one is
            // kept.
            if (m_bmpCache != null)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
            }

            m_bmpCache = bmpCache;
            m_clrBKColor = clrBKColor;
            m_gtGradientType = gtGradientType;
            m_clrGradientEnd = clrGradientEnd;
            m_nGradientDirection = nGradientDirection;
            // The reference is kept, not copied, so later changes to that same object also change
            // what GetCache compares against.
            m_ExtraData = ExtraData;
        }
    }
    #endregion
}
