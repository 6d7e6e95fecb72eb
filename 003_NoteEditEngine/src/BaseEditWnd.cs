/*
 * Holds the editing surface's state: the edit mode, note lists for copy and restore, mouse, key
 * and drag-select positions, cursors, display padding and ratio, and drawing flags. Listeners can
 * subscribe to five note events. The drawing mode, its backup, the resize and move flags and the
 * text editor are static, so all instances of this control share them. InitializeComponent builds
 * the context menus and the caret timer, and wires the mouse, key and paint handlers that read
 * this state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using NoteEditEngine.Notes;

namespace NoteEditEngine
{
    public partial class BaseEditWnd : UserControl
    {

        /// <summary>
        /// Anyone can read the mode, but only this class or a subclass can change it.
        /// </summary>
        public BaseEditWndEditMode m_EditMode { get; protected set; }


        private const int DEFAULT_NOTE_DURATION = 5000;
        public List<CNoteObject> m_OldListNote = new List<CNoteObject>();	//for how to change back note property
        public List<CNoteObject> m_OldListThemeBK = new List<CNoteObject>();
        private bool m_bPreviewing = false;

        #region Define Variables

        public event EventHandler OnNoteAdd;
        public event EventHandler OnNoteAddCancel;
        public event EventHandler OnNoteRemove;
        public event EventHandler OnNoteSelectChange;
        public event EventHandler OnNoteAdjusting;

        /// <summary>
        /// The right and bottom paddings (14) exceed the left and top ones (6), so the shadow area
        /// is 20 wider and 20 taller than the slide.
        /// </summary>
        protected const int BKSHADOW_LEFT_PADDING = 6;
        protected const int BKSHADOW_TOP_PADDING = 6;
        protected const int BKSHADOW_RIGHT_PADDING = 14;
        protected const int BKSHADOW_BOTTOM_PADDING = 14;
        protected CNoteSnapHelper m_noteSnapHelper = null;

        // Src Size
        protected System.Drawing.Size m_sizeSrc = new System.Drawing.Size(840, 525);

        // Preview Image
        protected System.Drawing.Point m_ptPreview = new System.Drawing.Point();
        /// <summary>
        /// Both preview fields start at zero, so the preview has no area until they are assigned.
        /// </summary>
        protected System.Drawing.Size m_sizePreview = new System.Drawing.Size();

        // Control State 
        protected TypeOfHandle m_handleType = TypeOfHandle.None;

        // Mouse Event
        protected CNoteObject m_curEditNote = null;
        protected long m_lMouseDownX = 0;
        protected long m_lMouseDownY = 0;

        // Grid
        protected Int32 m_nGridOffsetX = 0;
        protected Int32 m_nGridOffsetY = 0;

        // bk bitmap
        protected Bitmap m_bmpShadow = null;		// bk shadow

        /// <summary>
        /// Holds MouseButtons.None while no button is held.
        /// </summary>
        protected MouseButtons m_mbMousePress = MouseButtons.None;

        /// <summary>
        /// These two lists are separate instances, so changing one does not alter the other.
        /// </summary>
        protected List<CNoteObject> m_listCopiedNote = new List<CNoteObject>();
        protected List<CNoteObject> m_listOriginalNote = new List<CNoteObject>();

        /// <summary>
        /// These cursors are null until assigned.
        /// </summary>
        protected System.Windows.Forms.Cursor m_CustomArrow;
        protected System.Windows.Forms.Cursor m_BigCross;
        protected System.Windows.Forms.Cursor m_SmallCross;
        protected System.Windows.Forms.Cursor m_VerticalIBeam;

        protected bool m_bKeyEverMove = false;
        protected bool m_bMouseDownOnSelObj = false;
        protected bool m_bMouseEverMove = false;

        /// <summary>
        /// These four values are the corners of a drag selection.
        /// </summary>
        protected int m_nDragSelBeginX;
        protected int m_nDragSelBeginY;
        protected int m_nDragSelEndX;
        protected int m_nDragSelEndY;

        // Picture
        public string m_strImgReferencePath = "";
        public string m_strReferencePath = "";

        // Padding
        protected System.Windows.Forms.Padding slideDisplayPadding = new System.Windows.Forms.Padding();

        // Ratio
        protected double slideDisplayRatio = 1;

        public Area m_rcTeacherResetPos = new Area();
        public Area m_rcFsDefaultPos = new Area();

        /// <summary>
        /// Because this is static, changing the mode in one window changes it for every other
        /// window too.
        /// </summary>
        public static NoteDrawMode m_DrawMode = NoteDrawMode.DrawNothing;           // 畫圖時的畫法 
        public static NoteDrawMode m_DrawMode_backup = NoteDrawMode.DrawNothing;    // drawing mode backup for 切換 object layer
        public static bool m_bResizingMode = false;                                 // 是否正在調整物件大小
        public static bool m_bMovingMode = false;                                   // 是否正在移動物件
        public static TextEditor m_TextEditor = new TextEditor();

        protected int m_nCurPos, m_nStartPos, m_nStopPos;
        private bool m_bModifyFsObj = false;

        public CNoteDefaultValue m_noteDefaultValue = new CNoteDefaultValue();
        /// <summary>
        /// Both start null and must be set before use.
        /// </summary>
        public IUndoMgr m_curUndoMgr = null;
        public CNoteGrid m_curSnapGrid = null;

        /// <summary>
        /// Static, so every edit window reaches the open volume dialog. It is built when the volume
        /// item is chosen and cleared when it closes.
        /// </summary>
        protected static FrmAudioVolume m_frmAudioVolume = null;
        #endregion

        #region Clean up any resources being used.
        /// <summary>
        /// Disposing components frees the three ContextMenuStrips that were created with that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This is null if InitializeComponent never ran.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region Event handler
        private bool m_bLockInvalidate = false;
        #endregion
    }
}
