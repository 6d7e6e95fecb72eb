using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using BasicUtility;
using NoteEditEngine;
using NoteEditEngine.Notes;
using PLAYERLib;
using PowerCam;
using Lang = PowerCam.Lang;

namespace DalvoTro
{
    /// <summary>
    /// Main window on the project Program opened: the note canvas on the project's notes
    /// (powercam/project/objects of project.fsp), the player that feeds its video notes, and the
    /// commands of the canvas's jobs.
    /// </summary>
    public partial class frmMainBar : Form, IProjectOp, IUndoMgr, IModeChecker, IGetDataFromPlayer, IFramePainter
    {
        /// <summary>
        /// The note tools of the canvas, in the order of the Insert menu.
        /// </summary>
        private static readonly BaseEditWndEditMode[] NoteTools = {
            BaseEditWndEditMode.Edit_AddNoteText, BaseEditWndEditMode.Edit_AddNoteTextVertical, BaseEditWndEditMode.Edit_AddNoteLayoutText,
            BaseEditWndEditMode.Edit_AddNoteLine, BaseEditWndEditMode.Edit_AddNoteArrow, BaseEditWndEditMode.Edit_AddNoteRightArrow,
            BaseEditWndEditMode.Edit_AddNoteDownArrow, BaseEditWndEditMode.Edit_AddNoteRect, BaseEditWndEditMode.Edit_AddNoteRoundedRect,
            BaseEditWndEditMode.Edit_AddNoteEllipse, BaseEditWndEditMode.Edit_AddNoteEllipseArc, BaseEditWndEditMode.Edit_AddNoteTriangle,
            BaseEditWndEditMode.Edit_AddNoteRightTriangle, BaseEditWndEditMode.Edit_AddNoteDiamond, BaseEditWndEditMode.Edit_AddNotePentagon,
            BaseEditWndEditMode.Edit_AddNoteHexagon, BaseEditWndEditMode.Edit_AddNoteParallelogram, BaseEditWndEditMode.Edit_AddNoteEchelon,
            BaseEditWndEditMode.Edit_AddNoteRectCallout, BaseEditWndEditMode.Edit_AddNoteRoundedRectCallout, BaseEditWndEditMode.Edit_AddNoteEllipseCallout,
            BaseEditWndEditMode.Edit_AddNoteBezier, BaseEditWndEditMode.Edit_AddNoteFreeForm, BaseEditWndEditMode.Edit_AddNotePen,
            BaseEditWndEditMode.Edit_AddNoteHighLighter, BaseEditWndEditMode.Edit_AddNoteMosaic, BaseEditWndEditMode.Edit_AddNoteGrid,
            BaseEditWndEditMode.Edit_AddNoteImage, BaseEditWndEditMode.Edit_AddNoteVideo };

        private IocxPlayer m_player;

        /// <summary>
        /// Note lists of the canvas before each check-in, and those undone since the last one,
        /// saved for the project: the videos' thumbnails, which parsing them again needs, are
        /// written beside them.
        /// </summary>
        private Stack<string> m_stackUndo = new Stack<string>();
        private Stack<string> m_stackRedo = new Stack<string>();

        public frmMainBar()
        {
            InitializeComponent();

            // One Insert item per tool, named after it: Edit_AddNoteRightTriangle is mnuRightTriangle.
            foreach (BaseEditWndEditMode mode in NoteTools)
            {
                string strTool = mode.ToString().Substring("Edit_AddNote".Length);
                ToolStripMenuItem item = new ToolStripMenuItem(Regex.Replace(strTool, "\\B([A-Z])", " $1"));
                item.Name = "mnu" + strTool;
                item.Click += delegate { EditNoteWnd.SetEditMode(mode); };
                mnuInsert.DropDownItems.Add(item);
            }
        }

