/*
 * Draws a trapezoid note whose bottom edge spans the rectangle and whose top edge is inset equally
 * from both sides; copies are made through the shared CopyData.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NoteEditEngine.Notes
{
    public class CNoteEchelon : CNoteOneVertex
    {
        public CNoteEchelon()
            : base(TypeOfNote.Echelon)
        {
            m_fVertexXOffset = 0.2f;
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath path = new GraphicsPath();

            if (rect.Width != 0 && rect.Height != 0)
            {
                // The inset is in pixels and truncated: width 100 with offset 0.2 gives 20, so the
                // top edge runs from Left+20 to Right-20.
                int x = (int)(rect.Width * m_fVertexXOffset);

                path.AddLine(rect.Left + x, rect.Top, rect.Right - x, rect.Top);
                path.AddLine(rect.Right - x, rect.Top, rect.Right, rect.Bottom);
                path.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                path.AddLine(rect.Left, rect.Bottom, rect.Left + x, rect.Top);
            }

            return path;
        }

        public override CNoteObject Duplicate()
        {
            CNoteEchelon note = new CNoteEchelon();
            note.CopyData(this);
            return note;
        }

        /// <summary>
        /// At 0.5 both insets reach the center and the top edge shrinks to a point, which makes a
        /// triangle.
        /// </summary>
        public override float GetMaxVertexXOffset()
        {
            return 0.5f;
        }
    }
}
