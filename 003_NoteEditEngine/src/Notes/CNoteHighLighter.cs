/*
 * A freehand pen stroke whose defaults are 20 wide and yellow at alpha 102 of 255. Duplicate
 * rebuilds it through this constructor and then copies the data over.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NoteEditEngine.Notes
{
    public class CNoteHighLighter : CNoteBasePen
    {
        public CNoteHighLighter()
            : base(TypeOfNote.HighLighter)
        {
            m_nPenWidth = 20;
            m_clrPenColor = Color.FromArgb(102, Color.Yellow);
        }

        public override CNoteObject Duplicate()
        {
            CNoteHighLighter note = new CNoteHighLighter();
            note.CopyData(this);
            return note;
        }

    }
}
