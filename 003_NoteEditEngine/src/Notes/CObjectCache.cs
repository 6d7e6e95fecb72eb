/*
 * Keeps one rendered bitmap for a note, together with the key it was made under: position, alpha,
 * chroma-key settings, colour space type and crop. SetCache replaces the bitmap and records that
 * key. GetCache returns the bitmap only when every part of the key matches and, if asked, the size
 * is close enough. On any mismatch it disposes the bitmap and returns null, so a miss also empties
 * the cache. GetPixelAlpha reads alpha from the stored bitmap.
 */
using System;
using System.Drawing;

namespace NoteEditEngine.Notes
{
    public class CObjectCache
    {
        /// <summary>
        /// Owned by the cache: it is disposed on a GetCache miss, on SetCache with a new bitmap,
        /// and on ClearCache, so a bitmap handed out by GetCache stays valid only until then.
        /// </summary>
        private Bitmap m_bmpCache = null;
        private int m_nCachePos = -1;
        private int m_nCacheAlpha = -1;
        private NoteEditApi.ChromaKeyInfo[] m_arrayCacheChromaKeyInfo = null;
        private int m_nCacheChromaKeyColorSpaceType = -1;
        private RectangleF m_rcfCacheCrop;

        public CObjectCache() { InitialValue(); }

        private void InitialValue()
        {
            m_nCachePos = -1;
            m_nCacheAlpha = -1;
            m_arrayCacheChromaKeyInfo = null;
            m_nCacheChromaKeyColorSpaceType = -1;
            m_rcfCacheCrop = new RectangleF();
        }

        public bool ChromakeyTheSame(NoteEditApi.ChromaKeyInfo[] arrayChromaKeyInfo)
        {
            // Two null arrays count as equal and one null against one non-null counts as
            // different; otherwise the arrays are compared entry by entry on key colour, tolerance
            // and hue tolerance.
            if (m_arrayCacheChromaKeyInfo == null && arrayChromaKeyInfo == null) return true;
            if (m_arrayCacheChromaKeyInfo == null && arrayChromaKeyInfo != null ||
                m_arrayCacheChromaKeyInfo != null && arrayChromaKeyInfo == null) return false;

            if (m_arrayCacheChromaKeyInfo.Length != arrayChromaKeyInfo.Length)
            {
                return false;
            }

            for (int i = 0; i < m_arrayCacheChromaKeyInfo.Length; i++)
            {
                if (m_arrayCacheChromaKeyInfo[i].nChromaKey != arrayChromaKeyInfo[i].nChromaKey ||
                    m_arrayCacheChromaKeyInfo[i].nTolerance != arrayChromaKeyInfo[i].nTolerance ||
                    m_arrayCacheChromaKeyInfo[i].nHueTolerance != arrayChromaKeyInfo[i].nHueTolerance)
                {
                    return false;
                }
            }
            return true;
        }

        public Bitmap GetCache(int nCurPos, int nAlpha, Rectangle rcCur,
            NoteEditApi.ChromaKeyInfo[] arrayChromaKeyInfo, int nChromaKeyColorSpaceType,
            RectangleF rcCrop, bool bCheckSize)
        {
            if (m_bmpCache == null) return null;

            if (nCurPos != m_nCachePos ||
                nAlpha != m_nCacheAlpha ||
                m_nCacheChromaKeyColorSpaceType != nChromaKeyColorSpaceType ||
                rcCrop != m_rcfCacheCrop)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
                return null;
            }

            if (!ChromakeyTheSame(arrayChromaKeyInfo))
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
                return null;
            }

            // A change of less than 2 pixels still counts as a hit: a cached 200x100 bitmap is
            // returned for a 201x100 rectangle but dropped for 202x100.
            if (bCheckSize)
            {
                if (Math.Abs(rcCur.Width - m_bmpCache.Width) >= 2 || Math.Abs(rcCur.Height - m_bmpCache.Height) >= 2)
                {
                    m_bmpCache.Dispose();
                    m_bmpCache = null;
                    return null;
                }
            }

            return m_bmpCache;
        }

        public void SetCache(Bitmap bmpCache, int nCurPos, int nAlpha,
            NoteEditApi.ChromaKeyInfo[] arrayChromaKeyInfo, int nChromaKeyColorSpaceType,
            RectangleF rcCrop)
        {
            if (m_bmpCache != null)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
            }

            m_bmpCache = bmpCache;
            m_nCachePos = nCurPos;
            m_nCacheAlpha = nAlpha;
            m_nCacheChromaKeyColorSpaceType = nChromaKeyColorSpaceType;
            if (arrayChromaKeyInfo == null)
            {
                m_arrayCacheChromaKeyInfo = null;
            }
            else
            {
                // The key array is copied into a new array, so replacing entries in the caller's
                // array later does not change the stored key.
                m_arrayCacheChromaKeyInfo = new NoteEditApi.ChromaKeyInfo[arrayChromaKeyInfo.Length];
                Array.Copy(arrayChromaKeyInfo, m_arrayCacheChromaKeyInfo, arrayChromaKeyInfo.Length);
            }
            m_rcfCacheCrop = rcCrop;
        }

        public int GetPixelAlpha(int nX, int nY)
        {
            // Returns -1 when there is no bitmap, 0 for points outside it, and otherwise the alpha
            // of that pixel, from 0 to 255.
            if (m_bmpCache == null) return -1;

            if (nX < 0 || nY < 0 || nX >= m_bmpCache.Width || nY >= m_bmpCache.Height)
            {
                return 0;
            }

            return m_bmpCache.GetPixel(nX, nY).A;
        }

        public void ClearCache()
        {
            // Resets the key to its start values as well as dropping the bitmap.
            InitialValue();
            if (m_bmpCache != null)
            {
                m_bmpCache.Dispose();
                m_bmpCache = null;
            }
        }
    }
}
