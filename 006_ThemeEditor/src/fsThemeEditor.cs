/*
 * Keeps an undo/redo history for the rows of a WinForms ListView, where each row's text is a title
 * and its Tag is a ThemeEditorTag holding notes, a thumbnail and a guid. The public editing
 * methods change rows and, unless a replay is running, call ActionAdd to push a TAction snapshot
 * of the affected row. Undo and Redo move a cursor over that history and replay snapshots through
 * the same editing methods, with m_bAction set so the replay records nothing. m_ListView must be
 * assigned before any row method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NoteEditEngine.Notes;


namespace ThemeEditor
{
	/// <summary>
	/// One history entry: the action kind, the row, and copies of that row's title, notes,
	/// thumbnail and guid taken when it was recorded.
	/// </summary>
	class TAction
	{
		public List<CNoteObject> m_listNote = new List<CNoteObject>();
		/// <summary>
		/// Group id; Undo and Redo replay all adjacent entries sharing it as one step.
		/// </summary>
		public int m_gID = 0;
		public string m_action;
		public int m_nRow;
		public string m_strTitle;
		public Bitmap m_bmpThumb = null;
		public string m_strGuid = "";
		/// <summary>
		/// Target index for move entries; -1 for every other kind.
		/// </summary>
		public int m_nInsertBefore;
	}

	/// <summary>
	/// Payload stored in each ListViewItem.Tag; the row getters and setters cast Tag to this type.
	/// </summary>
	public class ThemeEditorTag
	{
		public List<CNoteObject> listNote = new List<CNoteObject>();
		public Bitmap bmpThumb = null;
		public string strGuid = "";
	}


	class CThemeUndoMgr
	{
		/// <summary>
		/// Entries 0..m_Curr are applied; entries m_Curr+1..m_Top can be redone.
		/// </summary>
		private List<TAction> m_Action = new List<TAction>();

		public int m_nCurrIndex = 0;
		public ListView m_ListView = null;

		private int Max_Steps { get; set; }
		/// <summary>
		/// Last group id handed out; ActionAdd increments it once per entry.
		/// </summary>
		private int m_GID = 0;
		private int m_Top = 0;
		private int m_Curr = 0;
		/// <summary>
		/// True while ActionUndo or ActionRedo replays, so the editing methods they call skip
		/// ActionAdd.
		/// </summary>
		private bool m_bAction = false;

		#region Constructor
		internal CThemeUndoMgr()
		{
			this.ActionReset();
			m_Curr = -1;
		}

		/// <summary>
		/// Steps the counter back so the next ActionAdd reuses the last entry's id, joining them
		/// into one step; after an entry with id 3, m_GID becomes 2 and the next entry again gets
		/// 3.
		/// </summary>
		public void SetGroup()
		{
			--m_GID;
		}


		public bool CanUndo()
		{
			return (m_Curr == -1) ? false : true;
		}

		/// <summary>
		/// Undoes entries downward while they share the top entry's group id; if ActionUndo fails
		/// the cursor stays on that entry.
		/// </summary>
		public void Undo()
		{
			if(!this.CanUndo())
				return;

			int gID = m_Action[m_Curr].m_gID;
			while(m_Curr >= 0)
			{
				if(m_Action[m_Curr].m_gID != gID)
					return;

				if(!this.ActionUndo())
					return;

				m_Curr--;
			}
		}

		public bool CanRedo()
		{
			return (m_Top > m_Curr) ? true : false;
		}

		/// <summary>
		/// The cursor advances before ActionRedo because ActionRedo applies the entry at m_Curr.
		/// </summary>
		public void Redo()
		{
			if(!this.CanRedo())
				return;

			int gID = m_Action[m_Curr + 1].m_gID;
			while(m_Curr < m_Top)
			{
				if(m_Action[m_Curr + 1].m_gID != gID)
				return;

				m_Curr++;
				this.ActionRedo();
			}
		}

		/// <summary>
		/// Snapshots the row as it is at the call, so undo of delete, edit or note restores the
		/// pre-change state only if this runs before the change.
		/// </summary>
		private void ActionAdd(string strAction, int nRow, int nInsertBefore = -1)
		{
			m_bAction = false;

			// A new action discards the redo tail; m_Curr 1 and m_Top 3 removes the two entries at
			// indices 2 and 3.
			if(this.CanRedo())
			{
				m_Action.RemoveRange(m_Curr + 1, m_Top - m_Curr);
			}

			++m_GID;
			++m_Curr;

			m_Top = m_Curr;

			TAction act = new TAction();
			act.m_gID = m_GID;
			act.m_action = strAction;
			act.m_nRow = nRow;
			act.m_strTitle = this.GetTitle(nRow);

			List<CNoteObject> note = this.GetNote(nRow);
			if(note != null)
			{
				foreach (CNoteObject n in note)
				{
					act.m_listNote.Add(n.Duplicate());
				}
			}

			Bitmap bmpThumb = this.GetThumb(nRow);
			if(bmpThumb != null)
			{
				act.m_bmpThumb = new Bitmap(bmpThumb);
			}

			act.m_strGuid = GetGuid(nRow);
			act.m_nInsertBefore = nInsertBefore;

			m_Action.Add(act);
		}

		private bool ActionUndo()
		{
			TAction act = m_Action[m_Curr];
			m_bAction = true;

			m_ListView.BeginUpdate();

			switch(act.m_action)
			{
				case "delete":
					Insert(act.m_nRow, act.m_strTitle, act.m_listNote, act.m_bmpThumb, act.m_strGuid);
					break;
				case "insert":
					// A failed delete returns false, which ends the Undo loop.
					if(!this.Delete(act.m_nRow))
					{
						m_ListView.EndUpdate();
						m_bAction = false;
						return false;
					}
					break;
				case "edit":
					{
						// Titles are swapped so the entry then holds the post-edit title for Redo.
						string strTitle = this.GetTitle(act.m_nRow);
						this.SetTitle(act.m_nRow, act.m_strTitle, false);
						act.m_strTitle = strTitle;
						break;
					}
				case "moveup":
					// A moveup at nRow left the row at nRow-1, so moving it down from there
					// restores it.
					MoveDown(act.m_nRow - 1);
					break;
				case "movedown":
					MoveUp(act.m_nRow + 1);
					break;
				case "move":
					// A forward move leaves the row at nInsertBefore-1, a backward one at
					// nInsertBefore; moving row 1 before 4 ends at 3, and Move(3, 1) brings it
					// back to 1.
					if(act.m_nRow < act.m_nInsertBefore)
						this.Move(act.m_nInsertBefore - 1, act.m_nRow);
					else
						this.Move(act.m_nInsertBefore, act.m_nRow + 1);
					break;
				case "note":
					{
						List<CNoteObject> list = this.GetNote(act.m_nRow);
						// The current notes are copied first because SetNote clears the very list
						// GetNote returned.
						List<CNoteObject> listUndo = new List<CNoteObject>();
						foreach (CNoteObject n in list)
						{
							listUndo.Add(n.Duplicate());
						}
						this.SetNote(act.m_nRow, act.m_listNote);

						act.m_listNote = listUndo;
					}
					break;
			}

			m_ListView.EndUpdate();
			m_bAction = false;
			return true;
		}

		private void ActionRedo()
		{
			// Reapplies the entry at m_Curr; edit and note use the same swap as ActionUndo, so
			// repeated undo/redo alternates the two states.
			TAction ACT = m_Action[m_Curr];
			m_bAction = true;

			m_ListView.BeginUpdate();

			switch(ACT.m_action)
			{
				case "insert":
					this.Insert(ACT.m_nRow, ACT.m_strTitle, ACT.m_listNote, ACT.m_bmpThumb, ACT.m_strGuid);
					break;
				case "delete":
					this.Delete(ACT.m_nRow);
					break;
				case "edit":
					{
						string strTitle = this.GetTitle(ACT.m_nRow);
						this.SetTitle(ACT.m_nRow, ACT.m_strTitle, false);
						ACT.m_strTitle = strTitle;
						break;
					}
				case "moveup":
					this.MoveUp(ACT.m_nRow);
					break;
				case "movedown":
					this.MoveDown(ACT.m_nRow);
					break;
				case "move":
					this.Move(ACT.m_nRow, ACT.m_nInsertBefore);
					break;
				case "note":
					{
						List<CNoteObject> list = this.GetNote(ACT.m_nRow);
						List<CNoteObject> listUndo = new List<CNoteObject>();
						foreach (CNoteObject n in list)
						{
							listUndo.Add(n.Duplicate());
						}
						this.SetNote(ACT.m_nRow, ACT.m_listNote);

						ACT.m_listNote = listUndo;
					}
					break;
			}

			m_ListView.EndUpdate();
			m_bAction = false;
		}

		public void ActionReset()
		{
			m_GID = 0;
			m_Top = -1;
			m_Curr = -1;
			m_bAction = false;

			m_Action.Clear();
		}
		#endregion

		#region Public interfaces
		public void Insert(int nRow, string strTitle, List<CNoteObject> listNote, Bitmap bmpThumb, string strGuid)
		{
			// A negative row appends at the end; the resolved index is what gets recorded.
			if(nRow < 0)
				nRow = m_ListView.Items.Count;

			m_ListView.BeginUpdate();
			m_ListView.Items.Insert(nRow, strTitle);
			ThemeEditorTag tag = new ThemeEditorTag();
			tag.bmpThumb = new Bitmap(bmpThumb);
			tag.strGuid = strGuid;
			m_ListView.Items[nRow].Tag = tag;

			this.SetNote(nRow, listNote);

			m_ListView.EndUpdate();

			if(!m_bAction)
				this.ActionAdd("insert", nRow);

			this.SelectedRow = nRow;
			m_ListView.Focus();
		}

		public bool Delete(int nRow)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count)
				return false;

			// Recorded before removal so the entry holds the row needed to reinsert it.
			if(!m_bAction)
				this.ActionAdd("delete", nRow);

			this.RemoveRow(nRow);

			return true;
		}

		private void RemoveRow(int nRow)
		{
			m_ListView.BeginUpdate();
			m_ListView.Items.RemoveAt(nRow);
			m_ListView.EndUpdate();

			// Removing the last row selects the new last row; removing index 2 of 3 selects 1, and
			// an emptied list gives -1.
			if(nRow == m_ListView.Items.Count)
				nRow = m_ListView.Items.Count - 1;

			this.SelectedRow = nRow;
			m_nCurrIndex = nRow;

			m_ListView.Focus();
		}

		public void MoveUp(int nRow)
		{
			if(nRow == 0)
				return;

			if(!m_bAction)
				this.ActionAdd("moveup", nRow);

			this.swap(nRow - 1, nRow);

			m_ListView.Items[nRow - 1].Selected = true;
			m_nCurrIndex = nRow - 1;
			m_ListView.Items[nRow].Selected = false;
		}

		public void MoveDown(int nRow)
		{
			if(nRow == m_ListView.Items.Count - 1)
				return;

			if(!m_bAction)
				this.ActionAdd("movedown", nRow);

			this.swap(nRow, nRow + 1);

			m_ListView.Items[nRow + 1].Selected = true;
			m_nCurrIndex = nRow + 1;
			m_ListView.Items[nRow].Selected = false;
		}

		/// <summary>
		/// Exchanges only text and Tag, not the items, so selection stays at its index; Move swaps
		/// Selected itself to keep it with the row.
		/// </summary>
		private void swap(int i, int j)
		{
			if(i < 0 || j >= m_ListView.Items.Count)
				return;

			string strTitle = m_ListView.Items[i].Text;
			m_ListView.Items[i].Text = m_ListView.Items[j].Text;
			m_ListView.Items[j].Text = strTitle;

			Object o = m_ListView.Items[i].Tag;
			m_ListView.Items[i].Tag = m_ListView.Items[j].Tag;
			m_ListView.Items[j].Tag = o;
		}

		/// <summary>
		/// Bubbles the row one position per swap toward its target, carrying its selection and
		/// m_nCurrIndex along.
		/// </summary>
		public void Move(int nRow, int nInsertBefore)
		{
			if(!m_bAction)
				this.ActionAdd("move", nRow, nInsertBefore);
			if(nRow < nInsertBefore)
			{
				for(int i = nRow; i < nInsertBefore - 1; i++)
				{
					bool b = m_ListView.Items[i].Selected;
					m_ListView.Items[i].Selected = m_ListView.Items[i + 1].Selected;
					m_ListView.Items[i + 1].Selected = b;
					if(m_nCurrIndex == i)
						m_nCurrIndex = i + 1;

					swap(i, i + 1);
				}
			}
			else
			{
				for(int i = nRow; i >= nInsertBefore + 1; i --)
				{
					bool b = m_ListView.Items[i].Selected;
					m_ListView.Items[i].Selected = m_ListView.Items[i - 1].Selected;
					m_ListView.Items[i - 1].Selected = b;
					if(m_nCurrIndex == i)
						m_nCurrIndex = i - 1;
					swap(i, i - 1);
				}
			}
		}

		/// <summary>
		/// Records the current title without changing it; undo restores this title, so it must
		/// precede the change.
		/// </summary>
		public void CheckInTitle(int nRow)
		{
			this.ActionAdd("edit", nRow);
		}

		public void SetTitle(int nRow, string strValue, bool bSkipUndo = false)
		{
			if(!m_bAction && !bSkipUndo)
				this.ActionAdd("edit", nRow);

			m_ListView.Items[nRow].Text = strValue;
		}

		public string GetTitle(int nRow)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count)
				return "";

			return m_ListView.Items[nRow].Text;
		}

		public void CheckInNote(int nRow)
		{
			this.ActionAdd("note", nRow);
		}

		/// <summary>
		/// Returns the row's live list, not a copy; null when out of range.
		/// </summary>
		public List<CNoteObject> GetNote(int nRow)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count)
				return null;
			
			return ((ThemeEditorTag)(m_ListView.Items[nRow].Tag)).listNote;
		}

		/// <summary>
		/// Refills the row's existing list with duplicates, so the row never shares note objects
		/// with listNote; a null list leaves the row unchanged.
		/// </summary>
		public void SetNote(int nRow, List<CNoteObject> listNote)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count || listNote == null)
				return;

			
			List<CNoteObject> note = ((ThemeEditorTag)(m_ListView.Items[nRow].Tag)).listNote;
			note.Clear();

			foreach (CNoteObject o in listNote)
			{
				note.Add(o.Duplicate());
			}
		}

		public Bitmap GetThumb(int nRow)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count)
				return null;

			return ((ThemeEditorTag)(m_ListView.Items[nRow].Tag)).bmpThumb;
		}

		public string GetGuid(int nRow)
		{
			if(nRow < 0 || nRow >= m_ListView.Items.Count)
				return null;

			return ((ThemeEditorTag)(m_ListView.Items[nRow].Tag)).strGuid;
		}

		public int SelectedRow
		{
			get
			{
				return (m_ListView.SelectedIndices.Count > 0) ? m_ListView.SelectedIndices[0]
					 : -1;
			}

			// m_nCurrIndex takes the value even when out of range; only in-range values select a
			// row.
			set
			{
				m_nCurrIndex = value;
				m_ListView.SelectedItems.Clear();
				if(0 <= value && value < m_ListView.Items.Count)
					m_ListView.Items[value].Selected = true;
			}
		}

		/// <summary>
		/// False suspends ListView painting and true resumes it, so callers pair them.
		/// </summary>
		public bool Redraw
		{
			set
			{
				if(value)
					m_ListView.EndUpdate();
				else
					m_ListView.BeginUpdate();
			}
		}

		public void SetFocus()
		{
			m_ListView.Focus();
		}
		#endregion
	}
}