        private void frmMainBar_Load(object sender, EventArgs e)
        {
            Lang.FormCultureLanguage(this);
            Text = Text + " - " + Global.SingleProjectFile;

            try { m_player = new ocxPlayer(); } catch (Exception) { m_player = new PlayerStandIn(); } // no COM player here: the stand-in of stubs/
            CNoteFsPlayer.fsplayer = CNoteTeacher.fsplayer = CNoteVideo.fsplayer = CNoteVideoPlayer.fsplayer = this;
            CNoteFsGrid.m_pIFramePainter = CNoteTeacherGrid.m_pIFramePainter = this;
            BaseEditWnd.m_IProject = CNoteTeacher.m_IProject = this;
            BaseEditWnd.m_IModeChecker = this;
            EditNoteWnd.m_curUndoMgr = this;
            // Pictures go where the project keeps them (the images folder packed on save).
            EditNoteWnd.ImgReferencePath = "\\images";

            Global.Fsp.GetFileHeaderDim(ref NoteEditUtility.nSlideCanvasWidth, ref NoteEditUtility.nSlideCanvasHeight);
            // The canvas stands at the project's start; a project with nothing recorded yet has no
            // end, so its notes keep their own length.
            EditNoteWnd.SetCurPos(0, 0, Global.Fsp.Duration > 0 ? Global.Fsp.Duration : int.MaxValue);
            LoadNotes(Global.Fsp.XmlDoc, "powercam/project/");
            // The player holds one file: it gets the media that a note it feeds names, as it gets a
            // video being imported; the teacher's where there is one, as the teacher's note takes its
            // size from the player.
            CNoteMultiPos notePlayed = EditNoteWnd.m_listMainRole.Concat(EditNoteWnd.m_listNote).Concat(EditNoteWnd.m_listTopMost).OfType<CNoteMultiPos>().OrderBy(n => n is CNoteTeacher).LastOrDefault();
            if (notePlayed != null)
                m_player.SetFile(notePlayed.m_strReferencePath + "\\" + notePlayed.m_strFilePath);
            Global.PutNotesIntoFsp = PutNotesIntoFsp;
            frmMainBar_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// The canvas shows the whole slide, as large as fits below the menu.
        /// </summary>
        private void frmMainBar_Resize(object sender, EventArgs e)
        {
            Rectangle rc = FSUtility.ComputeFitRect(new Rectangle(0, MainMenu.Height, ClientSize.Width, ClientSize.Height - MainMenu.Height),
                NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight);
            EditNoteWnd.Bounds = rc;
            EditNoteWnd.SetSizeInfo(0, 0, rc.Width, rc.Height, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight);
            EditNoteWnd.Invalidate();
        }

        /// <summary>
        /// An active text edit on the canvas takes keys before any shortcut.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (BaseEditWnd.m_TextEditor.IsEditing() && BaseEditWnd.m_TextEditor.HandleKeyDown(keyData))
            {
                EditNoteWnd.ResetIBeamTimer();
                EditNoteWnd.Invalidate();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The working folder was only the open project's; what was not saved is dropped with it.
        /// </summary>
        private void frmMainBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.PutNotesIntoFsp = null;
            Global.FsDeleteFolder(Global.ProjectFolder);
        }

        /// <summary>
        /// Fills the canvas's four note lists from the objects element under strXPath.
        /// </summary>
        private void LoadNotes(XmlDocument xd, string strXPath)
        {
            EditNoteWnd.m_listMainRole.Clear();
            EditNoteWnd.m_listTopMost.Clear();
            BaseEditWnd.ParseXmlToNote(xd, EditNoteWnd.m_listNote, EditNoteWnd.m_listThemeBK, EditNoteWnd.m_listMainRole, EditNoteWnd.m_listTopMost,
                Global.ProjectFolder + EditNoteWnd.ReferencePath, Global.ProjectFolder + EditNoteWnd.ImgReferencePath, strXPath);
            EditNoteWnd.UnSelectAll();
            EditNoteWnd.Invalidate();
        }

        #region Commands

        /// <summary>
        /// project.fsp, with the notes (PutNotesIntoFsp), and the rest of the working folder go
        /// into the project file.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            Global.SaveOpenProject();
        }

        /// <summary>
        /// The notes, saved for the project (the videos' thumbnails written beside them), replace
        /// the objects element of project.fsp. Every save of the open project
        /// (Global.SaveOpenProject) asks for this first.
        /// </summary>
        private void PutNotesIntoFsp()
        {
            EndCrop();
            XmlDocument xdNotes = new XmlDocument();
            xdNotes.LoadXml(EditNoteWnd.SaveNoteListBuff(true));
            XmlElement xeProject = Global.Fsp.XmlDoc.DocumentElement["project"];
            if (xeProject["objects"] != null)
                xeProject.RemoveChild(xeProject["objects"]);
            xeProject.AppendChild(Global.Fsp.XmlDoc.ImportNode(xdNotes.DocumentElement, true));
        }

