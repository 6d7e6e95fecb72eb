/*
 * Right-pointing block arrow drawn as one closed seven-line figure. m_fVertexXOffset sets where
 * the head begins as a fraction of the width. m_fVertexYOffset sets how far the shaft is inset
 * from the top and bottom as a fraction of the height.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteRightArrow : CNoteTwoVertex
    {
        public CNoteRightArrow()
            : base(TypeOfNote.RightArrow)
        {
            // With 0.25 the shaft fills the middle half of the height.
            m_fVertexYOffset = 0.25f;
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();
            // A zero width or height returns an empty path.
            if (rect.Width != 0 && rect.Height != 0)
            {
                // For example, a 200 x 100 rect with offsets 0.6 and 0.25 puts the head's base at
                // x + 120, keeps the shaft between y + 25 and y + 75, and puts the tip at the
                // right edge, y + 50.
                int nVertexWidth = (int)(rect.Width * m_fVertexXOffset);
                int nVertexHeight = (int)(m_fVertexYOffset * rect.Height);

                path.StartFigure();
                path.AddLine(rect.Left, rect.Top + nVertexHeight, rect.Left + nVertexWidth, rect.Top + nVertexHeight);
                path.AddLine(rect.Left + nVertexWidth, rect.Top + nVertexHeight, rect.Left + nVertexWidth, rect.Top);
                path.AddLine(rect.Left + nVertexWidth, rect.Top, rect.Right, rect.Top + rect.Height / 2);
                path.AddLine(rect.Right, rect.Top + rect.Height / 2, rect.Left + nVertexWidth, rect.Bottom);
                path.AddLine(rect.Left + nVertexWidth, rect.Bottom, rect.Left + nVertexWidth, rect.Bottom - nVertexHeight);
                path.AddLine(rect.Left + nVertexWidth, rect.Bottom - nVertexHeight, rect.Left, rect.Bottom - nVertexHeight);
                path.AddLine(rect.Left, rect.Bottom - nVertexHeight, rect.Left, rect.Top + nVertexHeight);
                path.CloseFigure();
            }
            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteRightArrow noteNew = new CNoteRightArrow();
            noteNew.CopyData(this);
            return noteNew;
        }

        /// <summary>
        /// At 0.5 the shaft's top and bottom meet at mid-height, so larger insets would cross over.
        /// </summary>
        public override float GetMaxVertexYOffset()
        {
            return 0.5f;
        }
    }
}
