using System;

namespace NoteEditEngine
{
    #region Undo kinds
    // The hosts take every check-in from the canvas as a note adjustment (UndoType.NoteAdjust,
    // the value the rest of BaseEditWnd passes as 1), so these other names the canvas code uses
    // for its undo kinds carry the same value.

    /// <summary>
    /// Undo command of an attribute change of the selected notes (font, colour, ...).
    /// </summary>
    public enum EditCommand
    {
        EC_NoteAttr = (int)UndoType.NoteAdjust
    }

    /// <summary>
    /// Undo kind of a note attribute: the position, checked in on the first step of a drag.
    /// </summary>
    public enum NoteAttribType
    {
        Note_Pos = (int)UndoType.NoteAdjust
    }

    /// <summary>
    /// Undo kind of a change of note text, e.g. removing text boxes left empty.
    /// </summary>
    public enum TypeOfUndo
    {
        NoteTxtChange = (int)UndoType.NoteAdjust
    }

    /// <summary>
    /// Undo command numbers passed to CheckInUndo as plain ints.
    /// </summary>
    public static class CommandIndex
    {
        /// <summary>Objects moved by the arrow keys.</summary>
        public const int Command_Insert = (int)UndoType.NoteAdjust;
    }
    #endregion

    /// <summary>
    /// The "type" number of an object element in the note XML, as ParseXmlToNote reads it.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>A plain grid placeholder (CNoteGrid, TypeOfNote.Grid).</summary>
        kSimpleGrid = 14
    }
}
