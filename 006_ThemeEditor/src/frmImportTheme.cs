using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Lang = PowerCam.Lang;

namespace ThemeEditor
{
	/// <summary>
	/// Lets the user pick which themes of a package or project to import. The themes are shown
	/// with their thumbnails, all selected at first; OK needs at least one.
	/// </summary>
	public partial class frmImportTheme : Form
	{
		/// <summary>
		/// The picked themes in the order of the list, filled when the dialog ends with OK.
		/// </summary>
		public List<ThemeItem> listThemeItemSelected = new List<ThemeItem>();

		private List<ThemeItem> m_listThemeItem;

		public frmImportTheme(List<ThemeItem> listThemeItem)
		{
			InitializeComponent();

			m_listThemeItem = listThemeItem;

			m_ListView.BeginUpdate();
			foreach (ThemeItem ti in m_listThemeItem)
			{
				ListViewItem lvi = m_ListView.Items.Add(ti.strTitle);
				// ThemeListView draws the thumbnail of the item's ThemeEditorTag.
				lvi.Tag = ti.themeTag;
				lvi.Selected = true;
			}
			m_ListView.EndUpdate();
			btnOK.Enabled = (m_ListView.SelectedIndices.Count > 0);
		}

		private void frmImportTheme_Load(object sender, EventArgs e)
		{
			Lang.FormCultureLanguage(this);
		}

		private void m_ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = (m_ListView.SelectedIndices.Count > 0);
		}

		private void m_ListView_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.A && e.Control == true)
			{
				foreach (ListViewItem curItem in m_ListView.Items)
					curItem.Selected = true;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			listThemeItemSelected.Clear();
			foreach (int i in m_ListView.SelectedIndices)
				listThemeItemSelected.Add(m_listThemeItem[i]);

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
