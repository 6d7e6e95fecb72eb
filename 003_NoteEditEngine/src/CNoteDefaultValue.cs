/*
 * Keeps one template note per kind of note, which carries the style that new notes receive.
 * CopyDefaultValue pushes a template onto a note but keeps the note's own type and layout flag.
 * SetDefaultValue goes the other way: it captures a note's style into the matching template and
 * clears its text and alias. Lines and shapes also pass their pen or border style to each other's
 * templates, so changing one changes the default for the other. SetAsDefault builds a fresh
 * instance and feeds its templates through SetDefaultValue, which puts back the constructor's
 * built-in styles.
 */
using System.Collections.Generic;
using NoteEditEngine.Notes;
using System.Drawing;

namespace NoteEditEngine
{
    public class CNoteDefaultValue
    {
        public CNoteTextBox m_noteTextBox = null;
        public CNoteShape m_noteShape = null;
        public CNoteLine m_noteLine = null;
        /// <summary>
        /// A CNoteLine like m_noteLine, told apart only by m_bArrow and an open-arrow end cap,
        /// which is how CopyDefaultValue and SetDefaultValue pick between the two.
        /// </summary>
        public CNoteLine m_noteArrow = null;
        public CNoteHighLighter m_noteHighLighter = null;
        public CNoteGrid m_noteGrid = null;
        public CNoteTextBox m_noteLayoutTextBox = null;

        /// <summary>
        /// Filled in the constructor with the text box, layout text box, arrow, line and shape
        /// templates, in that order; the highlighter and grid templates are not in it.
        /// </summary>
        public List<CNoteObject> m_listDefaultNote = null;

        public CNoteDefaultValue()
	    {
            m_noteTextBox = new CNoteTextBox();
            m_noteShape = new CNoteRoundedRect(TypeOfNote.RoundedRect);
            m_noteLine = new CNoteLine(TypeOfNote.Line);

            m_noteArrow = new CNoteLine(TypeOfNote.Line);
            m_noteArrow.m_bArrow = true;
            m_noteArrow.m_penEndCap = TypeOfPenCap.OpenArrow;

            m_noteHighLighter = new CNoteHighLighter();
            m_noteGrid = new CNoteGrid();
            
            m_noteLayoutTextBox = new CNoteTextBox();
            // The layout text box differs from the plain text box only in these settings: a white
            // dashed border 1 wide, 28-point text and placeholder text taken from the language
            // resources.
            m_noteLayoutTextBox.m_bLayoutObj = true;
            m_noteLayoutTextBox.m_clrBorderColor = Color.White;
            m_noteLayoutTextBox.m_BorderDashType = NotePenDashType.Dash;
            m_noteLayoutTextBox.m_nBorderWidth = 1;
            m_noteLayoutTextBox.m_ntNoteText.m_fFontSize = 28.0f;
            m_noteLayoutTextBox.m_ntNoteText.m_strText = BasicUtility.Lang.GetResource("Global", "DefaultLayoutText", "");// default text
            m_listDefaultNote = new List<CNoteObject>();
            
            m_listDefaultNote.Add(m_noteTextBox);
             
            m_listDefaultNote.Add(m_noteLayoutTextBox);

            m_listDefaultNote.Add(m_noteArrow);
             
            m_listDefaultNote.Add(m_noteLine);
             
            m_listDefaultNote.Add(m_noteShape);
	    }

        public void SetAsDefault()
        {
            // A freshly built instance carries only the built-in styles, so passing its templates
            // through SetDefaultValue resets this instance's templates. This includes the line and
            // arrow pen style copied over from the shape's border.
            CNoteDefaultValue defaultValue = new CNoteDefaultValue();
            SetDefaultValue(defaultValue.m_noteTextBox);
            SetDefaultValue(defaultValue.m_noteShape); 
            SetDefaultValue(defaultValue.m_noteLine);  
            SetDefaultValue(defaultValue.m_noteArrow); 
            SetDefaultValue(defaultValue.m_noteHighLighter); 
            SetDefaultValue(defaultValue.m_noteLayoutTextBox);  
        }