        /// <summary>
        /// ThemeEditor edits the themes of the project file with the images of this working folder
        /// and the themes in use; when it has ended, its saved themes and images are taken back.
        /// </summary>
        private void mnuEditThemes_Click(object sender, EventArgs e)
        {
            List<string> listUsedGuids = new List<string>();
            XmlElement xeThemesCfg = (XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/themescfg");
            if (xeThemesCfg != null)
            {
                if (xeThemesCfg.HasAttribute("DefaultThemeID"))
                    listUsedGuids.Add(xeThemesCfg.GetAttribute("DefaultThemeID"));
                foreach (XmlElement xeItem in xeThemesCfg.SelectNodes("item[@themeID]"))
                    listUsedGuids.Add(xeItem.GetAttribute("themeID"));
            }

            // ThemeEditor.exe lies beside DalvoTro.exe and the PowerCam layer (Global.AppPath).
            string strExe = Path.Combine(Global.AppPath, "ThemeEditor.exe");
            string strArgs = "\"" + Global.SingleProjectFile + "\" \"" + Global.ProjectFolder + "\" from:editor \"" + String.Join(",", listUsedGuids) + "\"";
            // Under Mono a program is started through the mono runtime.
            ProcessStartInfo psi = Type.GetType("Mono.Runtime") != null ? new ProcessStartInfo("mono", "\"" + strExe + "\" " + strArgs) : new ProcessStartInfo(strExe, strArgs);
            psi.UseShellExecute = false;
            using (Process proc = Process.Start(psi))
            {
                // The window takes no input while it waits, but goes on drawing, and its menu lets go
                // of the mouse, so that the theme editor can be used.
                Enabled = false;
                while (!proc.WaitForExit(100))
                    Application.DoEvents();
                Enabled = true;
            }

            string strTempFolder = Global.GenerateFileName(Path.GetTempPath(), "_fsThemeReload_", "");
            Directory.CreateDirectory(strTempFolder);
            FsApi.GetExtendDataFromProject(Global.SingleProjectFile, strTempFolder + "\\project.fsp",
                strTempFolder + "\\cursor.gif",
                strTempFolder + "\\photo.gif",
                strTempFolder + "\\inteIndex.txt",
                strTempFolder + "\\BGM.fsa",
                Global.ProjectFolder + "\\images");
            ProjectFsp fspSaved = new ProjectFsp();
            if (fspSaved.Load(strTempFolder + "\\project.fsp", true, "project/"))
            {
                XmlElement xeProject = Global.Fsp.XmlDoc.DocumentElement["project"];
                if (xeProject["themes"] != null)
                    xeProject.RemoveChild(xeProject["themes"]);
                XmlNode xnThemes = fspSaved.XmlDoc.SelectSingleNode("powercam/project/themes");
                if (xnThemes != null)
                    xeProject.AppendChild(Global.Fsp.XmlDoc.ImportNode(xnThemes, true));
            }
            Global.FsDeleteFolder(strTempFolder);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuUndo_Click(object sender, EventArgs e)
        {
            RestoreNotes(m_stackUndo, m_stackRedo);
        }

        private void mnuRedo_Click(object sender, EventArgs e)
        {
            RestoreNotes(m_stackRedo, m_stackUndo);
        }

        /// <summary>
        /// The canvas goes back to the last state of stackFrom; the one it leaves goes onto stackTo.
        /// </summary>
        private void RestoreNotes(Stack<string> stackFrom, Stack<string> stackTo)
        {
            EndCrop();
            if (stackFrom.Count == 0)
                return;
            stackTo.Push(EditNoteWnd.SaveNoteListBuff(true));
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(stackFrom.Pop());
            LoadNotes(xd, "");
        }

        private void mnuStartAni_Click(object sender, EventArgs e)
        {
            ShowAniSetting(true);
        }

        private void mnuEndAni_Click(object sender, EventArgs e)
        {
            ShowAniSetting(false);
        }

        /// <summary>
        /// The entry or exit animation of the selected note; what the dialog sets can be undone.
        /// </summary>
        private void ShowAniSetting(bool bStartAni)
        {
            CNoteObject note = EditNoteWnd.GetSelectedNote();
            if (note == null)
                return;
            string strBefore = EditNoteWnd.SaveNoteListBuff(true);
            using (FrmAniSetting dlg = new FrmAniSetting(bStartAni, note))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            m_stackUndo.Push(strBefore);
            m_stackRedo.Clear();
            EditNoteWnd.Invalidate();
        }

        /// <summary>
        /// On the selected picture or video note the crop starts: the canvas shows the whole source
        /// dimmed around the crop, whose handles are dragged. Crop again, or a click beside the
        /// handles, ends it and keeps the crop; undo gives back the one before.
        /// </summary>
        private void mnuCrop_Click(object sender, EventArgs e)
        {
            if (mnuCrop.Checked)
            {
                EndCrop();
                return;
            }
            ICroppable note = EditNoteWnd.GetSelectedNote() as ICroppable;
            if (note == null)
                return;
            CheckInUndo((int)UndoType.NoteAdjust);
            Size sizePreview = EditNoteWnd.GetSizePreview();
            Size sizeSrc = EditNoteWnd.GetSizeSrc();
            note.InitialCrop(EditNoteWnd.GetCurrentPosition(), (float)sizePreview.Width / sizeSrc.Width, (float)sizePreview.Height / sizeSrc.Height);
            BaseEditWnd.m_DrawMode = NoteDrawMode.Draw_CropImage;
            mnuCrop.Checked = true;
            EditNoteWnd.Invalidate();
        }

        /// <summary>
        /// A running crop ends with the crop its handles set (before undo and save, which take the
        /// notes as they are).
        /// </summary>
        private void EndCrop()
        {
            if (!mnuCrop.Checked)
                return;
            ((ICroppable)EditNoteWnd.GetSelectedNote()).EndCrop(EditNoteWnd.GetCurrentPosition());
            BaseEditWnd.m_DrawMode = NoteDrawMode.Draw_Normal;
            mnuCrop.Checked = false;
            EditNoteWnd.Invalidate();
        }

        #endregion

        #region IProjectOp

        /// <summary>
        /// No dirty flag is kept: Save is always there.
        /// </summary>
        public void SetProjectDirty() { }

        public void SetLoadProjectFontMissing() { }
        public void SetLoadProjectImageMissing() { }

        public string GetWorkingPath()
        {
            return Global.ProjectFolder;
        }

        public string GetGlobalFsPath()
        {
            return Global.SingleProjectFile;
        }

        /// <summary>
        /// The user picks a video; the player gives its size, length and first frame.
        /// </summary>
        public bool SelectVideoToImport(ref string strVideoName, ref int nVideoWidth, ref int nVideoHeight, ref int nVideoDuration, ref Bitmap bmpThumb, ref string strOriginalVideoName)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Path.GetDirectoryName(Global.SingleProjectFile);
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return false;
            m_player.SetFile(dlg.FileName);
            if (m_player.VideoExist() == 0)
                return false;
            strVideoName = strOriginalVideoName = dlg.FileName;
            m_player.GetCurVideoSize(out nVideoWidth, out nVideoHeight);
            nVideoDuration = m_player.GetDuration();
            bmpThumb = new Bitmap(nVideoWidth, nVideoHeight);
            using (Graphics g = Graphics.FromImage(bmpThumb))
            {
                IntPtr hdc = g.GetHdc();
                m_player.DrawCurFrame(hdc);
                g.ReleaseHdc(hdc);
            }
            return true;
        }

        public bool CanAddVideo()
        {
            return true;
        }

        public bool CanAddImage()
        {
            return true;
        }

        /// <summary>
        /// Every project version is accepted.
        /// </summary>
        public bool CheckProjectCompatible(string strProjectVer)
        {
            return true;
        }

        #endregion

        #region IUndoMgr

        /// <summary>
        /// The canvas checks in before it changes: its notes as they are now are what undo gives back.
        /// </summary>
        public void CheckInUndo(int nType, object extraInfo = null)
        {
            m_stackUndo.Push(EditNoteWnd.SaveNoteListBuff(true));
            m_stackRedo.Clear();
        }

        #endregion

        #region IModeChecker

        public bool IsThemeEditMode() { return false; }
        public bool IsMediaEditMode() { return mnuMediaEditMode.Checked; }
        public bool IsMainEditMode() { return !mnuMediaEditMode.Checked; }
        public bool IsDalvoTroThemeModifiedMode() { return false; }
        public bool IsDalvoTroThemeModifiedLocationMode() { return false; }

        #endregion

        #region IGetDataFromPlayer, IFramePainter

        /// <summary>
        /// The teacher's note shows the player's video, the others its current frame.
        /// </summary>
        public void ExportNoteFrame(IntPtr hdc, CNoteObject note)
        {
            if (note is CNoteTeacher)
                m_player.DrawCurVideo(hdc);
            else
                m_player.DrawCurFrame(hdc);
        }

        public void DrawNoteCursor(IntPtr hdc, CNoteObject note)
        {
            m_player.DrawCurCursor(hdc);
        }

        public void GetCurVideoSize(ref int pnWidth, ref int pnHeight)
        {
            m_player.GetCurVideoSize(out pnWidth, out pnHeight);
        }

        public void DrawFs(IntPtr hdc)
        {
            m_player.DrawCurFsForThemeEdit(hdc);
        }

        /// <summary>
        /// The player's video, scaled into the rectangle; false when it has none.
        /// </summary>
        public bool DrawVideo(Graphics g, int nX, int nY, int nWidth, int nHeight)
        {
            if (m_player.VideoExist() == 0)
                return false;
            int nVideoWidth, nVideoHeight;
            m_player.GetCurVideoSize(out nVideoWidth, out nVideoHeight);
            using (Bitmap bmp = new Bitmap(nVideoWidth, nVideoHeight))
            {
                using (Graphics gVideo = Graphics.FromImage(bmp))
                {
                    IntPtr hdc = gVideo.GetHdc();
                    m_player.DrawCurVideo(hdc);
                    gVideo.ReleaseHdc(hdc);
                }
                g.DrawImage(bmp, nX, nY, nWidth, nHeight);
            }
            return true;
        }

        #endregion
    }
}
