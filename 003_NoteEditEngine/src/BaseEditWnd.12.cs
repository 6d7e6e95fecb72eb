/*
 * Enumerates the edit window's modes as consecutive values 0 through 0x22, one per select,
 * drag-select, add or edit tool and slideshow pen, and the drawing modes that note rendering
 * checks. Aliases share a value with an existing member, so a switch cannot list both and a
 * comparison cannot tell them apart.
 */
using System.Windows.Forms;
using NoteEditEngine.Notes;


namespace NoteEditEngine
{
    public enum BaseEditWndEditMode
    {
        Edit_Normal					 = 0x00000000,
        Edit_DragSel				 = 0x00000001,
        Edit_AddNoteText			 = 0x00000002,
        Edit_AddNoteTextVertical	 = 0x00000003,
        Edit_AddNoteLayoutText       = 0x00000004,
        Edit_AddNoteLine			 = 0x00000005,
        Edit_AddNoteArrow            = 0x00000006,
        Edit_AddNoteRect             = 0x00000007,
        Edit_AddNoteEllipse          = 0x00000008,
        Edit_AddNoteMosaic           = 0x00000009,
        Edit_AddNoteImage            = 0x0000000A,
        Edit_AddNoteRoundedRect      = 0x0000000B,
        Edit_AddNoteEllipseCallout   = 0x0000000C,
        Edit_AddNoteRectCallout      = 0x0000000D,
        Edit_AddNoteRoundedRectCallout = 0x0000000E,
        Edit_AddNoteVideo            = 0x0000000F,
        Edit_AddNoteGrid             = 0x00000010,
        Edit_AddNoteTriangle         = 0x00000011,
        Edit_AddNoteBezier           = 0x00000012,
        Edit_EditNoteBezier          = 0x00000013,
        Edit_AddNoteRightTriangle    = 0x00000014,
        Edit_AddNoteDiamond          = 0x00000015,
        Edit_AddNotePentagon         = 0x00000016,
        Edit_AddNoteParallelogram    = 0x00000017,
        Edit_AddNoteEchelon          = 0x00000018,
        Edit_AddNoteHexagon          = 0x00000019,
        Edit_AddNoteEllipseArc       = 0x0000001A,
        Edit_AddNoteRightArrow       = 0x0000001B,
        Edit_AddNoteDownArrow        = 0x0000001C,
        Edit_AddNoteFreeForm         = 0x0000001D,
        Edit_EditNoteFreeForm        = 0x0000001E,
        Edit_AddNotePen              = 0x0000001F,
        Edit_AddNoteHighLighter      = 0x00000020, 
        Edit_EditNoteBasePen         = 0x00000021,
        Edit_slideshowPen			 = 0x00000022,
        // Other names of the select-and-edit mode used by the mouse handlers.
        Edit_None                    = Edit_Normal,
        /// <summary>
        /// Because all three names hold 0, ToString on any of them may print any one of the three
        /// names.
        /// </summary>
        Edit_NoChange                = Edit_Normal,
    }

    /// <summary>
    /// DrawNothing has Draw_Normal's value, so a test for Draw_Normal also matches it;
    /// CNoteVideoPlayer reads BaseEditWnd.m_DrawMode and uses its thumbnail only in Draw_Thumbnail.
    /// </summary>
    public enum NoteDrawMode  { Draw_Normal = 0, Draw_Thumbnail = 1, Draw_CropImage = 2, DrawNothing = Draw_Normal }
}
