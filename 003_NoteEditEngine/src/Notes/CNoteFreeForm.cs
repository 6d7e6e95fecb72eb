/*
 * Draws a free-form note from a list of cubic Bezier control points stored against a reference
 * width and height. Drawing rescales the points into the current rectangle through CNoteBezier
 * before building the path. NormalizeBezier hands the points, the rectangle and the reference size
 * to CNoteBezier by reference so it can update them together.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace NoteEditEngine.Notes
{
    public class CNoteFreeForm : CNoteShape
    {
        public List<Point> m_listBezierPoint;
        public int         m_nRelatedWidth;
        public int         m_nRelatedHeight;

        public CNoteFreeForm()
            : base(TypeOfNote.FreeForm)
        {
            m_listBezierPoint = new List<Point>();
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            if (rect.Width > 0 && rect.Height > 0)
            {
                Area       area              = new Area(rect.Left, rect.Top, rect.Right, rect.Bottom);
                List<Point> listResizedPoint = CNoteBezier.GetResizedBezierPoint(area, m_listBezierPoint, m_nRelatedWidth, m_nRelatedHeight);

                // Segments share endpoints, so each step advances by 3 and takes four points. With
                // 7 points, i=0 adds points 0-3 and i=3 adds points 3-6; fewer than 4 points give
                // an empty path.
                for (int i = 0; i < listResizedPoint.Count - 3; i += 3)
                {
                    path.AddBezier(listResizedPoint[i + 0], listResizedPoint[i + 1], listResizedPoint[i + 2], listResizedPoint[i + 3]);
                }
            }

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteFreeForm note = new CNoteFreeForm();
            note.CopyData(this);
            return note;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            if (noteSrc is CNoteFreeForm)
            {
                CNoteFreeForm note = (CNoteFreeForm)noteSrc;

                // A new list is made, so editing the copy's points leaves the source's list alone;
                // Point is a struct, so the entries are copied by value.
                m_listBezierPoint = new List<Point>(note.m_listBezierPoint);
                m_nRelatedWidth   = note.m_nRelatedWidth;
                m_nRelatedHeight  = note.m_nRelatedHeight;
            }
        }

        public void NormalizeBezier()
        {
            CNoteBezier.NormalizeBezier(m_listBezierPoint, ref m_rcRect, ref m_nRelatedWidth, ref m_nRelatedHeight);
        }
    }
}
