/*
 * Draws a parallelogram note whose top edge is pushed right, and whose bottom edge is pulled in
 * from the right, by a fraction of the width, 0.2 by default.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteParallelogram : CNoteOneVertex
    {
        public CNoteParallelogram()
            : base(TypeOfNote.Parallelogram)
        {
            m_fVertexXOffset = 0.2f;
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            if (rect.Width == 0 || rect.Height == 0) return path;

            // Width 100 gives an offset of 20, so the top runs from Left + 20 to Right and the
            // bottom from Right - 20 to Left, closing back up the slanted left side.
            int vertexXOffset = (int)(rect.Width * m_fVertexXOffset);

            path.AddLine(rect.Left + vertexXOffset, rect.Top, rect.Right, rect.Top);
            path.AddLine(rect.Right, rect.Top, rect.Right - vertexXOffset, rect.Bottom);
            path.AddLine(rect.Right - vertexXOffset, rect.Bottom, rect.Left, rect.Bottom);
            path.AddLine(rect.Left, rect.Bottom, rect.Left + vertexXOffset, rect.Top);

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteParallelogram note = new CNoteParallelogram();
            note.CopyData(this);
            return note;
        }

    }
}
