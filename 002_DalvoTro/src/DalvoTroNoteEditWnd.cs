using NoteEditEngine;
using NoteEditEngine.Notes;

namespace DalvoTro
{
    /// <summary>
    /// The canvas of DalvoTro's main window: the engine's edit window, which shows the media-edit
    /// items of its menu that the engine leaves to the main editor's canvas.
    /// </summary>
    public class DalvoTroNoteEditWnd : BaseEditWnd
    {
        /// <summary>
        /// In media edit mode "Video object" moves the main-role recording among the ordinary
        /// notes, and "Zoom Video" switches the key of the video or teacher note at the current
        /// position.
        /// </summary>
        protected override void CustomizeMenuVisible()
        {
            base.CustomizeMenuVisible();
            bool bMediaEdit = m_IModeChecker != null && m_IModeChecker.IsMediaEditMode();
            VideoObjectItem.Visible = bMediaEdit && m_listMainRole.Count > 0 && m_listMainRole[0] is CNoteFsPlayer;
            VideoZoomItem.Visible = bMediaEdit && m_curEditNote is CNoteMultiPos;
        }
    }
}