        public void CopyDefaultValue(CNoteObject note)
        {
            // Saved before CopyData and put back at the end, so that the template's type and
            // layout flag do not replace the note's own.
            TypeOfNote type = note.m_type;
            bool bLayoutObj = note.m_bLayoutObj;

            // The order of these checks matters: a CNoteHighLighter is also a CNoteLine, through
            // CNoteBasePen, so it must be matched before the CNoteLine branch or it would get the
            // line template.
            if (note is CNoteTextBox)
            {
                if (note.m_bLayoutObj)
                {
                    note.CopyData(m_noteLayoutTextBox); // default value
                }
                else
                {
                    note.CopyData(m_noteTextBox); // default value
                }
            }
            else if (note is CNoteHighLighter)
            {
                note.CopyData(m_noteHighLighter);

            }
            else if (note is CNotePen)
            {
                // Pens start from the line template's colour and width, but their dash and both
                // caps are forced back to solid with no arrows, even when the line default is
                // dashed.
                note.CopyData(m_noteLine);
                ((CNotePen)note).m_nDashType = NotePenDashType.Solid;
                ((CNotePen)note).m_penEndCap = TypeOfPenCap.NoArrow;
                ((CNotePen)note).m_penStartCap = TypeOfPenCap.NoArrow;
            }
            else if (note is CNoteLine)
            {
                if (((CNoteLine)note).m_bArrow)
                {
                    note.CopyData(m_noteArrow);
                
                }else{
                    note.CopyData(m_noteLine);
                }
            }
            else if (note is CNoteGrid)
            {
                note.CopyData(m_noteGrid);
            }
            else if (note is CNoteShape)
            {
                note.CopyData(m_noteShape);
            }

            note.m_bLayoutObj = bLayoutObj;
            note.m_type = type;
        }


        public void SetDefaultValue(CNoteObject note)
        {

            // Each branch copies the note into the template and then blanks its alias, and its
            // text where it has one, so new notes take the style but not the content.
            if (note is CNoteTextBox)
            {
                CNoteTextBox noteTemplate = note.m_bLayoutObj ? m_noteLayoutTextBox : m_noteTextBox;
                noteTemplate.CopyData(note);
                noteTemplate.m_ntNoteText.m_strText = ""; // remove text
                noteTemplate.m_strAlias = "";

            }
            else if (note is CNoteHighLighter)
            {
                m_noteHighLighter.CopyData(note);
                m_noteHighLighter.m_strAlias = "";
                // Clearing touches only the template's own outer list, because
                // CNoteBasePen.CopyData gives the destination a new outer list.
                m_noteHighLighter.m_listPoint.Clear();
            }
            else if (note is CNotePen)
            { // since note has different width and color default, we would handle it as a straight line
                m_noteLine.CopyData(note);
                m_noteLine.m_strAlias = "";
            }
            else if (note is CNoteLine)
            {
                CNoteLine line = (CNoteLine)note;
                if (line.m_bArrow)
                {
                    m_noteArrow.CopyData(note);
                    m_noteArrow.m_strAlias = "";
                }
                else
                {
                    m_noteLine.CopyData(note);
                    m_noteLine.m_strAlias = "";
                }
                // A line's pen style also becomes the shape border default, which mirrors the
                // shape branch below.
                m_noteShape.m_BorderDashType = line.m_nDashType;
                m_noteShape.m_clrBorderColor = line.m_clrPenColor;
                m_noteShape.m_nBorderWidth = line.m_nPenWidth;
            }
            else if (note is CNoteShape)
            {
                m_noteShape.CopyData(note);

                // The template stays a rounded rectangle even when the style came from another
                // shape kind, such as a parallelogram.
                m_noteShape.m_type = TypeOfNote.RoundedRect;
                m_noteShape.m_ntNoteText.m_strText = ""; // remove text
                m_noteShape.m_strAlias = "";

                // if not border, so the board do not effect default line dash type and color/width.
                // otherwise, keep border type to line.
                CNoteShape noteShape = (CNoteShape)note;
                if (noteShape.m_nBorderWidth > 0)
                {
                    m_noteLine.m_nDashType = noteShape.m_BorderDashType;
                    m_noteLine.m_clrPenColor = noteShape.m_clrBorderColor;
                    m_noteLine.m_nPenWidth = noteShape.m_nBorderWidth;

                    m_noteArrow.m_nDashType = noteShape.m_BorderDashType;
                    m_noteArrow.m_clrPenColor = noteShape.m_clrBorderColor;
                    m_noteArrow.m_nPenWidth = noteShape.m_nBorderWidth;
                }
            }
            
        }

        public bool SupportSetDefualtValue(CNoteObject note)
        {
            if (note == null) return false;

            // Highlighters and pens also pass, as they are CNoteLine subclasses, but grid notes
            // are turned away even when they match one of these kinds.
            if (note is CNoteTextBox || note is CNoteShape || note is CNoteLine)
            {
                if (!(note is CNoteGrid) && !(note is CNoteBaseGrid))
                    return true;
            }
            return false;
        }

	} // ~CNoteDefaultValue 
}
