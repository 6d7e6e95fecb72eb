/*
 * Note shape that draws part of an ellipse between a start angle and a sweep angle, given in
 * degrees as GraphicsPath.AddArc takes them. GetGraphicsPath builds the open arc for stroking, or
 * a pie wedge for filling. The two callout helpers find the arc's end points. DrawSelectOutline
 * marks those points with handles, and HitTest checks them before falling back to the base
 * ellipse. The angles go with the note through CopyData, Duplicate and PrepareShapeExtraData.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteEllipseArc : CNoteEllipse
    {
        #region public member variable
        /// <summary>
        /// Angles are in degrees, clockwise from the positive x axis, as GDI+ measures them on a
        /// y-down surface.
        /// </summary>
        public float m_fStartAngle;
        public float m_fSweepAngle;
        #endregion
        #region public member function
        public CNoteEllipseArc(TypeOfNote type = TypeOfNote.EllipseArc)
            : base(type)
        {
            // The defaults give a quarter arc from the top of the ellipse (270) to its right side
            // (270 + 90 = 360).
            m_fStartAngle = 270;
            m_fSweepAngle = 90;
        }
        public Point GetCalloutStartPoint(Rectangle rect)
        {
            if (rect.Width > 0 && rect.Height > 0)
            {
                GraphicsPath gp = new GraphicsPath();
                // A one-degree arc ending at the start angle makes GDI+ compute the point on the
                // ellipse itself, so the handle lands where the drawn arc begins; the coordinates
                // are then truncated to whole pixels.
                gp.AddArc(rect, m_fStartAngle - 1, 1);
                PointF pt = gp.GetLastPoint();
                return new Point((int)pt.X, (int)pt.Y);
            }
            // A rectangle with no area falls back to its centre.
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        public Point GetCalloutEndPoint(Rectangle rect)
        {
            if (rect.Width > 0 && rect.Height > 0)
            {
                GraphicsPath gp = new GraphicsPath();
                // Uses the same method as the start point, with the arc ending at start plus
                // sweep; e.g. the defaults give 359 to 360, the ellipse's right side.
                gp.AddArc(rect, m_fStartAngle + m_fSweepAngle - 1, 1);
                PointF pt = gp.GetLastPoint();
                return new Point((int)pt.X, (int)pt.Y);
            }
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        #endregion

        #region override
        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            if (rect.Width > 0 && rect.Height > 0)
            {
                if (bForFillPath)
                {
                    // A zero-length line to the centre, followed by closing the figure, joins arc
                    // end, centre and arc start, so the fill is a pie wedge rather than a chord.
                    Point ptCenter = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                    gp.StartFigure();
                    gp.AddArc(rect, m_fStartAngle, m_fSweepAngle);
                    gp.AddLine(ptCenter, ptCenter);
                    gp.CloseFigure();
                }
                else
                {
                    // Stroking uses the open arc alone, so no radius lines are drawn.
                    gp.AddArc(rect, m_fStartAngle, m_fSweepAngle);
                }
            }
            return gp;
        }
        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            base.DrawSelectOutline(g, rect, fRatio);
            // In theme-modified mode without location editing the angle handles are hidden;
            // HitTest uses the inverse condition, so hidden handles cannot be grabbed.
            if (m_pIModeChecker != null
                && m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                && !m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                )
            {
                return;
            }
            Pen p = new Pen(Color.Black);
            Brush bStart = new SolidBrush(Color.CornflowerBlue);
            Point pt = GetCalloutStartPoint(rect);
            // Each handle is a 7 by 7 square centred on the point, and its border is drawn one
            // pixel smaller so it stays inside the filled area.
            Rectangle clrcCtrlPt = new Rectangle(pt.X - 3, pt.Y - 3, 7, 7);
            g.FillRectangle(bStart, clrcCtrlPt.Left, clrcCtrlPt.Top, clrcCtrlPt.Width, clrcCtrlPt.Height);
            g.DrawRectangle(p, clrcCtrlPt.Left, clrcCtrlPt.Top, clrcCtrlPt.Width - 1, clrcCtrlPt.Height - 1);

            pt = GetCalloutEndPoint(rect);
            clrcCtrlPt = new Rectangle(pt.X - 3, pt.Y - 3, 7, 7);
            g.FillRectangle(bStart, clrcCtrlPt.Left, clrcCtrlPt.Top, clrcCtrlPt.Width, clrcCtrlPt.Height);
            g.DrawRectangle(p, clrcCtrlPt.Left, clrcCtrlPt.Top, clrcCtrlPt.Width - 1, clrcCtrlPt.Height - 1);
            bStart.Dispose();
            p.Dispose();
        }
        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            // Scales from source to display space after removing the offset on both sides; e.g. a
            // width of 1000 with an X offset of 10 over a source width of 1960 gives 980 / 1960 =
            // 0.5.
            float fRatioW = (float)(nWidth - nOffsetX * 2) / nSrcWidth;
            float fRatioH = (float)(nHeight - nOffsetY * 2) / nSrcHeight;
            Area area = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref area, nOffsetX, nOffsetY, fRatioW, fRatioH);
            Rectangle rect = new Rectangle(area.left, area.top, area.right - area.left, area.bottom - area.top);
            if (m_bSelected)
            {
                if (m_pIModeChecker == null
                    || !m_pIModeChecker.IsDalvoTroThemeModifiedMode()
                    || m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode()
                    )
                {
                    Point ptCallOut = GetCalloutStartPoint(rect);
                    Rectangle clrcCallOut = new Rectangle(ptCallOut.X - 3, ptCallOut.Y - 3, 7, 7);
                    // The start handle is tested first, so where both handles overlap, as with a
                    // sweep of 0 or 360, the start handle wins.
                    if (clrcCallOut.Contains(pt))
                    {
                        return TypeOfHandle.CalloutStart;
                    }

                    ptCallOut = GetCalloutEndPoint(rect);
                    clrcCallOut = new Rectangle(ptCallOut.X - 3, ptCallOut.Y - 3, 7, 7);
                    if (clrcCallOut.Contains(pt))
                    {
                        return TypeOfHandle.CalloutEnd;
                    }
                }
            }
            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }
        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_fStartAngle = m_fStartAngle;
            shapeExtraData.m_fSweepAngle = m_fSweepAngle;
        }
        public override CNoteObject Duplicate()
        {
            // The type is passed explicitly; CNoteEllipseCallout overrides Duplicate, so this
            // method builds only plain arcs.
            CNoteEllipseArc newNote = new CNoteEllipseArc(TypeOfNote.EllipseArc);
            newNote.CopyData(this);
            return newNote;
        }
        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);
            // Angles are copied only from another arc, which includes callouts; any other source
            // gives only the base data.
            if (noteSrc is CNoteEllipseArc)
            {
                CNoteEllipseArc note_cast = (CNoteEllipseArc)noteSrc;
                m_fStartAngle = note_cast.m_fStartAngle;
                m_fSweepAngle = note_cast.m_fSweepAngle;
            }
        }
        #endregion
    }
}
