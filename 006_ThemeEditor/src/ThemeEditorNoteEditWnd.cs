using NoteEditEngine;
using NoteEditEngine.Notes;

namespace ThemeEditor
{
	/// <summary>
	/// The canvas of the theme editor: the engine's edit window over the note list of the theme
	/// selected in frmThemeEditor, which hands it that list, its undo manager and the project.
	/// A theme holds only ordinary notes: frmThemeEditor keeps no theme background layer and no
	/// recording or teacher video, and clears the animations of new notes itself. So the canvas
	/// tells the engine it is in none of its special modes: new notes go to m_listNote, and the
	/// menu items for the layers and for media editing stay hidden.
	/// </summary>
	public class ThemeEditorNoteEditWnd : BaseEditWnd, IModeChecker
	{
		public ThemeEditorNoteEditWnd() : base()
		{
			// Both checkers are static, shared by the engine and its notes; the program has one
			// canvas.
			m_IModeChecker = this;
			CNoteObject.m_pIModeChecker = this;
		}

		#region IModeChecker

		public bool IsThemeEditMode()
		{
			return false;
		}

		public bool IsMediaEditMode()
		{
			return false;
		}

		public bool IsMainEditMode()
		{
			return false;
		}

		public bool IsDalvoTroThemeModifiedMode()
		{
			return false;
		}

		public bool IsDalvoTroThemeModifiedLocationMode()
		{
			return false;
		}

		#endregion
	}
}
