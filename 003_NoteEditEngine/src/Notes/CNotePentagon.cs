/*
 * A pentagon shape note. It builds its outline from five fixed proportional points inside the note
 * rectangle, and Duplicate produces a copy through CopyData.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace NoteEditEngine.Notes
{
    public class CNotePentagon : CNoteShape
    {
        public CNotePentagon()
            : base(TypeOfNote.Pentagon)
        {
        }

        protected override GraphicsPath GetGraphicsPath(Rectangle rect, float fRatio, bool bForFillPath)
        {
            GraphicsPath gp = new GraphicsPath();
            if (!(rect.Width == 0 || rect.Height == 0))
            {
                // For a 100x60 rectangle at the origin, integer division gives the vertices
                // (50,0), (100,23), (81,60), (19,60) and (0,23). A zero width or height skips all
                // of this and returns an empty path.
                Point pt1 = new Point(rect.Left + rect.Width / 2, rect.Top);
                Point pt2 = new Point(rect.Right, rect.Top + (rect.Height * 23 / 60));
                Point pt3 = new Point(rect.Left + (rect.Width * 81 / 100), rect.Bottom);
                Point pt4 = new Point(rect.Left + (rect.Width * 19 / 100), rect.Bottom);
                Point pt5 = new Point(rect.Left, rect.Top + (rect.Height * 23 / 60));

                gp.AddLine(pt1, pt2);
                gp.AddLine(pt2, pt3);
                gp.AddLine(pt3, pt4);
                gp.AddLine(pt4, pt5);
                gp.AddLine(pt5, pt1);
            }

            return gp;
        }

        public override CNoteObject Duplicate()
        {
            CNotePentagon ret = new CNotePentagon();
            ret.CopyData(this);

            return ret;
        }
    }
}
