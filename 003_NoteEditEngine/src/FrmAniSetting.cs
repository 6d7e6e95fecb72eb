/*
 * Edits either the start or the end animation of one note: the animation kind, an option that
 * depends on that kind, and a duration picked from six fixed steps. The constructor takes a
 * duplicate of the note, and every combo box handler writes into that duplicate. Only the OK
 * handler pushes the chosen values onto the original note through BaseEditWnd, so Cancel leaves
 * the original unchanged. Load fills the lists, then selects the current animation, which cascades
 * into rebuilding the option list and syncing the duration selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NoteEditEngine.Notes;


namespace NoteEditEngine
{
    public class FrmAniSetting : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label AniNameLbl;
        private System.Windows.Forms.Label OptionLbl;
        private System.Windows.Forms.Label DurationLbl;
        private System.Windows.Forms.ComboBox AniNameCmb;
        private System.Windows.Forms.ComboBox OptionCmb;
        private System.Windows.Forms.ComboBox DurationCmb;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;

        /// <summary>
        /// True when the dialog edits the note's start animation fields, false for the end
        /// animation fields; every handler branches on it.
        /// </summary>
        bool    m_bStartAni;
        private CNoteObject m_EditNote;
        /// <summary>
        /// The caller's note; it is written only in OkBtn_Click.
        /// </summary>
        private CNoteObject m_OriginalNote;     

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.AniNameLbl = new System.Windows.Forms.Label();
            this.OptionLbl = new System.Windows.Forms.Label();
            this.DurationLbl = new System.Windows.Forms.Label();
            this.AniNameCmb = new System.Windows.Forms.ComboBox();
            this.OptionCmb = new System.Windows.Forms.ComboBox();
            this.DurationCmb = new System.Windows.Forms.ComboBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AniNameLbl
            // 
            this.AniNameLbl.Location = new System.Drawing.Point(12, 9);
            this.AniNameLbl.Name = "AniNameLbl";
            this.AniNameLbl.Size = new System.Drawing.Size(60, 20);
            this.AniNameLbl.TabIndex = 0;
            this.AniNameLbl.Text = "動畫";
            this.AniNameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OptionLbl
            // 
            this.OptionLbl.Location = new System.Drawing.Point(12, 35);
            this.OptionLbl.Name = "OptionLbl";
            this.OptionLbl.Size = new System.Drawing.Size(60, 20);
            this.OptionLbl.TabIndex = 1;
            this.OptionLbl.Text = "內容";
            this.OptionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DurationLbl
            // 
            this.DurationLbl.Location = new System.Drawing.Point(12, 61);
            this.DurationLbl.Name = "DurationLbl";
            this.DurationLbl.Size = new System.Drawing.Size(60, 20);
            this.DurationLbl.TabIndex = 2;
            this.DurationLbl.Text = "速度";
            this.DurationLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AniNameCmb
            // 
            this.AniNameCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AniNameCmb.FormattingEnabled = true;
            this.AniNameCmb.Location = new System.Drawing.Point(78, 9);
            this.AniNameCmb.Name = "AniNameCmb";
            this.AniNameCmb.Size = new System.Drawing.Size(121, 20);
            this.AniNameCmb.TabIndex = 3;
            this.AniNameCmb.SelectedIndexChanged += new System.EventHandler(this.AniNameCmb_SelectedIndexChanged);
            // 
            // OptionCmb
            // 
            this.OptionCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OptionCmb.FormattingEnabled = true;
            this.OptionCmb.Location = new System.Drawing.Point(78, 35);
            this.OptionCmb.Name = "OptionCmb";
            this.OptionCmb.Size = new System.Drawing.Size(121, 20);
            this.OptionCmb.TabIndex = 4;
            this.OptionCmb.SelectedIndexChanged += new System.EventHandler(this.OptionCmb_SelectedIndexChanged);
            // 
            // DurationCmb
            // 
            this.DurationCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DurationCmb.FormattingEnabled = true;
            this.DurationCmb.Location = new System.Drawing.Point(78, 61);
            this.DurationCmb.Name = "DurationCmb";
            this.DurationCmb.Size = new System.Drawing.Size(121, 20);
            this.DurationCmb.TabIndex = 5;
            this.DurationCmb.SelectedIndexChanged += new System.EventHandler(this.DurationCmb_SelectedIndexChanged);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(127, 87);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(46, 87);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 7;
            this.OkBtn.Text = "確定";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // FrmAniSetting
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(214, 120);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.DurationCmb);
            this.Controls.Add(this.OptionCmb);
            this.Controls.Add(this.AniNameCmb);
            this.Controls.Add(this.DurationLbl);
            this.Controls.Add(this.OptionLbl);
            this.Controls.Add(this.AniNameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAniSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "動畫設定";
            this.Load += new System.EventHandler(this.FrmAniSetting_Load);
            this.ResumeLayout(false);

        }


        public FrmAniSetting(bool bStartAni, CNoteObject note, string strTitle = null)
        {
            InitializeComponent();
            m_bStartAni = bStartAni;
            m_OriginalNote = note;
            // Working copy that the combo box handlers change freely while the dialog is open.
            m_EditNote = note.Duplicate();
            // Replaces the designer texts with resource strings; a non-empty title from the caller
            // then overrides the resource title.
            InitialText();
            if (!String.IsNullOrEmpty(strTitle))
                Text = strTitle;
        }

        private void InitialText()
        {
            Text = BasicUtility.Lang.GetResource(this.Name, this.Name, "");

            AniNameLbl.Text = BasicUtility.Lang.GetResource(this.Name, "AniNameLbl", "");
            OptionLbl.Text = BasicUtility.Lang.GetResource(this.Name, "OptionLbl", "");
            DurationLbl.Text = BasicUtility.Lang.GetResource(this.Name, "DurationLbl", "");
            OkBtn.Text = BasicUtility.Lang.GetResource(this.Name, "OkBtn", "");
            CancelBtn.Text = BasicUtility.Lang.GetResource(this.Name, "CancelBtn", "");
        }

        /// <summary>
        /// Pairs a display text with an animation value; ToString returns the text because the
        /// combo box shows each item's ToString.
        /// </summary>
        public class ComboboxItem
        {
            public string Text { get; set; }
            public TypeOfNoteAni Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Selects the first entry whose value equals aniType; if none matches, the selection is
        /// left as it was.
        /// </summary>
        private void SelectAnime(TypeOfNoteAni aniType)
        {
            foreach (var cmbItem in AniNameCmb.Items)
            {
                if (((ComboboxItem)cmbItem).Value == aniType)
                {
                    AniNameCmb.SelectedItem = cmbItem;
                    break;
                }
            }
        }

        private void AddAniNameItem(TypeOfNoteAni aniType)
        {
            ComboboxItem cmbItem = new ComboboxItem();
            cmbItem.Text = NoteEditUtility.GetAniEffectName(aniType, m_bStartAni);
            cmbItem.Value = aniType;
            AniNameCmb.Items.Add(cmbItem);
        }

        private void FrmAniSetting_Load(object sender, EventArgs e)
        {
            // The offered animations depend on the note's type: multi-position notes get three,
            // mosaic notes only NoEffect, and all other notes the enum values 0 to 3 in numeric
            // order.
            if (m_OriginalNote is CNoteMultiPos)
            {
                AddAniNameItem(TypeOfNoteAni.NoEffect);
                AddAniNameItem(TypeOfNoteAni.Fade);
                AddAniNameItem(TypeOfNoteAni.AutoMultiPosEffect);
            }
            else if (m_OriginalNote is CNoteMosaic)
            {
                AddAniNameItem(TypeOfNoteAni.NoEffect);
            }
            else
            {
                for (int i = 0; i < 4; ++i) 
                {
                    AddAniNameItem((TypeOfNoteAni)i);
                }
            }

            // The duration list must be filled before SelectAnime runs, because selecting an
            // animation fires AniNameCmb_SelectedIndexChanged, which sets
            // DurationCmb.SelectedIndex. Its order must match the index mapping in
            // DurationCmb_SelectedIndexChanged and UpdateDuration: index 0 is 5000, down to index
            // 5 is 500.
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "5sec", ""));
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "3sec", ""));
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "2sec", ""));
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "1sec", ""));
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "0.7sec", ""));
            DurationCmb.Items.Add(BasicUtility.Lang.GetResource(this.Name, "0.5sec", ""));

            // A change of selection already refreshes options and duration through the handler;
            // the explicit calls below also cover the case where no entry matches and no event
            // fires.
            SelectAnime(m_bStartAni ? m_EditNote.m_StartAni : m_EditNote.m_EndAni);
            UpdateAniOption();
			UpdateDuration();
        }

        /// <summary>
        /// Stores the picked animation in the working copy, then rebuilds the option list for the
        /// new kind and re-syncs the duration control.
        /// </summary>
        private void AniNameCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bStartAni)
            {
                m_EditNote.m_StartAni = ((ComboboxItem)AniNameCmb.SelectedItem).Value;
            }
            else
            {
                m_EditNote.m_EndAni = ((ComboboxItem)AniNameCmb.SelectedItem).Value;
            }

            UpdateAniOption();
			UpdateDuration();
        }

        private void OptionCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bStartAni)
            {
                m_EditNote.m_nStartAniOption = OptionCmb.SelectedIndex;
            }
            else
            {
                m_EditNote.m_nEndAniOption = OptionCmb.SelectedIndex;
            }
        }
        private void DurationCmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An index of -1 or out of range keeps this 500 default; index 2, for example, gives
			// 2000. This handler also runs when UpdateDuration sets SelectedIndex, writing the
			// same value back.
			int nDuration = 500;
			switch (DurationCmb.SelectedIndex)
			{
			case 0:	nDuration = 5000;	break;
			case 1:	nDuration = 3000;	break;
			case 2:	nDuration = 2000;	break;
			case 3:	nDuration = 1000;	break;
			case 4:	nDuration = 700;	break;
			case 5:	nDuration = 500;	break;
			default:
				break;
			}
			if (m_bStartAni)
			{
                m_EditNote.m_nStartAniDuration = nDuration;
			}
			else
			{
                m_EditNote.m_nEndAniDuration = nDuration;
			}
		}

        /// <summary>
        /// Rebuilds the option list for the current animation kind and selects the stored option,
        /// resetting it to 0 when it does not fit the new list; a stored option of 3 with a
        /// two-entry list becomes 0. Setting SelectedIndex fires OptionCmb_SelectedIndexChanged,
        /// which writes the index back to the working copy.
        /// </summary>
        private void UpdateAniOption()
        {
            List<string> listOption = new List<string>();

            NoteEditUtility.GetAnimationOptionName(listOption, m_bStartAni ? m_EditNote.m_StartAni : m_EditNote.m_EndAni, m_bStartAni);

            OptionCmb.Items.Clear();
            foreach (string strItem in listOption)
            {
                OptionCmb.Items.Add(strItem);
            }
            if (m_bStartAni)
            {
                if (m_EditNote.m_nStartAniOption >= listOption.Count)
                {
                    m_EditNote.m_nStartAniOption = 0;
                }
                OptionCmb.SelectedIndex = m_EditNote.m_nStartAniOption;
            }
            else
            {
                if (m_EditNote.m_nEndAniOption >= listOption.Count)
                {
                    m_EditNote.m_nEndAniOption = 0;
                }
                OptionCmb.SelectedIndex = m_EditNote.m_nEndAniOption;
            }

            // With fewer than two entries there is nothing to choose, so the box is disabled.
            OptionCmb.Enabled = (listOption.Count > 1);
        }


		/// <summary>
		/// Maps the stored duration back to its list index; a value other than the six listed ones
		/// leaves the current selection unchanged.
		/// </summary>
		private void UpdateDuration()
		{
			int nDuration = m_bStartAni ? m_EditNote.m_nStartAniDuration : m_EditNote.m_nEndAniDuration;
			if (nDuration == 5000)
			{
				DurationCmb.SelectedIndex = 0;
			}
			else if (nDuration == 3000)
			{
				DurationCmb.SelectedIndex = 1;
			}
			else if (nDuration == 2000)
			{
				DurationCmb.SelectedIndex = 2;
			}
			else if (nDuration == 1000)
			{
				DurationCmb.SelectedIndex = 3;
			}
			else if (nDuration == 700)
			{
				DurationCmb.SelectedIndex = 4;
			}
			else if (nDuration == 500)
			{
				DurationCmb.SelectedIndex = 5;
			}
			// Duration is disabled while the first animation entry is selected and enabled
			// otherwise, including when nothing is selected (index -1).
			DurationCmb.Enabled = AniNameCmb.SelectedIndex != 0 ? true : false;
		}
		
		/// <summary>
		/// Applies type, duration and option to the original note; the last bool argument is true
		/// for the start side and false for the end, matching the fields passed. Multi-position
		/// notes get the same values on both sides, whichever side was edited.
		/// </summary>
		private void OkBtn_Click(object sender, EventArgs e)
        {
            if (m_bStartAni)
            {
                NoteEditEngine.BaseEditWnd.SetNoteAniType(m_OriginalNote, m_EditNote.m_StartAni, true);
                NoteEditEngine.BaseEditWnd.SetNoteAniDuration(m_OriginalNote, m_EditNote.m_nStartAniDuration, true);
                NoteEditEngine.BaseEditWnd.SetNoteAniOption(m_OriginalNote, m_EditNote.m_nStartAniOption, true);
                if (m_OriginalNote is CNoteMultiPos)
                {
                    NoteEditEngine.BaseEditWnd.SetNoteAniType(m_OriginalNote, m_EditNote.m_StartAni, false);
                    NoteEditEngine.BaseEditWnd.SetNoteAniDuration(m_OriginalNote, m_EditNote.m_nStartAniDuration, false);
                    NoteEditEngine.BaseEditWnd.SetNoteAniOption(m_OriginalNote, m_EditNote.m_nStartAniOption, false);
                }
            }
            else
            {
                NoteEditEngine.BaseEditWnd.SetNoteAniType(m_OriginalNote, m_EditNote.m_EndAni, false);
                NoteEditEngine.BaseEditWnd.SetNoteAniDuration(m_OriginalNote, m_EditNote.m_nEndAniDuration, false);
                NoteEditEngine.BaseEditWnd.SetNoteAniOption(m_OriginalNote, m_EditNote.m_nEndAniOption, false);
                if (m_OriginalNote is CNoteMultiPos)
                {
                    NoteEditEngine.BaseEditWnd.SetNoteAniType(m_OriginalNote, m_EditNote.m_EndAni, true);
                    NoteEditEngine.BaseEditWnd.SetNoteAniDuration(m_OriginalNote, m_EditNote.m_nEndAniDuration, true);
                    NoteEditEngine.BaseEditWnd.SetNoteAniOption(m_OriginalNote, m_EditNote.m_nEndAniOption, true);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
