/*
 * Adds a second adjustable vertex to a note shape: a vertical position stored as a fraction of the
 * rectangle's height. When the note is selected, the vertex is drawn as a yellow handle on the
 * left edge at that height and hit-tested as Vertex2 before the base handles are checked. The
 * offset is carried through CopyData and PrepareShapeExtraData. DrawSelectOutline and HitTest
 * share one mode test, so the handle is clickable only when it is shown.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteTwoVertex : CNoteOneVertex
    {
        public CNoteTwoVertex(TypeOfNote type)
            : base(type)
        {
            // By default the second vertex sits halfway down the left edge.
            m_fVertexYOffset = 0.5f;
        }

        public float m_fVertexYOffset;

        #region Override Functions

        protected override void DrawSelectOutline(Graphics g, Rectangle rect, float fRatio)
        {
            base.DrawSelectOutline(g, rect, fRatio);

            //Camera Theme Inner Value Synchronize
            if (null != CNoteObject.m_pIModeChecker)
            {
                // The handle is hidden in the DalvoTro modified mode unless its location mode is
                // also on.
                if (CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode() &&
                    false == CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                    return;
            }

            Brush brush = new SolidBrush(Color.Yellow);
            Pen pen = new Pen(Color.Black);

            // The handle is a 7x7 square centred on the left edge at the offset height. For
            // example, top 100, height 60 and offset 0.5 give a centre y of 130 and a square from
            // y 127 to 133.
            Point pt = new Point(rect.Left, (int)(rect.Top + rect.Height * m_fVertexYOffset));
            Rectangle rcshow = new Rectangle(pt.X - 3, pt.Y - 3, 7, 7);
            g.FillRectangle(brush, rcshow.Left, rcshow.Top, rcshow.Width, rcshow.Height);
            // Width and height less one keep the border, which GDI+ draws one pixel wider than the
            // given size, on the filled square.
            g.DrawRectangle(pen, rcshow.Left, rcshow.Top, rcshow.Width - 1, rcshow.Height - 1);

            brush.Dispose();
            pen.Dispose();
        }

        public override TypeOfHandle HitTest(Point pt, int nOffsetX, int nOffsetY, int nWidth, int nHeight, int nSrcWidth, int nSrcHeight, int nCurPos)
        {
            // Maps source size to display size after removing the margin on both sides. For
            // example, width 800, margin 50 and source 1400 give 700 / 1400 = 0.5.
            float xRatio = (float)(nWidth - nOffsetX * 2) / (float)nSrcWidth;
            float yRatio = (float)(nHeight - nOffsetY * 2) / (float)nSrcHeight;

            Area dstPos = new Area(0, 0, 0, 0);
            ResizeRect(m_rcRect, ref dstPos, nOffsetX, nOffsetY, xRatio, yRatio);

            Rectangle rect = new Rectangle(dstPos.left, dstPos.top, dstPos.right - dstPos.left, dstPos.bottom - dstPos.top);

            if (m_bSelected)
            {
                // This is the inverse of DrawSelectOutline's hide test, so hit-testing matches
                // what is drawn.
                if (null == CNoteObject.m_pIModeChecker || false == CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedMode() || CNoteObject.m_pIModeChecker.IsDalvoTroThemeModifiedLocationMode())
                {
                    Point pt1 = new Point(rect.Left, (int)(rect.Top + rect.Height * m_fVertexYOffset));
                    Rectangle rc = new Rectangle(pt1.X - 3, pt1.Y - 3, 7, 7);
                    if (rc.Contains(pt))
                        return TypeOfHandle.Vertex2;
                }

            }
            // Points off the handle, or any point while the note is unselected, fall through to
            // the base handles.
            return base.HitTest(pt, nOffsetX, nOffsetY, nWidth, nHeight, nSrcWidth, nSrcHeight, nCurPos);
        }

        protected override void PrepareShapeExtraData(CShapeExtraData shapeExtraData)
        {
            base.PrepareShapeExtraData(shapeExtraData);
            shapeExtraData.m_fVertexYOffset = this.m_fVertexYOffset;
        }

        public override void CopyData(CNoteObject noteSrc, bool bApplyAttribute = false)
        {
            base.CopyData(noteSrc, bApplyAttribute);

            // Only a CNoteTwoVertex source supplies an offset; any other source leaves this one
            // unchanged.
            if (noteSrc is CNoteTwoVertex)
            {
                CNoteTwoVertex src = (CNoteTwoVertex)noteSrc;
                this.m_fVertexYOffset = src.m_fVertexYOffset;
            }
        }

        /// <summary>
        /// A value of 1.0 puts the vertex at the rectangle's bottom edge.
        /// </summary>
        public virtual float GetMaxVertexYOffset() { return 1.0f; }
        #endregion
    }
}
