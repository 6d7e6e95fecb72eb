/*
 * Draws and hit-tests a note made of cubic Bezier segments whose points are stored relative to
 * their own bounding box. NormalizeBezier moves the points so the box's top-left becomes the
 * origin and records the box size in m_nRelatedWidth and m_nRelatedHeight. GetResizedBezierPoint
 * later maps those relative points proportionally into a scaled on-screen Area. DrawNoteRect and
 * PtInObject both build a GraphicsPath from runs of four points stepping by three, so neighbouring
 * segments share an end point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteBezier : CNoteLine
    {
        /// <summary>
        /// Points are read as 0-1-2-3, 3-4-5-6 and so on, so a count of 3n+1 uses every point;
        /// trailing points that cannot complete a segment are ignored.
        /// </summary>
        public List<Point> m_listBezierPoint;
        /// <summary>
        /// Width and height of the box the points are measured against; NormalizeBezier sets them,
        /// and zero collapses that axis to the area's left or top edge.
        /// </summary>
        public int m_nRelatedWidth;
        public int m_nRelatedHeight;

        public CNoteBezier()
            : base(TypeOfNote.Bezier)
        {
            m_listBezierPoint = new List<Point>();
        }

        public override void DrawNoteRect(Graphics g, long lCurTime, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nBasicAlpha)
        {
            // Scale from source space to the drawable area with the offset removed on both sides,
            // e.g. nWidth 1000, nOffsetX 100, nSrcWidth 800 gives 800 / 800 = 1.0.
            float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)nSrcHeight;

            // The note's current alpha is weighted by nBasicAlpha out of 255; zero means fully
            // transparent, so drawing stops early.
            int nTempRate = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if (nTempRate == 0)
            {
                return;
            }

            Area rcResize = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);

            var listPointResized = GetResizedBezierPoint(rcResize, m_listBezierPoint, m_nRelatedWidth, m_nRelatedHeight);

            var path = new GraphicsPath();
            // The bound Count - 3 keeps i + 3 in range: 7 points give segments at 0 and 3, and
            // fewer than 4 points give an empty path.
            for (int i = 0; i < listPointResized.Count - 3; i += 3)
            {
                path.AddBezier(listPointResized[i], listPointResized[i + 1], listPointResized[i + 2], listPointResized[i + 3]);
            }

            // The pen width scales by the horizontal ratio only, so it follows the X zoom.
            Pen pen = GiveMeAPen(ComputeCurColor(nTempRate, m_clrPenColor), m_nPenWidth * fRatioX, m_nDashType);

            // A custom cap is set only when GetPenCap returns one; otherwise the pen keeps its
            // default cap.
            using (var pc = GetPenCap(m_penStartCap))
            {
                if (pc != null)
                    pen.CustomStartCap = pc;
            }
            using (var pc = GetPenCap(m_penEndCap))
            {
                if (pc != null)
                    pen.CustomEndCap = pc;
            }

            // The PointCount check avoids building a zero-sized Bitmap from an empty path, which
            // the Bitmap constructor rejects.
            if (m_Shadow.Visible && path.PointCount > 0)
            {
                RectangleF bounds = path.GetBounds(null, pen);
                using (var shadowMap = new Bitmap((int)Math.Ceiling(bounds.Width), (int)Math.Ceiling(bounds.Height)))
                using (var tempGraphics = Graphics.FromImage(shadowMap))
                using (var translateMatrix = new Matrix())
                using (var translatedPath = (GraphicsPath)path.Clone())
                {
                    tempGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // The path is shifted by the negative bounds origin so the stroke lands inside
                    // the bitmap, which is only as large as the pen-widened bounds.
                    translateMatrix.Translate(-bounds.X, -bounds.Y);
                    translatedPath.Transform(translateMatrix);
                    tempGraphics.DrawPath(pen, translatedPath);
                    g.DrawImage(m_Shadow.GetShadow(shadowMap, fRatioX, nTempRate), m_Shadow.GetShadowPosition(bounds, fRatioX, fRatioY));
                }
            }

            // The line is drawn after the shadow so it sits on top.
            g.DrawPath(pen, path);
            path.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Each relative point is scaled into rcResize and rounded half up with Floor(+0.5). For
        /// example, left 100, right 300, nRelatedWidth 50 and X 25 give 100 + 25 * 200 / 50 = 200.
        /// </summary>
        public static List<Point> GetResizedBezierPoint(Area rcResize, List<Point> listBezierPoint, int nRelatedWidth, int nRelatedHeight)
        {
            List<Point> listResizedBezierPoint = new List<Point>();
            foreach (var point in listBezierPoint)
            {
                Point pt = new Point();
                pt.X = nRelatedWidth != 0 ? (int)Math.Floor(rcResize.left + (float)point.X * (rcResize.right - rcResize.left) / nRelatedWidth + 0.5f) : (int)Math.Floor(rcResize.left + 0.5f);
                pt.Y = nRelatedHeight != 0 ? (int)Math.Floor(rcResize.top + (float)point.Y * (rcResize.bottom - rcResize.top) / nRelatedHeight + 0.5f) : (int)Math.Floor(rcResize.top + 0.5f);

                listResizedBezierPoint.Add(pt);
            }
            return listResizedBezierPoint;
        }

        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            NoteEditUtility.NormalizeRectangle(ref rect);
            BasicDrawSelectOutline(g, rect, fRatio);
        }

        protected override void GenerateResizeHandle(Rectangle rect, List<Rectangle> listRect)
        {
            BasicGenerateResizeHandle(rect, listRect);
        }

        /// <summary>
        /// Position comes from GetObjPosition at nCurPos, not directly from m_rcRect, and the
        /// outline test uses a pen 4 pixels wider than the scaled line, so clicks about 2 pixels
        /// beside the stroke still hit.
        /// </summary>
        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY, int nCurPos)
        {
            Area rcResize = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(nCurPos), ref rcResize, nOffsetX, nOffsetY, fRatioX, fRatioY);

            GraphicsPath graphicsPath = new GraphicsPath();

            var listPointsResized = GetResizedBezierPoint(rcResize, m_listBezierPoint, m_nRelatedWidth, m_nRelatedHeight);
            for (int i = 0; i < listPointsResized.Count - 3; i += 3)
            {
                graphicsPath.AddBezier(listPointsResized[i], listPointsResized[i + 1], listPointsResized[i + 2], listPointsResized[i + 3]);
            }

            if (graphicsPath.IsOutlineVisible(pt, new Pen(Color.Black, m_nPenWidth * fRatioX + 4)))
            {
                return true;
            }

            return false;
        }

        public override CNoteObject Duplicate()
        {
            CNoteBezier noteNew = new CNoteBezier();
            noteNew.CopyData(this);
            return noteNew;
        }

        /// <summary>
        /// The base data is copied first; the Bezier fields are copied only when the source is a
        /// Bezier. Points are structs, so the new list holds independent values.
        /// </summary>
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteBezier)
            {
                CNoteBezier source = (CNoteBezier)noteSrc;
                m_listBezierPoint = new List<Point>(source.m_listBezierPoint);
                m_nRelatedWidth = source.m_nRelatedWidth;
                m_nRelatedHeight = source.m_nRelatedHeight;
            }
        }

        /// <summary>
        /// The extremes start at opposite sentinels so the first point sets all four edges. For
        /// example, (10,20), (30,5), (50,40) and (70,25) give the box 10,5 to 70,40. The points
        /// become (0,15), (20,0), (40,35) and (60,20), and the related size becomes 60 x 35.
        /// </summary>
        public static void NormalizeBezier(List<Point> listBezierPoint, ref Area rcRect, ref int nRelatedWidth, ref int nRelatedHeight)
        {
            rcRect.left = int.MaxValue;
            rcRect.top = int.MaxValue;
            rcRect.right = int.MinValue;
            rcRect.bottom = int.MinValue;

            foreach (var pt in listBezierPoint)
            {
                rcRect.left = Math.Min(rcRect.left, pt.X);
                rcRect.top = Math.Min(rcRect.top, pt.Y);
                rcRect.right = Math.Max(rcRect.right, pt.X);
                rcRect.bottom = Math.Max(rcRect.bottom, pt.Y);
            }

            for (int i = 0; i < listBezierPoint.Count; i++)
            {
                listBezierPoint[i] = new Point(listBezierPoint[i].X - rcRect.left, listBezierPoint[i].Y - rcRect.top);
            }

            nRelatedWidth = rcRect.right - rcRect.left;
            nRelatedHeight = rcRect.bottom - rcRect.top;
        }

        /// <summary>
        /// Writes the bounding box into m_rcRect in the original coordinates while the stored
        /// points become relative to it.
        /// </summary>
        public void NormalizeBezier()
        {
            NormalizeBezier(m_listBezierPoint, ref m_rcRect, ref m_nRelatedWidth, ref m_nRelatedHeight);
        }
    }
}
