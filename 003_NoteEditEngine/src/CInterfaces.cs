/*
 * Declares the callbacks and interfaces the engine uses to reach its host: undo check-ins, project
 * state and file choices, the active mode, frames from the player and painting of the frame layer.
 * It also declares the animation, alignment and undo enums. Hosts implement the interfaces and
 * notes call them; for example, CNoteVideoPlayer calls IGetDataFromPlayer.ExportNoteFrame to fill
 * a bitmap through its device context.
 */
using System;
using System.Drawing;

namespace NoteEditEngine
{
    #region Delegate
    public delegate void            ColorPreviewHandler(Color clr);
    public delegate void            RestoreColorPreviewHandler(bool bClick);
    #endregion

    #region Interface
    public interface IUndoMgr
    {
        void CheckInUndo(int nType, object extraInfo = null);

        /// <summary>
        /// Action kinds passed (cast to int) as nType. A new object is a note adjustment of the
        /// canvas, the same value as UndoType.NoteAdjust.
        /// </summary>
        enum ACT_TYPE { ACT_NEW_OBJECT = (int)UndoType.NoteAdjust }
    }

    public interface IProjectOp
    {
        void SetProjectDirty();
        void SetLoadProjectFontMissing();
        void SetLoadProjectImageMissing();
        string GetWorkingPath();
        string GetGlobalFsPath();
        /// <summary>
        /// The ref arguments let the implementer hand back the chosen video's name, size, duration,
        /// thumbnail and original name along with the bool result.
        /// </summary>
        bool SelectVideoToImport(ref string strVideoName, ref int nVideoWidth, ref int nVideoHeight, ref int nVideoDuration, ref Bitmap bmpThumb, ref string strOriginalVideoName);
        bool CanAddVideo();
        bool CanAddImage();
        bool CheckProjectCompatible(string strProjectVer);
    }

    public interface IModeChecker
    {
        bool IsThemeEditMode();
        bool IsMediaEditMode();
        bool IsMainEditMode();
        bool IsDalvoTroThemeModifiedMode();
        bool IsDalvoTroThemeModifiedLocationMode();
    }

    public interface IGetDataFromPlayer
    {
        void ExportNoteFrame(IntPtr hdc, Notes.CNoteObject note);
        void DrawNoteCursor(IntPtr hdc, Notes.CNoteObject note);
        /// <summary>
        /// Writes the current video's size into the two ref arguments.
        /// </summary>
        void GetCurVideoSize(ref int pnWidth, ref int pnHeight);
    }

    public interface IFramePainter
    {
        void DrawFs(IntPtr hdc);
        bool DrawVideo(Graphics g, int nX, int nY, int nWidth, int nHeight);
    }
    #endregion

    #region Enum
    public enum TypeOfAni
    {
        appear, disappear, fadeIn, fadeOut, 
        flyIn, flyOut, ZoomIn, ZoomOut, 
    };

    public enum TypeOfAniStart
    {
        onClick, withPrev, afterPrev
    };

    public enum NoteAlignDirection
    {
        Left, Right, Top, Bottom,
        HorizontalCenter, VerticalCenter,
        HorizontalBalanced, VerticalBalanced
    }

    /// <summary>
    /// The values are explicit because they travel as plain ints through IUndoMgr.CheckInUndo, and
    /// ACT_NEW_OBJECT is defined as NoteAdjust's 1. Renumbering them changes what a given int means
    /// to the undo manager.
    /// </summary>
    public enum UndoType
    {
        EditTheme = 0,
        NoteAdjust = 1,
        AddSlide = 2,
        RemoveSlide = 3,
        MoveSlide = 4,
        DragDropSlide = 5,
        InOutwardsSlide = 6,
        EditSlideTitle = 7,
        SplitSlide = 8,
        MergeSlide = 9,
        EditSlideTrans = 10
    }
    #endregion
}
