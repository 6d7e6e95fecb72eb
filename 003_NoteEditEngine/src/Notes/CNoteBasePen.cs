/*
 * Draws a freehand note made of separate strokes, each a list of points. NormalizePoint shifts the
 * points so their bounding box starts at the origin, stores that box in the note's rectangle and
 * records its width and height as the reference size. For drawing and hit testing, GetResizedPoint
 * maps every point from that reference size into the note's current, scaled rectangle. The strokes
 * are then joined into one GraphicsPath that is drawn, with an optional shadow, or tested against
 * a widened pen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using BasicUtility;

namespace NoteEditEngine.Notes
{
    public class CNoteBasePen : CNoteLine
    {
        public List<List<Point>> m_listPoint;
        /// <summary>
        /// The reference size of the stored points, set by NormalizePoint; GetResizedPoint divides
        /// by it to scale points into any target rectangle.
        /// </summary>
        public int m_nRelatedWidth;
        public int m_nRelatedHeight;

        public CNoteBasePen(TypeOfNote type)
            : base(type)
        {
            m_listPoint = new List<List<Point>>();
        }

        public override void DrawNoteRect(Graphics g,
            long lCurTime,
            int nOffsetX, int nOffsetY,
            int nWidth, int nHeight,
            int nSrcWidth, int nSrcHeight,
            int nBasicAlpha)
        {
            // The scale is the drawable area, which is the size minus the offset on both sides,
            // over the source size: width 800, offset 40 and source 720 give (800 - 80) / 720 =
            // 1.0.
            float fRatioX = (float)(nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float fRatioY = (float)(nHeight - nOffsetY * 2) / (float)nSrcHeight;

            // The note's own alpha at this time is scaled by the basic alpha, so 255 with a basic
            // alpha of 128 gives 128; at zero nothing is drawn, not even the shadow.
            int nCurAlpha = GetCurAlpha((int)lCurTime) * nBasicAlpha / 255;
            if (nCurAlpha == 0) return;

            Area rect = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref rect, nOffsetX, nOffsetY, fRatioX, fRatioY);

            List<List<Point>> listPoint = GetResizedPoint(rect, m_listPoint, m_nRelatedWidth, m_nRelatedHeight);

            GraphicsPath path = new GraphicsPath();
            foreach (List<Point> points in listPoint)
            {
                // A stroke with a single point has no segment to add, so it is skipped.
                if (points.Count <= 1) continue;
                GraphicsPath curPath = new GraphicsPath();
                for (int i = 0; i < points.Count - 1; i++)
                {
                    curPath.AddLine(points[i], points[i + 1]);
                }
                path.AddPath(curPath, false);
            }

            // The pen width scales with the horizontal ratio only, so the stroke thickness follows
            // the note's width.
            Pen pen = GiveMeAPen(
                ComputeCurColor(nCurAlpha, m_clrPenColor),
                m_nPenWidth * fRatioX,
                m_nDashType);


            using(CustomLineCap capCustomStart = GetPenCap(m_penStartCap))
            if (capCustomStart != null)
            {
                pen.CustomStartCap = capCustomStart;
            }
            using(CustomLineCap capCustomEnd = GetPenCap(m_penEndCap))
            if (capCustomEnd != null)
            {
                pen.CustomEndCap = capCustomEnd;
            }

            if (m_Shadow.Visible)
            {
                // The shadow is rendered by drawing the path into a bitmap the size of its bounds,
                // with the path moved so those bounds start at 0,0. That bitmap is passed to the
                // shadow, which is drawn before the stroke so the stroke ends up on top.
                RectangleF rectPath = path.GetBounds(null, pen);
                if (rectPath.Width > 0 && rectPath.Height > 0)
                {
                    using (Bitmap bmpTemp = new Bitmap((int)Math.Ceiling(rectPath.Width), (int)Math.Ceiling(rectPath.Height)))
                    using (Graphics gTemp = Graphics.FromImage(bmpTemp))
                    using (Matrix matrix = new Matrix())
                    using (GraphicsPath pathTemp = path.Clone() as GraphicsPath)
                    {
                        gTemp.SmoothingMode = SmoothingMode.AntiAlias;
                        matrix.Translate(-rectPath.X, -rectPath.Y);
                        pathTemp.Transform(matrix);
                        gTemp.DrawPath(pen, pathTemp);

                        g.DrawImage(m_Shadow.GetShadow(bmpTemp, fRatioX, nCurAlpha),
                            m_Shadow.GetShadowPosition(rectPath, fRatioX, fRatioY));
                    }
                }
            }


            g.DrawPath(pen, path);

            path.Dispose();
            pen.Dispose();
        }

        public static List<List<Point>> GetResizedPoint(Area rcResize, List<List<Point>> listPoints,
            int nRelatedWidth, int nRelatedHeight)
        {
            List<List<Point>> listPointRet = new List<List<Point>>();
            foreach (List<Point> points in listPoints)
            {
                List<Point> points2 = new List<Point>();
                foreach (Point pt in points)
                {
                    Point newPt = new Point();
                    // Maps a point linearly into the target and rounds half up: with reference
                    // width 100 and target left 10, right 60, x = 40 gives 10 + 40 * 50 / 100 +
                    // 0.5 = 30.5, floored to 30. A zero reference size puts every point on the
                    // target's left or top edge.
                    newPt.X = nRelatedWidth != 0 ? (int)Math.Floor(
                        rcResize.left + (float)pt.X * (rcResize.right - rcResize.left) / nRelatedWidth + 0.5f) : (int)Math.Floor(rcResize.left + 0.5f);
                    newPt.Y = nRelatedHeight != 0 ? (int)Math.Floor(
                        rcResize.top + (float)pt.Y * (rcResize.bottom - rcResize.top) / nRelatedHeight + 0.5f) : (int)Math.Floor(rcResize.top + 0.5f);
                    points2.Add(newPt);
                }
                listPointRet.Add(points2);
            }
            
            return listPointRet;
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

        protected override bool PtInObject(Point pt, int nOffsetX, int nOffsetY, float fRatioX, float fRatioY,
            int nCurPos)
        {
            Area rect = new Area(0, 0, 0, 0);
            ResizeRect(GetObjPosition(nCurPos), ref rect, nOffsetX, nOffsetY, fRatioX, fRatioY);

            List<List<Point>> listPoint = GetResizedPoint(rect, m_listPoint, m_nRelatedWidth, m_nRelatedHeight);

            GraphicsPath path = new GraphicsPath();
            foreach (List<Point> points in listPoint)
            {
                GraphicsPath curPath = new GraphicsPath();
                for (int i = 0; i < points.Count - 1; i++)
                {
                    curPath.AddLine(points[i], points[i+1]);
                }
                path.AddPath(curPath, false);
            }
            // The test pen is 4 pixels wider than the drawn stroke, so clicks just beside a thin
            // stroke still count as a hit.
            if (path.IsOutlineVisible(pt,
            new Pen(Color.Black, m_nPenWidth * fRatioX + 4)))
            {
                return true;
            }
            return false;
        }

        public override CNoteObject Duplicate()
        {
            CNoteBasePen note = new CNoteBasePen(m_type);
            note.CopyData(this);
            return note;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            // The base class copies the shared note data first; the points and reference size are
            // copied only when the source is itself a base pen.
            base.CopyData(noteSrc, bApplyAttribute);
            if (noteSrc is CNoteBasePen)
            {
                CNoteBasePen note = (CNoteBasePen)noteSrc;

                m_listPoint = new List<List<Point>>(note.m_listPoint);
                m_nRelatedWidth = note.m_nRelatedWidth;
                m_nRelatedHeight = note.m_nRelatedHeight;
            }
        }

        public static void NormalizePoint(List<List<Point>> listPoints, ref Area rcRect, ref int nRelatedWidth, ref int nRelatedHeight)
        {
            // The bounds start at the opposite extremes, so the first point sets all four; with no
            // points at all they keep these start values.
            rcRect.left = int.MaxValue;
            rcRect.top = int.MaxValue;
            rcRect.right = int.MinValue;
            rcRect.bottom = int.MinValue;

            foreach (List<Point> points in listPoints)
            {
                foreach (Point pt in points)
                {
                    rcRect.left = Math.Min(rcRect.left, pt.X);
                    rcRect.top = Math.Min(rcRect.top, pt.Y);
                    rcRect.right = Math.Max(rcRect.right, pt.X);
                    rcRect.bottom = Math.Max(rcRect.bottom, pt.Y);
                }
            }

            foreach (List<Point> points in listPoints)
            {
                for (int i = 0; i < points.Count; i++)
                {
                    // Points are shifted in place so the box's top-left becomes 0,0, for example
                    // (110, 50) with the box at (100, 40) becomes (10, 10).
                    points[i] = new Point(points[i].X - rcRect.left, points[i].Y - rcRect.top);
                }
            }

            nRelatedWidth = rcRect.right - rcRect.left;
            nRelatedHeight = rcRect.bottom - rcRect.top;
        }

        public void NormalizePoint()
        {
            NormalizePoint(m_listPoint, ref m_rcRect, ref m_nRelatedWidth, ref m_nRelatedHeight);
        }
    }
}
