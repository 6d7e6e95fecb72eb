/*
 * Freehand pen note whose drawing and copying are inherited from CNoteBasePen; Duplicate returns a
 * filled copy.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNotePen : CNoteBasePen
    {
        public CNotePen()
            : base(TypeOfNote.Pen)
        {
        }

        public override CNoteObject Duplicate()
        {
            CNotePen noteNew = new CNotePen();
            noteNew.CopyData(this);
            return noteNew;
        }
    }
}
