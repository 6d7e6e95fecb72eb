/*
 * Edits the theme list of the open project. Each theme is a list of note objects: a slide grid, a
 * teacher grid, shapes and text. Themes show as thumbnails in m_ListView, and the selected theme's
 * notes are edited in EditNoteWnd. Every list change goes through m_List, which holds the list
 * view, the selection and the undo history; EditNoteWnd calls back through IUndoMgr.CheckInUndo
 * before it edits. At Load the code reads the canvas sizes, wires the editor events, lays out the
 * form and fills the font boxes, then InitProject loads the themes and opens slot 0. Save writes
 * the themes into the project XML and the project file, Save As writes a zipped .eth package, and
 * Import reads .eth or .ecmx files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Drawing.Imaging;
using NoteEditEngine.Notes;
using NoteEditEngine;
using System.IO;

using BasicUtility;
using System.Text.RegularExpressions;
using ThemeEditor.Properties;
using System.Xml;

using PowerCam;
using PowerCam.Feeders;
using Lang = PowerCam.Lang;

namespace ThemeEditor
{
    public partial class frmThemeEditor : Form, IProjectOp, IUndoMgr
    {
        /// <summary>
        /// Bounding box for theme thumbnails. LoadThemeItemFromFsp fits the canvas into it, and the
        /// width also serves as the fallback teacher-grid width when the video has no resolution.
        /// </summary>
        private const int SLIDE_ICON_MAX_WIDTH = 160;
        private const int SLIDE_ICON_MAX_HEIGHT = 90;

        /// <summary>
        /// Win32 style index and maximize-box bit, read and written by frmThemeEditor_Resize
        /// through GetWindowLong/SetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;

        /// <summary>
        /// Undo manager and list controller in one object. It owns SelectedRow, m_nCurrIndex,
        /// Insert/Delete/MoveUp/MoveDown and the undo stack, and it needs m_ListView assigned,
        /// which Load does before InitProject inserts anything.
        /// </summary>
        private CThemeUndoMgr m_List = new CThemeUndoMgr();

        /// <summary>
        /// Copy buffer, created once in Load and handed to EditNoteWnd through SetCopyBuffList.
        /// LoadSlide swaps only the editor's note list, never this buffer.
        /// </summary>
        private List<CNoteObject> m_listCopiedNote;
        /// <summary>
        /// Set while UpdateNoteSelection writes row selection, so
        /// NoteObjListView_SelectedIndexChanged ignores those programmatic changes and does not
        /// push them back into EditNoteWnd.
        /// </summary>
        private bool m_bUpdatingNoteObjListView = false;
        /// <summary>
        /// Set while UpdateFontPanel or UpdateFontSizeCmb write the font combo boxes, so their
        /// change handlers do not send the same values back to the selected note as edits.
        /// </summary>
        private bool m_bUpdatingFontSize = false;

        /// <summary>
        /// Pixel size used for every new thumbnail bitmap. Each call of LoadThemeItemFromFsp
        /// overwrites it with the fit of that call's canvas inside 160x90, and New and .eth import
        /// then use whatever value was set last.
        /// </summary>
        private Size SlideThumbSize = new Size(160, 90);

        /// <summary>
        /// Color popup of cmdFontColor_Click; it is non-null only from opening until
        /// FillTextColor_DropDownClosed disposes it.
        /// </summary>
        private PowerPointColorPickerDropDown m_PPTColorPickerDropDown = null;

        /// <summary>
        /// Theme ids in use elsewhere. ToolbarDelete_Click shows a stronger warning when any
        /// selected theme's id is in this list. Entries are kept unique.
        /// </summary>
        private List<String> m_listUsedGuids = new List<string>();

        /// <summary>
        /// strUsedGuids, when not null, is a comma-separated id list and replaces the project
        /// configuration as the source of used ids. For example, "a,b,a" gives [a, b].
        /// </summary>
        public frmThemeEditor(String strUsedGuids)
        {
            BasicUtility.Lang.Init(Global.AppPath + "\\res.xml");
            
            InitializeComponent();

            // Rescales the 24x24 designer value to the screen DPI. It must follow
            // InitializeComponent, which sets ImageScalingSize back to 24x24.
            ToolBar.ImageScalingSize = new Size(FSUtility.ScaleX_ByDpi(24), FSUtility.ScaleY_ByDpi(24));

            if (strUsedGuids != null)
            {
                String[] strSplits = strUsedGuids.Split(new char[] { ',' });
                foreach(String str in strSplits)
                {
                    if (m_listUsedGuids.IndexOf(str)<0)
                        m_listUsedGuids.Add(str);
                }
                // With an explicit list, the project's themescfg section is not read at all.
                return;
            }

            // Otherwise the used ids are DefaultThemeID plus each item's themeID under
            // powercam/project/themescfg. Items without a themeID are skipped, and repeated ids
            // are added once.
            XmlElement xeThemesCfg = (XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/themescfg");
            if ( xeThemesCfg != null)
            {
                if (xeThemesCfg.Attributes["DefaultThemeID"] != null)
                    m_listUsedGuids.Add(xeThemesCfg.Attributes["DefaultThemeID"].InnerText);
                XmlNodeList xnlItems = xeThemesCfg.SelectNodes("item");
                for (int i = 0; i < xnlItems.Count; i++)
                {
                    XmlElement xeCurrentItem = (XmlElement)xnlItems[i];
                    if ( xeCurrentItem.Attributes["themeID"]!=null)
                    {
                        String strCurGuid = xeCurrentItem.Attributes["themeID"].InnerText;
                        if (m_listUsedGuids.IndexOf(strCurGuid)<0)
                            m_listUsedGuids.Add(strCurGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: m_List gets the list view first, canvas sizes are read before layout
        /// and before any notes are parsed, and editor events and static editor services are set
        /// before InitProject loads themes.
        /// </summary>
        private void frmThemeEditor_Load(object sender, EventArgs e)
        {
            Lang.FormCultureLanguage(this);

            m_List.m_ListView = m_ListView;

            SetLvMenuCaption();
            columnHeaderObject.Text = Lang.GetResource("frmEditor", "columnHeaderObject", "");
            // Appends the project file path, so the caption shows which project the themes belong
            // to.
            Text = Text + " - " + Global.SingleProjectFile;
            // Makes all toolbar buttons equally wide. The first loop finds the widest item,
            // separators included. The second loop turns off AutoSize and applies that width to
            // every item except separators. For example, if Save As is widest at 55 pixels,
            // Import, Up and the rest all become 55 wide.
            int maxWidth = 0;
            foreach (ToolStripItem item in ToolBar.Items)
            {
                maxWidth = Math.Max(maxWidth, item.Width);
            }
            foreach (ToolStripItem item in ToolBar.Items)
            {
                // Separators are matched by runtime type name and keep their own narrow width.
                if (item.GetType().Name != "ToolStripSeparator")
                {
                    item.AutoSize = false;
                    item.Width = maxWidth;
                }
            }

            // Fills the shared static canvas size. Later code reads it for the slide grid source
            // size, the editor size mapping, default notes, thumbnails, import rescaling and Save
            // As.
            Global.Fsp.GetFileHeaderDim(ref NoteEditUtility.nSlideCanvasWidth, ref NoteEditUtility.nSlideCanvasHeight);
            
            CNoteFsGrid.m_nSrcWidth = NoteEditUtility.nSlideCanvasWidth;
            CNoteFsGrid.m_nSrcHeight = NoteEditUtility.nSlideCanvasHeight;

            // The teacher grid's source size comes from the video resolution. A zero width means
            // no video, so the grid falls back to 160x120.
            Global.Fsp.GetVideoResolution(ref CNoteTeacherGrid.m_nSrcWidth, ref CNoteTeacherGrid.m_nSrcHeight);
            if (CNoteTeacherGrid.m_nSrcWidth == 0)
            {
                CNoteTeacherGrid.m_nSrcWidth = SLIDE_ICON_MAX_WIDTH;
                CNoteTeacherGrid.m_nSrcHeight = 120;
            }

            EditNoteWnd.OnNoteAdd += new EventHandler(OnNoteAdd);
            EditNoteWnd.OnNoteAddCancel += new EventHandler(OnNoteAddCancel);
            EditNoteWnd.OnNoteRemove += new EventHandler(OnNoteRemove);
            EditNoteWnd.OnNoteSelectChange += new EventHandler(OnNoteSelectChange);
            EditNoteWnd.OnNoteAdjusting += new EventHandler(OnNoteAdjusting);
            EditNoteWnd.OnNoteAdjustFinished += new EventHandler(OnNoteAdjustFinished);
            EditNoteWnd.OnNoteFsObjEdited += new EventHandler(OnNoteFsObjEdited);
            EditNoteWnd.OnNoteZOrderChanged += new EventHandler(OnNoteZOrderChanged);
            // EditNoteWnd calls CheckInUndo on this form before it changes notes, which ties
            // editor edits to m_List's history.
            EditNoteWnd.m_curUndoMgr = this;
            m_listCopiedNote = new List<CNoteObject>();
            EditNoteWnd.SetCopyBuffList(m_listCopiedNote);

            EditNoteWnd.ImeMode = ImeMode.OnHalf;

            // The third argument evaluates to 5000.
            EditNoteWnd.SetCurPos(0, 0, 60 * 5000 / 60);

            // These are static fields shared by every BaseEditWnd. They are set before InitProject
            // so that theme loading and later editing find a text editor and this form as the
            // IProjectOp.
            BaseEditWnd.m_TextEditor = new TextEditor();
            BaseEditWnd.m_IProject = this;

            InitialImage();
            InitialLayout();

            // Font names come from every installed family. cmbFontName is a DropDownList, so
            // cmbFontName_SelectedIndexChanged only ever sees one of these names.
            foreach (FontFamily familyName in FontFamily.Families)
            {
                cmbFontName.Items.Add(familyName.Name);
            }
            List<String> listFontSize = new List<string>();
            // Preset sizes as strings. UpdateFontPanel and UpdateFontSizeCmb match a note's size
            // against them by string comparison, and the increase/decrease buttons step through
            // them in list order.
            NoteEditUtility.GenerateFontSizeList(listFontSize);
            foreach (String familySize in listFontSize)
            {
                cmbFontSize.Items.Add(familySize);
            }

            // Themes are inserted before the sorter is attached, so the initial insertion runs
            // without it.
            InitProject();
            m_ListView.ListViewItemSorter = new listViewItemComparer();
            m_ListView.Sorting = SortOrder.Ascending;
        }

        /// <summary>
        /// m_List.CanUndo serves as the unsaved-changes flag. Cancel keeps the form open. Yes saves
        /// through the toolbar button, which SetToolbar has enabled whenever CanUndo is true. No
        /// closes without saving.
        /// </summary>
        private void frmThemeEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_List.CanUndo())
            {
                switch (MessageBox.Show(Lang.GetResource(this.Name, "msgIsSave", ""), "DalvoTro ThemeEditor", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                    case DialogResult.Yes:
                        ToolbarSave.PerformClick();
                        break;
                }
            }
            // Runs after Yes or No: it clears the working area and deletes the unpacked project
            // folder, so nothing unsaved survives the close.
            Global.ClearFolder();
            Global.FsDeleteFolder(Global.ProjectFolder);
        }

        /// <summary>
        /// Shows the maximize box only while the window is in Normal state and removes it again
        /// once the window is maximized. The style is read fresh on each resize, and in the
        /// maximized case it is rewritten only when the bit is actually set.
        /// </summary>
        private void frmThemeEditor_Resize(object sender, EventArgs e)
        {
            int wl = WinApi.GetWindowLong(this.Handle, GWL_STYLE);
            if (this.WindowState == FormWindowState.Normal)
            {
                wl |= WS_MAXIMIZEBOX;
                wl = WinApi.SetWindowLong(this.Handle, GWL_STYLE, wl);
            }
            else if (this.WindowState == FormWindowState.Maximized && (wl & WS_MAXIMIZEBOX) != 0)
            {
                wl &= ~WS_MAXIMIZEBOX;
                wl = WinApi.SetWindowLong(this.Handle, GWL_STYLE, wl);
            }
        }


        #region Initial Function

        /// <summary>
        /// Replaces designer images with DPI-scaled files under the Editor folder. Tool and font
        /// buttons get only their normal-state bitmap, and toolbar buttons get their Image.
        /// </summary>
        private void InitialImage()
        {
            TextToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\textbox_h.png");
            TextBoxVToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\textbox_v.png");
            LineToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\line.png");
            ArrowToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\OpenArrow.png");
            PenToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\pen.png");
            HighLighterToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\highlighter.png");
            RightArrowToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\RightArrow.png");
            DownArrowToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\DownArrow.png");
            RectToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\shp_rect.png");
            CircleToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\circle.png");
            RoundedRectToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\RoundedRect.png");
            FreeFormToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\FreeForm.png");
            RectCalloutToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\RectCallout.png");
            RoundedRectCalloutToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\RoundedRectCallout.png");
            EllipseCalloutToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\EllipseCallout.png");
            MosaicToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Mosaic.png");
            ImageToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\image.png");
            CapScreenBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\cap_screen.png");

            TriangleToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Triangle.png");
            DiamondToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Diamond.png");
            PentagonToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Pentagon.png");
            HexagonToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Hexagon.png");
            BezierToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\Beizer.png");
            EllipseArcToolBtn.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\NoteTools\EllipseArc.png");


            cmdFontSizeIncrease.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\fontsizeincrease.png");
            cmdFontSizeDecrease.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\fontsizedecrease.png");

            cmdBold.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\bold.png");
            cmdItalic.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\italic.png");
            cmdUnderline.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\underline.png");
            cmdFontShadow.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\fontShadow.png");

            cmdAlignLeft.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\align_left.png");
            cmdAlignCenter.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\align_center.png");
            cmdAlignRight.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\align_right.png");

            cmdFontColor.BmpNormal = FSUtility.LoadImageByDpi(@"Editor\FontTools\fontcolor.png");

            ToolbarImport.Image = FSUtility.LoadImageByDpi(@"Editor\Import.png");
            ToolbarNew.Image = FSUtility.LoadImageByDpi(@"Editor\new.png");
            ToolbarDelete.Image = FSUtility.LoadImageByDpi(@"Editor\delete.png");
            ToolbarEdit.Image = FSUtility.LoadImageByDpi(@"Editor\Edit.png");
            ToolbarUp.Image = FSUtility.LoadImageByDpi(@"Editor\Up.png");
            ToolbarDown.Image = FSUtility.LoadImageByDpi(@"Editor\Down.png");
            ToolbarUndo.Image = FSUtility.LoadImageByDpi(@"Editor\Undo.png");
            ToolbarRedo.Image = FSUtility.LoadImageByDpi(@"Editor\Redo.png");
            ToolbarSave.Image = FSUtility.LoadImageByDpi(@"Editor\Save.png");
            ToolbarSaveAs.Image = FSUtility.LoadImageByDpi(@"Editor\SaveAs.png");
            ToolbarExit.Image = FSUtility.LoadImageByDpi(@"Editor\Exit.png");
        }

        /// <summary>
        /// Lays out the form from its current client size. The right panel is pinned to the right
        /// edge and runs from under the toolbar to 45 scaled pixels above the bottom. The animation
        /// and time controls are hidden, and the note list moves up to take their place.
        /// </summary>
        private void InitialLayout()
        {
            SetToolBarTips();

            RightPanel.Left = this.ClientSize.Width - (RightPanel.Width);
            RightPanel.Height = this.ClientSize.Height - (ToolBar.Height) - FSUtility.ScaleY_ByDpi(45);

            StartAniLbl.Visible = false;
            StartTimeSpinEdit.Visible = false;
            StartAniSettingBtn.Visible = false;
            EndAniLbl.Visible = false;
            EndTimeSpinEdit.Visible = false;
            EndAniSettingBtn.Visible = false;

            DurationSpinEdit.Visible = false;
            chkNotePauseVideo.Visible = false;

            // StartAniLbl is hidden but keeps its designer Top, which becomes the list's top. The
            // list then stretches down to 10 scaled pixels above the panel's bottom.
            NoteObjListView.Top = StartAniLbl.Top;
            NoteObjListView.Height = RightPanel.Height - FSUtility.ScaleY_ByDpi(10) - NoteObjListView.Top;

            DurationSpinEdit.Left = (EndTimeSpinEdit.Right - DurationSpinEdit.Width);
                        
            // The theme list matches the right panel's height, so both columns end at the same
            // line.
            m_ListView.Height = RightPanel.Height;

            // Must come last, because it places the canvas from m_ListView.Right and
            // RightPanel.Left/Height as just set above.
            InitialNoteEditLayout();
        }

        private void InitialNoteEditLayout()
        {
            // The canvas frame sits between the theme list and the right panel, with gaps of 23
            // and 24 pixels scaled for DPI.
            FsFrame.Left = m_ListView.Right + FSUtility.ScaleX_ByDpi(23);
            FsFrame.Height = RightPanel.Height;
            FsFrame.Width = RightPanel.Left - FsFrame.Left - FSUtility.ScaleX_ByDpi(24);

            // Positions fspBorder inside FsFrame from the project settings in Global.Fsp. The
            // editor is then placed over fspBorder's interior.
            Helper.ComputeBorderPosition(FsFrame, fspBorder, Global.Fsp);

            // The editor is offset 2 pixels into the border and made 2 pixels smaller. For
            // example, with FsFrame at Top 50 and fspBorder at Top 10 inside it, the editor's Top
            // becomes 62.
            EditNoteWnd.Top = FsFrame.Top + fspBorder.Top + 2;
            EditNoteWnd.Left = FsFrame.Left + fspBorder.Left + 2;
            EditNoteWnd.Width = fspBorder.Width - 2;
            EditNoteWnd.Height = fspBorder.Height - 2;
            // Maps the editor window's pixel size to the project's canvas size, so note
            // coordinates stay in canvas units whatever the window size.
            EditNoteWnd.SetSizeInfo(0, 0, EditNoteWnd.Width, EditNoteWnd.Height, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight);
        }

        #endregion
        #region Project

        /// <summary>
        /// Builds one ThemeItem for each theme element under powercam/project/themes of the given
        /// project. Image references resolve against strImageFolder. Returns an empty list when the
        /// themes element is missing.
        /// </summary>
        private List<ThemeItem> LoadThemeItemFromFsp(ProjectFsp fsp, int nCanvasWidth, int nCanvasHeight, String strImageFolder)
        {
            List<ThemeItem> listRet = new List<ThemeItem>();

            Rectangle rcSlotRect = new Rectangle(0, 0, SLIDE_ICON_MAX_WIDTH, SLIDE_ICON_MAX_HEIGHT);
            // The thumbnail size is whatever ComputeFitRect gives for this canvas inside a 160x90
            // slot. It is stored in SlideThumbSize, which later thumbnails share.
            Rectangle rcComFitRect = FSUtility.ComputeFitRect(rcSlotRect, nCanvasWidth, nCanvasHeight);
            SlideThumbSize.Width = rcComFitRect.Width;
            SlideThumbSize.Height = rcComFitRect.Height;

            XmlElement xeThemes = (XmlElement)fsp.XmlDoc.SelectSingleNode("powercam/project/themes");
            if (xeThemes != null)
            {
                XmlNodeList xnlThemeNodes = xeThemes.SelectNodes("theme");
                foreach (XmlNode xnCurTheme in xnlThemeNodes)
                {
                    ThemeItem tiCurTheme = new ThemeItem();
                    List<CNoteObject> listTempTopmost = new List<CNoteObject>();
                    List<CNoteObject> listTempTheme = new List<CNoteObject>();
                    List<CNoteObject> listTemp= new List<CNoteObject>();
                    // Only the first list is kept as the theme's notes. The other three lists that
                    // ParseXmlToNote fills are thrown away.
                    BaseEditWnd.ParseXmlToNote((XmlElement)xnCurTheme, fsp.XmlDoc, tiCurTheme.themeTag.listNote, listTemp, listTempTopmost, listTempTheme, "", strImageFolder, "", false);

                    // Every theme element must have a title attribute: Attributes["title"] is null
                    // otherwise, and reading InnerText throws.
                    tiCurTheme.strTitle = xnCurTheme.Attributes["title"].InnerText;
                    // A theme without themeID gets a new GUID on every load, so its id becomes
                    // stable only once Save writes it back.
                    if (xnCurTheme.Attributes["themeID"] != null)
                        tiCurTheme.themeTag.strGuid = xnCurTheme.Attributes["themeID"].InnerText;
                    else
                        tiCurTheme.themeTag.strGuid = Guid.NewGuid().ToString();

                    // Each theme gets its own thumbnail bitmap at the shared size, drawn from its
                    // notes.
                    tiCurTheme.themeTag.bmpThumb = new Bitmap(SlideThumbSize.Width, SlideThumbSize.Height);
                    NoteEditUtility.DrawThumbnail(tiCurTheme.themeTag.bmpThumb, tiCurTheme.themeTag.listNote);
                    listRet.Add(tiCurTheme);
                }
            }
            return listRet;
        }

        /// <summary>
        /// Loads the project's themes into the list, with redraw off during the bulk insert. Index
        /// -1 is the same position ToolbarNew_Click passes when nothing is selected.
        /// </summary>
        private void InitProject()
        {
            List<ThemeItem> listThemeItem = LoadThemeItemFromFsp(Global.Fsp, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight, Global.ProjectFolder + "\\images");

            m_List.Redraw = false;
            foreach (ThemeItem ti in listThemeItem)
                m_List.Insert(-1, ti.strTitle, ti.themeTag.listNote, ti.themeTag.bmpThumb, ti.themeTag.strGuid);
            m_List.Redraw = true;
            // Clears the history, so loading cannot be undone and Save/Undo start disabled until
            // the first edit.
            m_List.ActionReset();

            // Opens the first theme. With no themes, LoadSlide sees index 0 as out of range and
            // disables the editor and right panel.
            LoadSlide(0);
            SetToolbar();
        }

        private bool IsEngVer()
        {
            // Compares the language resource's lang entry with "en".
            return Lang.GetResource("frmCommon", "lang", "") == "en";
        }

        private void SetToolBarTips()
        {
            // Tooltips are set only for English; other languages keep what the designer and
            // Lang.FormCultureLanguage set.
            if (!IsEngVer())
                return;

            ToolbarImport.ToolTipText = "Import Project";
            ToolbarNew.ToolTipText = "New Index";
            ToolbarDelete.ToolTipText = "Delete Index";
            ToolbarEdit.ToolTipText = "Edit Title";
            ToolbarUp.ToolTipText = "Move Up";
            ToolbarDown.ToolTipText = "Move Down";
            ToolbarUndo.ToolTipText = "Undo";
            ToolbarRedo.ToolTipText = "Redo";
            ToolbarSave.ToolTipText = "Save Project";
            ToolbarSaveAs.ToolTipText = "Save As Project";
            ToolbarExit.ToolTipText = "Exit";
        }

        /// <summary>
        /// Recomputes toolbar state from m_List and the list view. It starts by enabling every
        /// item, so Import, New, Edit and Exit stay enabled unless disabled below.
        /// </summary>
        private void SetToolbar()
        {
            foreach (ToolStripItem tsIte in ToolBar.Items)
                tsIte.Enabled = true;

            // Save is tied to CanUndo, so it is enabled only while there are changes since the
            // last save or load.
            if (m_List.CanUndo())
            {
                ToolbarSave.Enabled = true;
                ToolbarUndo.Enabled = true;
            }
            else
            {
                ToolbarSave.Enabled = false;
                ToolbarUndo.Enabled = false;
            }
            ToolbarRedo.Enabled = m_List.CanRedo();

            // An empty list leaves nothing to delete, move, rename or export.
            if (m_ListView.Items.Count == 0)
            {
                ToolbarDelete.Enabled = false;
                ToolbarUp.Enabled = false;
                ToolbarDown.Enabled = false;
                ToolbarEdit.Enabled = false;
                ToolbarSaveAs.Enabled = false;
            }
            else
            {
                ToolbarDelete.Enabled = true;
                ToolbarUp.Enabled = true;
                ToolbarDown.Enabled = true;

                // Up is disabled whenever the first row is selected, and Down whenever the last
                // one is, even in a multi-selection. This keeps MoveUp and MoveDown off the list
                // ends.
                if (m_ListView.Items[0].Selected)
                    ToolbarUp.Enabled = false;
                if (m_ListView.Items[m_ListView.Items.Count - 1].Selected)
                    ToolbarDown.Enabled = false;

                ToolbarSaveAs.Enabled = true;
            }
        }

        private void SetLvMenuCaption()
        {
        }

        #endregion

        #region Note Edit Event

        /// <summary>
        /// Called when the editor finishes adding a note. The selected notes, which include the new
        /// one, get no start or end animation. Every tool button is unchecked so the editor's next
        /// click is a normal one, and the current theme's thumbnail and row are redrawn.
        /// </summary>
        private void OnNoteAdd(Object sender, EventArgs e)
        {
            foreach (CNoteObject note in EditNoteWnd.m_listNote)
            {
                if (note.m_bSelected)
                {
                    note.m_StartAni = TypeOfNoteAni.NoEffect;
                    note.m_EndAni = TypeOfNoteAni.NoEffect;
                }
            }

            UpdateNoteList();
            UnCheckedOtherToolBtn(null);

            // Relies on SelectedRow being valid. LoadSlide disables the editor when no row is
            // loaded, so editor events come only with a valid row.
            GenerateSlideThumbnail(m_List.SelectedRow);
            m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
        }

        /// <summary>
        /// A cancelled add only needs the tool buttons reset.
        /// </summary>
        private void OnNoteAddCancel(Object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(null);
        }

        /// <summary>
        /// Rebuilds the object list and thumbnail after a note is removed.
        /// </summary>
        private void OnNoteRemove(Object sender, EventArgs e)
        {
            UpdateNoteList();

            GenerateSlideThumbnail(m_List.SelectedRow);
            m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
        }

        /// <summary>
        /// The editor's selection changed. Row selection and the font panel follow it, but the rows
        /// are not rebuilt.
        /// </summary>
        private void OnNoteSelectChange(Object sender, EventArgs e)
        {
            UpdateNoteSelection();
        }

        private void OnNoteAdjusting(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// After a move or resize the note list itself is unchanged, so only the thumbnail and its
        /// row are refreshed.
        /// </summary>
        private void OnNoteAdjustFinished(Object sender, EventArgs e)
        {
            GenerateSlideThumbnail(m_List.SelectedRow);
            m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
        }

        private void OnNoteFsObjEdited(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The z-order decides row order in the object list and drawing order in the thumbnail, so
        /// both are rebuilt.
        /// </summary>
        private void OnNoteZOrderChanged(Object sender, EventArgs e)
        {
            UpdateNoteList();

            GenerateSlideThumbnail(m_List.SelectedRow);
            m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
        }

        private void EditNoteWnd_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        #region Event Handler

        //------Tools Event Handler------

        private void UnCheckedOtherToolBtn(ImageButton btnClicked)
        {
            // Keeps the drawing tools mutually exclusive. Only direct ImageButton children of
            // NoteToolPanel count, so font buttons in their sub-panels are untouched. Passing null
            // unchecks every tool.
            foreach (Control ctrl in NoteToolPanel.Controls)
            {
                if (ctrl != btnClicked && ctrl is ImageButton
                    && ((ImageButton)ctrl).Checked == true
                    )
                    ((ImageButton)ctrl).Checked = false;
            }
        }

        /// <summary>
        /// The tool buttons have Toggled set in the designer, and the handler reads Checked as the
        /// state after the click. Checked puts the editor in that tool's add mode, and unchecked
        /// returns it to normal mode. The handlers below follow this pattern, each with its own
        /// mode.
        /// </summary>
        private void RectToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(RectToolBtn);

            if (RectToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddRectTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRect);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        /// <summary>
        /// Horizontal text box tool: Edit_AddNoteText while checked.
        /// </summary>
        private void TextToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(TextToolBtn);

            if (TextToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddTextTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteText);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        /// <summary>
        /// Vertical text box tool: Edit_AddNoteTextVertical while checked.
        /// </summary>
        private void TextBoxVToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(TextBoxVToolBtn);

            if (TextBoxVToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddTextVerticalTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteTextVertical);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void LineToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(LineToolBtn);

            if (LineToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddLineTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteLine);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void ArrowToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(ArrowToolBtn);

            if (ArrowToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddArrowTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteArrow);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void CircleToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(CircleToolBtn);

            if (CircleToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddCircleTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteEllipse);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        /// <summary>
        /// Mosaic tool: Edit_AddNoteMosaic while checked.
        /// </summary>
        private void MosaicToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(MosaicToolBtn);

            if (MosaicToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddMosaicTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteMosaic);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void RoundedRectToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(RoundedRectToolBtn);

            if (RoundedRectToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddRoundedRectTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRoundedRect);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void RectCalloutToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(RectCalloutToolBtn);

            if (RectCalloutToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddRectCalloutTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRectCallout);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void RoundedRectCalloutToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(RoundedRectCalloutToolBtn);

            if (RoundedRectCalloutToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddRoundedRectCalloutTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRoundedRectCallout);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void EllipseCalloutToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(EllipseCalloutToolBtn);

            if (EllipseCalloutToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddEllipseCalloutTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteEllipseCallout);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void RightArrowToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(RightArrowToolBtn);

            if (RightArrowToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddRightArrowTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteRightArrow);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void DownArrowToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(DownArrowToolBtn);

            if (DownArrowToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddDownArrowTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteDownArrow);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        /// <summary>
        /// Free-form tool: Edit_AddNoteFreeForm while checked.
        /// </summary>
        private void FreeFormToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(FreeFormToolBtn);

            if (FreeFormToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddFreeFormTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteFreeForm);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        
        private void HighLighterToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(HighLighterToolBtn);

            if (HighLighterToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddHighLighterTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteHighLighter);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void PenToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(PenToolBtn);

            if (PenToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddPenTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNotePen);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        /// <summary>
        /// Not a toggle: ImageToolBtn has Toggled off. It always enters image-add mode and leaves
        /// the other tool buttons as they are.
        /// </summary>
        private void ImageToolBtn_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: AddImageTool");
            EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteImage);
        }

        /// <summary>
        /// Hides this form, captures the primary screen, lets the user pick a rectangle and adds
        /// the crop as an image note. On Windows version 60 or later, DWM window attribute 3 gets a
        /// nonzero value before hiding and zero after showing.
        /// </summary>
        private void CapScreenBtn_Click(object sender, EventArgs e)
        {
            if (Global.GetWinVersion() >= 60) {
                int value = 2;
                WinApi.DwmSetWindowAttribute(this.Handle, 3 /*DWMWA_TRANSITIONS_FORCEDISABLED*/, ref value, 4);
            }
            
            Hide();
            // Waits 100 ms after Hide so the screen can repaint without this form before the
            // capture.
            System.Threading.Thread.Sleep(100);

            {
                Bitmap bmpCapture = null;
                using (Bitmap canvas = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(canvas))
                    {
                        // Captures only the primary screen, at its full bounds and from origin
                        // (0,0).
                        g.CopyFromScreen(new Point(0, 0), new Point(0, 0), Screen.PrimaryScreen.Bounds.Size);
                        // The picker gets the canvas size; how that constrains the picked
                        // rectangle is up to FrmPicPick.
                        using (FrmPicPick PicPicker = new FrmPicPick(canvas, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight, true))
                        {
                            if (PicPicker.ShowDialog() == DialogResult.OK)
                            {
                                Rectangle pickedRect = PicPicker.GetResultRect();
                                // Copies exactly the picked rectangle into a bitmap of the same
                                // size. For example, a pick at (100,50) sized 640x360 gives a
                                // 640x360 image.
                                bmpCapture = new Bitmap(pickedRect.Width, pickedRect.Height);
                                using (Graphics dg = Graphics.FromImage(bmpCapture))
                                {
                                    dg.DrawImage(canvas, new Rectangle(0, 0, pickedRect.Width, pickedRect.Height), pickedRect, GraphicsUnit.Pixel);
                                }

                                // Checkpoint before AddImage, so undo returns to the state before
                                // the capture.
                                CheckInUndo(1);

                                EditNoteWnd.AddImage(bmpCapture, pickedRect, true, false);

                                bmpCapture.Dispose();
                            }
                        }
                    }
                }
            }
            // Runs whether the picker was confirmed or cancelled, so the form always comes back.
            Show();

            if (Global.GetWinVersion() >= 60) {
                int value = 0;
                WinApi.DwmSetWindowAttribute(this.Handle, 3 /*DWMWA_TRANSITIONS_FORCEDISABLED*/, ref value, 4);
            }
        }

        private void TriangleToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(TriangleToolBtn);

            if (TriangleToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddTriangleTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteTriangle);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void DiamondToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(DiamondToolBtn);

            if (DiamondToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddDiamondTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteDiamond);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void PentagonToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(PentagonToolBtn);

            if (PentagonToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddPentagonTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNotePentagon);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void HexagonToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(HexagonToolBtn);

            if (HexagonToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddHexagonTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteHexagon);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void BezierToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(BezierToolBtn);

            if (BezierToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddBezierTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteBezier);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        private void EllipseArcToolBtn_Click(object sender, EventArgs e)
        {
            UnCheckedOtherToolBtn(EllipseArcToolBtn);

            if (EllipseArcToolBtn.Checked)
            {
                NoteEditLog.WriteLog("Act: AddEllipseArcTool");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_AddNoteEllipseArc);
            }
            else
            {
                NoteEditLog.WriteLog("Act: Normal");
                EditNoteWnd.SetEditMode(BaseEditWndEditMode.Edit_Normal);
            }
        }

        //------Font Event Handler------

        private void cmbFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made by UpdateFontPanel. Otherwise it applies the chosen family to
            // the editor's text.
            if (m_bUpdatingFontSize) return;

            NoteEditLog.WriteLog("Act: Select FontName");
            EditNoteWnd.SetFontFamily(new FontFamily(cmbFontName.Text));
        }

        private void cmbFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bUpdatingFontSize) return;

            NoteEditLog.WriteLog("Act: Select FontSize");
            // Convert.ToSingle parses with the current culture. The preset entries come from
            // GenerateFontSizeList.
            EditNoteWnd.SetFontSize(Convert.ToSingle(cmbFontSize.Text));
        }

        /// <summary>
        /// Fires while the user types a size. A positive number is applied at once. Zero, a
        /// negative number or unparsable text makes UpdateFontSizeCmb restore the selected note's
        /// size, or 16 when no shape is selected. For example, typing "abc" throws inside the try
        /// and the box resets.
        /// </summary>
        private void cmbFontSize_TextUpdate(object sender, EventArgs e)
        {
            if (m_bUpdatingFontSize) return;

            try
            {
                float value = Convert.ToSingle(cmbFontSize.Text);
                if (value > 0)
                    EditNoteWnd.SetFontSize(Convert.ToSingle(value));
                else
                    UpdateFontSizeCmb();
            }
            catch
            {
                UpdateFontSizeCmb();
            }
        }

        /// <summary>
        /// Steps up to the first preset larger than the current text, which works as a step only if
        /// the presets are in ascending order. For example, with presets 10, 12, 14 and text "11",
        /// the size becomes 12. If no preset is larger, the current value is sent unchanged.
        /// </summary>
        private void cmdFontSizeIncrease_Click(object sender, EventArgs e)
        {
            float value = Convert.ToSingle(cmbFontSize.Text);
            for (int i = 0; i < cmbFontSize.Items.Count; i++)
            {
                if (value < Convert.ToSingle(cmbFontSize.Items[i].ToString()))
                {
                    value = Convert.ToSingle(cmbFontSize.Items[i].ToString());
                    cmbFontSize.SelectedItem = cmbFontSize.Items[i];
                    break;
                }
            }

            NoteEditLog.WriteLog("Act: Increase FontSize");
            EditNoteWnd.SetFontSize(value);
        }

        /// <summary>
        /// Mirror of increase: it scans from the end for the first preset smaller than the current
        /// value. For example, with presets 10, 12, 14 and text "13", the size becomes 12.
        /// </summary>
        private void cmdFontSizeDecrease_Click(object sender, EventArgs e)
        {
            float value = Convert.ToSingle(cmbFontSize.Text);
            for (int i = cmbFontSize.Items.Count - 1; i >= 0; i--)
            {
                if (value > Convert.ToSingle(cmbFontSize.Items[i].ToString()))
                {
                    value = Convert.ToSingle(cmbFontSize.Items[i].ToString());
                    cmbFontSize.SelectedItem = cmbFontSize.Items[i];
                    break;
                }
            }

            NoteEditLog.WriteLog("Act: Decrease FontSize");
            EditNoteWnd.SetFontSize(value);
        }

        /// <summary>
        /// Checked already holds the post-click state, so it is passed to the editor as is.
        /// </summary>
        private void cmdBold_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Set Bold " + cmdBold.Checked.ToString());

            EditNoteWnd.SetBold(cmdBold.Checked);
        }

        private void cmdItalic_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Set Italic " + cmdItalic.Checked.ToString());

            EditNoteWnd.SetItalic(cmdItalic.Checked);
        }

        private void cmdUnderline_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Set Underline " + cmdUnderline.Checked.ToString());
            EditNoteWnd.SetUnderline(cmdUnderline.Checked);
        }

        private void cmdFontShadow_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: Set FontShadow " + cmdFontShadow.Checked.ToString());
            EditNoteWnd.SetFontShadow(cmdFontShadow.Checked);
        }

        /// <summary>
        /// The three alignment buttons act as a radio group. Checking one unchecks the others and
        /// sets the alignment. Clicking the already checked one, which toggled it off, checks it
        /// again without calling SetTextAlign, so exactly one stays on.
        /// </summary>
        private void cmdAlignLeft_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: AlignLeft " + cmdAlignLeft.Checked.ToString());
            if (cmdAlignLeft.Checked)
            {
                cmdAlignCenter.Checked = false;
                cmdAlignRight.Checked = false;

                EditNoteWnd.SetTextAlign(StringAlignment.Near);
            }
            else
                cmdAlignLeft.Checked = true;
        }

        private void cmdAlignCenter_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: AlignCenter " + cmdAlignCenter.Checked.ToString());
            if (cmdAlignCenter.Checked)
            {
                cmdAlignLeft.Checked = false;
                cmdAlignRight.Checked = false;

                EditNoteWnd.SetTextAlign(StringAlignment.Center);
            }
            else
                cmdAlignCenter.Checked = true;
        }

        private void cmdAlignRight_Click(object sender, EventArgs e)
        {
            NoteEditLog.WriteLog("Act: AlignRight " + cmdAlignRight.Checked.ToString());
            if (cmdAlignRight.Checked)
            {
                cmdAlignLeft.Checked = false;
                cmdAlignCenter.Checked = false;

                EditNoteWnd.SetTextAlign(StringAlignment.Far);
            }
            else
                cmdAlignRight.Checked = true;
        }

        /// <summary>
        /// Opens a modeless color popup for the selected note's text, but only when that note is a
        /// CNoteShape. The result is applied later in FillTextColor_DropDownClosed.
        /// </summary>
        private void cmdFontColor_Click(object sender, EventArgs e)
        {
            CNoteObject nt = EditNoteWnd.GetSelectedNote();
            if (nt == null || !(nt is CNoteShape))
                return;

            m_PPTColorPickerDropDown = new PowerPointColorPickerDropDown();

            Point DropDownLoc;
            Point btnLoc = cmdFontColor.Location;
            // Puts the popup's right edge at the button's left edge. The point is computed in the
            // button's parent (panelFontColor) coordinates and converted to screen coordinates.
            DropDownLoc = new Point(btnLoc.X - m_PPTColorPickerDropDown.Width, cmdFontColor.Location.Y);
            DropDownLoc = cmdFontColor.Parent.PointToScreen(DropDownLoc);
            m_PPTColorPickerDropDown.Location = DropDownLoc;

            // The popup starts from the note's current text color made fully opaque, since the
            // picker chooses RGB only.
            m_PPTColorPickerDropDown.SelectedColor = System.Drawing.Color.FromArgb(255, ((CNoteShape)nt).m_ntNoteText.m_clrColor);

            m_PPTColorPickerDropDown.FormClosed += new FormClosedEventHandler(FillTextColor_DropDownClosed);
            m_PPTColorPickerDropDown.Show();
        }

        /// <summary>
        /// Applies the picked RGB while keeping the note's current alpha. For example, text color
        /// alpha 128 with red picked gives ARGB (128,255,0,0). Alpha 255 is used when no shape is
        /// selected anymore. Then the popup is disposed and the field cleared.
        /// </summary>
        private void FillTextColor_DropDownClosed(object sender, FormClosedEventArgs e)
        {
            if (m_PPTColorPickerDropDown != null)
            {
                int nAlpha = 255;
                CNoteObject nt = EditNoteWnd.GetSelectedNote();
                if (nt != null && nt is CNoteShape)
                {
                    nAlpha = ((CNoteShape)nt).m_ntNoteText.m_clrColor.A;
                }

                EditNoteWnd.SetTextColor(System.Drawing.Color.FromArgb(nAlpha, m_PPTColorPickerDropDown.SelectedColor), true);
                m_PPTColorPickerDropDown.Dispose();
                m_PPTColorPickerDropDown = null;
            }

            EditNoteWnd.Invalidate();
        }

        /// <summary>
        /// Enables or disables the font combo boxes and all four font button panels together.
        /// </summary>
        private void EnableFontPanel(bool bEnabled)
        {
            cmbFontName.Enabled = bEnabled;

            cmbFontSize.Enabled = bEnabled;
            panelFontSize.Enabled = bEnabled;

            panelFontStyle.Enabled = bEnabled;
            panelFontAlignment.Enabled = bEnabled;
            panelFontColor.Enabled = bEnabled;
        }

        /// <summary>
        /// Loads the font controls from the selected note. Only text-capable shapes that are not
        /// grid notes (CNoteBaseGrid) enable the panel; any other selection, or none, disables it.
        /// </summary>
        private void UpdateFontPanel()
        {
            CNoteObject nt = EditNoteWnd.GetSelectedNote();
            if (nt is CNoteShape && !(nt is CNoteBaseGrid))
            {
                EnableFontPanel(true);
                // Guards the combo writes below so their SelectedIndexChanged handlers do not send
                // the values back as edits.
                m_bUpdatingFontSize = true;

                CNoteShape ns = (CNoteShape)nt;

                foreach (object fontName in cmbFontName.Items)
                {
                    if (fontName.ToString() == ns.m_ntNoteText.m_fontFamily.Name)
                    {
                        cmbFontName.SelectedItem = fontName;
                        break;
                    }
                }

                bool bFoundSize = false;
                // Sizes are matched by string form. If the size is not a preset, for example 13.5,
                // the box text is set directly to "13.5".
                foreach (object fontSize in cmbFontSize.Items)
                {
                    if (fontSize.ToString() == ns.m_ntNoteText.m_fFontSize.ToString())
                    {
                        cmbFontSize.SelectedItem = fontSize;
                        bFoundSize = true;
                        break;
                    }
                }
                if (!bFoundSize)
                {
                    {
                        cmbFontSize.Text = ns.m_ntNoteText.m_fFontSize.ToString();
                    }
                }

                // The guard ends before the style buttons are set; those setters do not go through
                // the combo handlers.
                m_bUpdatingFontSize = false;

                cmdBold.Checked = ns.m_ntNoteText.m_bBold;
                cmdItalic.Checked = ns.m_ntNoteText.m_bItalic;
                cmdUnderline.Checked = ns.m_ntNoteText.m_bUnderline;
                // The note's text shadow is read through a cast to CNoteShadow.
                cmdFontShadow.Checked = ((CNoteShadow)ns.m_ntNoteText.m_TextShadow).Visible;

                cmdAlignLeft.Checked = (ns.m_ntNoteText.m_Alignment == StringAlignment.Near);
                cmdAlignCenter.Checked = (ns.m_ntNoteText.m_Alignment == StringAlignment.Center);
                cmdAlignRight.Checked = (ns.m_ntNoteText.m_Alignment == StringAlignment.Far);
            }
            else
            {
                EnableFontPanel(false);
            }
        }

        /// <summary>
        /// Restores the size box to the selected shape's size, or 16 when no shape is selected,
        /// under the same guard and string matching as UpdateFontPanel. Used when typed text is
        /// rejected.
        /// </summary>
        private void UpdateFontSizeCmb()
        {
            m_bUpdatingFontSize = true;

            float value = 16.0f;
            CNoteObject nt = EditNoteWnd.GetSelectedNote();
            if (nt is CNoteShape)
            {
                value = ((CNoteShape)nt).m_ntNoteText.m_fFontSize;
            }

            bool bFoundSize = false;
            foreach (object fontSize in cmbFontSize.Items)
            {
                if (fontSize.ToString() == value.ToString())
                {
                    cmbFontSize.SelectedItem = fontSize;
                    bFoundSize = true;
                    break;
                }
            }
            if (!bFoundSize)
            {
                cmbFontSize.Text = value.ToString();
            }

            m_bUpdatingFontSize = false;
        }

        //------Note wnd------

        private void UpdateNoteList()
        {
            //update object list
            NoteObjListView.Items.Clear();

            // Rebuilds both object lists from the editor's three note lists. Each row's Tag is its
            // note object, which is how selection maps between rows and notes. Notes in m_listNote
            // without a name get one here, so it also assigns names.
            foreach (CNoteObject curNote in EditNoteWnd.m_listNote)
            {
                // Unnamed notes get the resource name for their type, plus a number when that name
                // is taken. A bare name counts as index 0, and "Name<n>" with no leading zero
                // counts as n. The new alias uses one past the highest such index. Example: with
                // "Rect1" and then "Rect" in the list, the new note becomes "Rect2".
                if (curNote.m_strAlias == "")
                {
                    // The base name is the localized name of the note's type.
                    String strObjName = Lang.GetResource("NoteEditor", curNote.m_type.ToString(), "");
                    int nMaxIndex = 0;
                    // The scan reads the live list, so names assigned earlier in this same loop
                    // count. For example, two unnamed rectangles with no existing names become
                    // "Rect" and then "Rect1". An unnamed note's own empty alias is shorter than
                    // the base name and is skipped.
                    for (int j = 0; j < EditNoteWnd.m_listNote.Count; j++)
                    {
                        String strCmpName = EditNoteWnd.m_listNote[j].m_strAlias;
                        if (strCmpName.Length >= strObjName.Length)
                        {
                            if (strObjName == strCmpName.Substring(0, strObjName.Length))
                            {
                                Regex rx = new Regex("^[1-9][0-9]*$");
                                if (rx.IsMatch(strCmpName.Substring(strObjName.Length)) || strCmpName.Substring(strObjName.Length) == "")
                                {
                                    if (strCmpName.Substring(strObjName.Length) == "")
                                    {
                                        nMaxIndex = Math.Max(nMaxIndex, 1);
                                    }
                                    else if (int.Parse(strCmpName.Substring(strObjName.Length)) >= nMaxIndex)
                                    {
                                        nMaxIndex = int.Parse(strCmpName.Substring(strObjName.Length)) + 1;
                                    }
                                }
                            }
                        }
                    }

                    if (nMaxIndex == 0)
                    {
                        curNote.m_strAlias = strObjName;
                    }
                    else
                    {
                        curNote.m_strAlias = strObjName + nMaxIndex.ToString();
                    }
                }

                ListViewItem lvi = new ListViewItem(curNote.m_strAlias);
                lvi.SubItems.Add(curNote.m_nStartTime.ToString() + "/" + curNote.m_nEndTime.ToString());
                lvi.Tag = curNote;
                NoteObjListView.Items.Add(lvi);
            }

            // Topmost notes are listed under their type name only; they are never given an alias.
            foreach (CNoteObject curNote in EditNoteWnd.m_listTopMost)
            {
                ListViewItem lvi = new ListViewItem(Lang.GetResource("NoteEditor", curNote.m_type.ToString(), ""));
                lvi.SubItems.Add(curNote.m_nStartTime.ToString() + "/" + curNote.m_nEndTime.ToString());
                lvi.Tag = curNote;
                NoteObjListView.Items.Add(lvi);
            }

            // Theme background notes go into ThemeBKObjListView, which InitialLayout never shows;
            // the designer has it hidden.
            ThemeBKObjListView.Items.Clear();

            foreach (CNoteObject curNote in EditNoteWnd.m_listThemeBK)
            {
                ListViewItem lvi = new ListViewItem(Lang.GetResource("NoteEditor", curNote.m_type.ToString(), ""));
                lvi.SubItems.Add(curNote.m_nStartTime.ToString() + "/" + curNote.m_nEndTime.ToString());
                lvi.Tag = curNote;
                ThemeBKObjListView.Items.Add(lvi);
            }

            // Must follow the rebuild, because the new rows start unselected.
            UpdateNoteSelection();
        }

        /// <summary>
        /// Copies the editor's selection onto the rows and refreshes the font panel. Rows are
        /// matched to notes by reference.
        /// </summary>
        private void UpdateNoteSelection()
        {
            UpdateFontPanel();

            //update note list seleciton 
            m_bUpdatingNoteObjListView = true;

            NoteObjListView.SelectedItems.Clear();
            // Topmost notes are not matched here, so their rows stay unselected.
            foreach (CNoteObject curNote in EditNoteWnd.m_listNote)
            {
                foreach (ListViewItem curItem in NoteObjListView.Items)
                {
                    if (curNote == curItem.Tag)
                    {
                        curItem.Selected = curNote.m_bSelected;
                    }
                }
            }

            ThemeBKObjListView.SelectedItems.Clear();
            foreach (CNoteObject curNote in EditNoteWnd.m_listThemeBK)
            {
                foreach (ListViewItem curItem in ThemeBKObjListView.Items)
                {
                    if (curNote == curItem.Tag)
                    {
                        curItem.Selected = curNote.m_bSelected;
                    }
                }
            }

            m_bUpdatingNoteObjListView = false;
        }

        //------Object List View Event Handler------


        private bool m_bLabelEditting = false;
        /// <summary>
        /// Set from the focused row in ListView_BeforeLabelEdit and cleared, together with
        /// m_bLabelEditting, after each rename.
        /// </summary>
        private ListViewItem m_edittingLabel = null;

        /// <summary>
        /// A null label means the edit was cancelled, and an empty label is refused. Otherwise a
        /// checkpoint is taken before the rename, and both the row text and the note's alias
        /// change, so UpdateNoteList keeps the new name.
        /// </summary>
        private void NoteObjListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if ((e.Label == "") || (e.Label == null))
            {
                e.CancelEdit = true;
            }
            else
            {
                CheckInUndo(1);

                NoteObjListView.Items[e.Item].Text = e.Label;
                ((CNoteObject)NoteObjListView.Items[e.Item].Tag).m_strAlias = e.Label;
            }

            m_bLabelEditting = false;
            m_edittingLabel = null;
        }

        private void ListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            m_bLabelEditting = true;
            m_edittingLabel = ((ListView)sender).FocusedItem;
        }



        /// <summary>
        /// Pushes row selection from both object lists into the editor. It rebuilds the editor's
        /// selection from scratch and ignores changes made by UpdateNoteSelection. Deselecting
        /// every row leaves nothing selected.
        /// </summary>
        private void NoteObjListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bUpdatingNoteObjListView) return;

            NoteEditLog.WriteLog("Act: NoteObjList select changed -> NoteObjListView_SelectedIndexChanged");

            EditNoteWnd.UnSelectAll();
            if (NoteObjListView.SelectedItems.Count > 0 || ThemeBKObjListView.SelectedItems.Count > 0)
            {
                List<CNoteObject> listToSel = new List<CNoteObject>();
                foreach (ListViewItem curItem in NoteObjListView.SelectedItems)
                {
                    listToSel.Add(((CNoteObject)curItem.Tag));
                }
                foreach (ListViewItem curItem in ThemeBKObjListView.SelectedItems)
                {
                    listToSel.Add(((CNoteObject)curItem.Tag));
                }
                EditNoteWnd.SelectItem(listToSel);
            }
            UpdateFontPanel();

            EditNoteWnd.Invalidate();
        }

        #endregion


        #region IProjectOp

        /// <summary>
        /// IProjectOp is implemented for the shared editor. The dirty and missing-resource
        /// notifications are ignored here; unsaved state comes from m_List.CanUndo instead.
        /// </summary>
        public void SetProjectDirty() { }

        public void SetLoadProjectFontMissing() { }
        public void SetLoadProjectImageMissing() { }

        /// <summary>
        /// Working folder of the unpacked project, which holds project.fsp and the images folder.
        /// </summary>
        public string GetWorkingPath()
        {
            return Global.ProjectFolder;
        }

        public string GetGlobalFsPath()
        {
            return Global.SingleProjectFile;
        }

        /// <summary>
        /// Video cannot be added to themes, so import always reports no selection.
        /// </summary>
        public bool SelectVideoToImport(ref String strVideoName, ref int nVideoWidth, ref int nVideoHeight, ref int nVideoDuration, ref Bitmap bmpThumb, ref String strOriginalVideoName)
        {
            return false;
        }
        public bool CanAddVideo()
        {
            return false;
        }
        /// <summary>
        /// Images can be added, as the image tool and screen capture do.
        /// </summary>
        public bool CanAddImage()
        {
            return true;
        }

        /// <summary>
        /// Every project version is accepted.
        /// </summary>
        public bool CheckProjectCompatible(String strProjectVer)
        {
            return true;
        }

        #endregion

        #region IUndoMgr

        /// <summary>
        /// Called before a change, so the snapshot is the pre-edit state. It passes the loaded
        /// theme's index to m_List.CheckInNote, ignores nType and extraInfo, and refreshes the
        /// toolbar, which enables Save and Undo.
        /// </summary>
        public void CheckInUndo(int nType, Object extraInfo = null)
        {
            m_List.CheckInNote(m_List.m_nCurrIndex);
            SetToolbar();
        }

        #endregion

        #region Default object and value

        /// <summary>
        /// Notes of a blank theme: a slide grid over the whole canvas, then a teacher grid in a
        /// corner. The slide grid comes first in the list.
        /// </summary>
        private List<CNoteObject> GenerateDefaultNoteList()
        {
            List<CNoteObject> listRet = new List<CNoteObject>();

            CNoteFsGrid ngSlide = new CNoteFsGrid();
            ngSlide.m_rcRect.right = NoteEditUtility.nSlideCanvasWidth;
            ngSlide.m_rcRect.bottom = NoteEditUtility.nSlideCanvasHeight;

            int nTeacherWidth = 0, nTeacherHeight = 0;
            Global.Fsp.GetVideoResolution(ref nTeacherWidth, ref nTeacherHeight);
            // A zero width or height from the video means no usable resolution, and the teacher
            // grid falls back to 160x120.
            if (nTeacherWidth * nTeacherHeight == 0)
            {
                nTeacherWidth = SLIDE_ICON_MAX_WIDTH;
                nTeacherHeight = 120;
            }
            CNoteTeacherGrid ngTeacher = new CNoteTeacherGrid();
            // The project's VideoPosition picks the corner; any value other than 1, 2 or 3 means
            // top right. For example, with a 1024x768 canvas, a 320x240 video and "1", the rect is
            // left 704, top 528, right 1024, bottom 768.
            switch (Global.Fsp.VideoPosition)
            {
                default:
                case "0":   //right-top
                    ngTeacher.m_rcRect.top = 0;
                    ngTeacher.m_rcRect.right = NoteEditUtility.nSlideCanvasWidth;
                    ngTeacher.m_rcRect.bottom = ngTeacher.m_rcRect.top + nTeacherHeight;
                    ngTeacher.m_rcRect.left = ngTeacher.m_rcRect.right - nTeacherWidth;
                    break;
                case "1":   //right-bottom
                    ngTeacher.m_rcRect.bottom = NoteEditUtility.nSlideCanvasHeight;
                    ngTeacher.m_rcRect.right = NoteEditUtility.nSlideCanvasWidth;
                    ngTeacher.m_rcRect.top = ngTeacher.m_rcRect.bottom - nTeacherHeight;
                    ngTeacher.m_rcRect.left = ngTeacher.m_rcRect.right - nTeacherWidth;
                    break;
                case "2":   //left-top
                    ngTeacher.m_rcRect.left = 0;
                    ngTeacher.m_rcRect.top = 0;
                    ngTeacher.m_rcRect.bottom = ngTeacher.m_rcRect.top + nTeacherHeight;
                    ngTeacher.m_rcRect.right = ngTeacher.m_rcRect.left + nTeacherWidth;
                    break;
                case "3":   //left-bottom
                    ngTeacher.m_rcRect.left = 0;
                    ngTeacher.m_rcRect.bottom = NoteEditUtility.nSlideCanvasHeight;
                    ngTeacher.m_rcRect.top = ngTeacher.m_rcRect.bottom - nTeacherHeight;
                    ngTeacher.m_rcRect.right = ngTeacher.m_rcRect.left + nTeacherWidth;
                    break;
            }

            listRet.Add(ngSlide);
            listRet.Add(ngTeacher);

            return listRet;
        }

        #endregion

        #region Import ECMX Handler


        /// <summary>
        /// Reads themes from an .ecmx project or an .eth package, chosen by extension without
        /// regard to case. On success the items are added to listThemeItem, strImageFolder points
        /// to their image files, and the caller must delete strTempFolder. On failure it returns
        /// false with strTempFolder empty and any folder it created already deleted.
        /// </summary>
        private bool GetThemeItem(String strImportedFileName, List<ThemeItem> listThemeItem, ref String strImageFolder, ref String strTempFolder)
        {
            if (Path.GetExtension(strImportedFileName).ToLower() == ".ecmx")
            {
                // The open project cannot be imported into itself; the paths are compared as exact
                // strings.
                if (strImportedFileName == Global.SingleProjectFile)
                {
                    MessageBox.Show(Lang.GetResource(this.Name,"msgCurrentProject", ""));
                    return false;
                }

                //create temp folder
                do
                {
                    // Repeats with random names until the temp folder name is unused.
                    strTempFolder = Path.GetTempPath() + "_fsThemeImport_" + Path.GetRandomFileName();
                }
                while (Directory.Exists(strTempFolder));
                Directory.CreateDirectory(strTempFolder);
                strImageFolder = strTempFolder + "\\images";


                // Extracts the embedded project file, its extra files and its images into the temp
                // folder. -1 means extraction failed.
                if (-1 == FsApi.GetExtendDataFromProject(strImportedFileName, strTempFolder + "\\project.fsp",
                    strTempFolder + "\\cursor.gif",
                    strTempFolder + "\\photo.gif",
                    strTempFolder + "\\inteIndex.txt",
                    strTempFolder + "\\BGM.fsa",
                    strImageFolder))
                {
                    MessageBox.Show(Lang.GetResource("frmCommon", "msgVerifyProjectErr", ""));
                    Global.FsDeleteFolder(strTempFolder);
                    strTempFolder = "";
                    return false;
                }

                //load project data
                ProjectFsp fspImport = new ProjectFsp();
                if (!fspImport.Load(strTempFolder + "\\project.fsp", false, "project/"))
                {
                    Global.FsDeleteFolder(strTempFolder);
                    strTempFolder = "";
                    return false;
                }

                // LoadThemeItemFromFsp uses the imported project's canvas size and also sets the
                // shared SlideThumbSize from it.
                int nCanvasWidth=0, nCanvasHeight=0;
                fspImport.GetFileHeaderDim(ref nCanvasWidth, ref nCanvasHeight);

                List<ThemeItem> list = LoadThemeItemFromFsp(fspImport, nCanvasWidth, nCanvasHeight, strImageFolder);
                listThemeItem.AddRange(list);
                return true;
            }
            else if (Path.GetExtension(strImportedFileName).ToLower() == ".eth")
            {
                // An .eth file must be a zip containing themeinfo.xml; any failure shows a message
                // and deletes the temp folder.
                if (!Global.IsZipFile(strImportedFileName))
                {
                    MessageBox.Show("broken theme file");
                    return false;
                }

                do
                {
                    strTempFolder = Path.GetTempPath() + "_fsThemeSaveAs_" + Path.GetRandomFileName();
                }
                while (Directory.Exists(strTempFolder));
                Directory.CreateDirectory(strTempFolder);

                if (!Global.UnZipFileTo(strImportedFileName, strTempFolder, null))
                {
                    MessageBox.Show("broken theme file");
                    Global.FsDeleteFolder(strTempFolder);
                    strTempFolder = "";
                    return false;
                }
                if ( ! File.Exists(strTempFolder+"\\themeinfo.xml"))
                {
                    MessageBox.Show("broken theme file");
                    Global.FsDeleteFolder(strTempFolder);
                    strTempFolder = "";
                    return false;
                }

                // In a package, images sit at the root beside themeinfo.xml, the layout that
                // ToolbarSaveAs_Click writes.
                strImageFolder = strTempFolder;

                //load theme data
                XmlDocument xdThemeData = new XmlDocument();
                // With no resolver, the loader does not fetch external resources such as DTDs
                // referenced by the file.
                xdThemeData.XmlResolver = null;
                XmlElement xeThemes;
                int nCanvasWidth, nCanvasHeight;
                // Malformed XML, a missing themes element or a canvas size that is not an integer
                // make the package a broken one.
                try
                {
                    xdThemeData.Load(strTempFolder + "\\themeinfo.xml");

                    xeThemes = (XmlElement)xdThemeData.SelectSingleNode("powercam/themes");
                    // canvasWidth and canvasHeight must also be nonzero, since they are divisors in
                    // AdjustPosWhileResolutionDiff.
                    nCanvasWidth = Convert.ToInt32(xeThemes.GetAttribute("canvasWidth"));
                    nCanvasHeight = Convert.ToInt32(xeThemes.GetAttribute("canvasHeight"));
                }
                catch
                {
                    MessageBox.Show("broken theme file");
                    Global.FsDeleteFolder(strTempFolder);
                    strTempFolder = "";
                    return false;
                }

                XmlNodeList xnlThemeNodes = xeThemes.SelectNodes("theme");
                foreach (XmlNode xnCurTheme in xnlThemeNodes)
                {
                    ThemeItem tiCurTheme = new ThemeItem();
                    List<CNoteObject> listTempTopmost = new List<CNoteObject>();
                    List<CNoteObject> listTempTheme = new List<CNoteObject>();
                    List<CNoteObject> listTemp = new List<CNoteObject>();
                    BaseEditWnd.ParseXmlToNote((XmlElement)xnCurTheme, xdThemeData, tiCurTheme.themeTag.listNote, listTemp, listTempTopmost, listTempTheme, "", strImageFolder, "", false);

                    // Rescales from the package's canvas to the current project's canvas before
                    // the thumbnail is drawn, so the thumbnail shows the rescaled notes.
                    AdjustPosWhileResolutionDiff(tiCurTheme.themeTag.listNote, nCanvasWidth, nCanvasHeight, NoteEditUtility.nSlideCanvasWidth, NoteEditUtility.nSlideCanvasHeight);

                    // As in LoadThemeItemFromFsp, a theme without a title throws, and a missing
                    // themeID gets a new GUID.
                    tiCurTheme.strTitle = xnCurTheme.Attributes["title"].InnerText;
                    if (xnCurTheme.Attributes["themeID"] != null)
                        tiCurTheme.themeTag.strGuid = xnCurTheme.Attributes["themeID"].InnerText;
                    else
                        tiCurTheme.themeTag.strGuid = Guid.NewGuid().ToString();

                    tiCurTheme.themeTag.bmpThumb = new Bitmap(SlideThumbSize.Width, SlideThumbSize.Height);
                    NoteEditUtility.DrawThumbnail(tiCurTheme.themeTag.bmpThumb, tiCurTheme.themeTag.listNote);
                    listThemeItem.Add(tiCurTheme);
                }
                return true;
            }
            MessageBox.Show("not valid file");
            return false;
        }

        /// <summary>
        /// Linear scan of the list's tags; it is true when any theme already has this id.
        /// </summary>
        private bool HasTheSameGuid(String strGuid)
        {
            foreach (ListViewItem lvi in m_ListView.Items)
            {
                ThemeEditorTag cfg = (ThemeEditorTag)lvi.Tag;
                if (cfg.strGuid == strGuid)
                    return true;
            }
            return false;
        }

        #endregion

        #region Handler

        /// <summary>
        /// Imports chosen themes from a theme package. They are inserted after the last selected
        /// row, or at the top when nothing is selected. For example, with rows 2 and 5 selected,
        /// imports go to 6, 7 and so on.
        /// </summary>
        private void ToolbarImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = Path.GetDirectoryName(Global.SingleProjectFile);
            openFileDialog.FileName = "";
            // The dialog offers only .eth, although GetThemeItem also accepts .ecmx.
            openFileDialog.Filter = "DalvoTro Theme (*.eth)|*.eth";
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            String strImportedFileName = openFileDialog.FileName;

            List<ThemeItem> listThemeItem = new List<ThemeItem>();
            String strImageFolder = "", strTempFolder = "";
            if (!GetThemeItem(strImportedFileName, listThemeItem, ref strImageFolder, ref strTempFolder))
                return;

            // A readable file with no themes is reported, and its temp folder is removed.
            if (listThemeItem.Count == 0)
            {
                MessageBox.Show(Lang.GetResource(this.Name, "msgNoThemeToImport", ""));
                Global.FsDeleteFolder(strTempFolder);
                return;
            }

            frmImportTheme fImport = new frmImportTheme(listThemeItem);
            if (fImport.ShowDialog() == DialogResult.OK)
            {
                int nInsertFrom = 0;
                if (m_ListView.SelectedIndices.Count > 0)
                    nInsertFrom = m_ListView.SelectedIndices[m_ListView.SelectedIndices.Count - 1] + 1;

                List<ThemeItem> listImported = fImport.listThemeItemSelected;
                for (int i = 0; i < listImported.Count; i++)
                {
                    ThemeItem ti = listImported[i];
                    // Gives the notes' files the project folder and its images folder. This
                    // happens before the temp folder is deleted at the end of this method.
                    BaseEditWnd.CheckPastedObject(ti.themeTag.listNote, Global.ProjectFolder, Global.ProjectFolder + "\\images");
                    // Imported ids that already appear in the list get a new GUID, so ids stay
                    // unique.
                    if (HasTheSameGuid(ti.themeTag.strGuid))
                        ti.themeTag.strGuid = Guid.NewGuid().ToString();

                    // From the second insert on, SetGroup joins the insert with the first one, as
                    // in Delete and Up/Down.
                    if (i > 0)
                        m_List.SetGroup();
                    m_List.Insert(nInsertFrom, ti.strTitle, ti.themeTag.listNote, ti.themeTag.bmpThumb, ti.themeTag.strGuid);
                    nInsertFrom++;
                }
                LoadSlide(m_List.SelectedRow);
            }

            // Runs after both OK and cancel in the import dialog, so the temp folder never
            // outlives the import.
            Global.FsDeleteFolder(strTempFolder);
        }

        /// <summary>
        /// Adds a blank theme named "New" after the last selected row, or at index -1 when nothing
        /// is selected, with a new GUID. It gets default grids and an empty thumbnail that is drawn
        /// once the theme is loaded.
        /// </summary>
        private void ToolbarNew_Click(object sender, EventArgs e)
        {
            int nInsertPos = -1;
            if (m_ListView.SelectedIndices.Count > 0)
                nInsertPos = m_ListView.SelectedIndices[m_ListView.SelectedIndices.Count - 1] + 1;

            List<CNoteObject> listNote = GenerateDefaultNoteList();
            Bitmap bmpThumb = new Bitmap(SlideThumbSize.Width, SlideThumbSize.Height);
            m_List.Insert(nInsertPos, "New", listNote, bmpThumb, Guid.NewGuid().ToString());
            LoadSlide(m_List.SelectedRow);

            // Runs after LoadSlide, because it uses the SelectedRow set there.
            GenerateSlideThumbnail(m_List.SelectedRow);
            SetToolbar();
        }

        private void ToolbarDelete_Click(object sender, EventArgs e)
        {
            // If any selected theme's id is in m_listUsedGuids, a different confirmation is shown;
            // cancelling either one aborts.
            bool bInUse = false;
            foreach (ListViewItem lvi in m_ListView.SelectedItems)
            {
                String strCurGuid = ((ThemeEditorTag)(lvi.Tag)).strGuid;
                if (m_listUsedGuids.IndexOf(strCurGuid) >= 0)
                {
                    bInUse = true;
                    break;
                }
            }
            if (bInUse)
            {
                if (MessageBox.Show(Lang.GetResource(this.Name,"msgAskDeleteUsedTheme", ""), "DalvoTro ThemeEditor", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;
            }
            else
            {
                if (MessageBox.Show(Lang.GetResource(this.Name,"msgAskDeleteTheme", ""), "DalvoTro ThemeEditor", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;
            }

            List<int> listIndex = new List<int>();
            // Insert(0) reverses the order SelectedIndices gives, so the highest index is deleted
            // first and lower indices stay valid. For example, selected 1 and 3 are deleted as 3,
            // then 1.
            foreach (int i in m_ListView.SelectedIndices)
                listIndex.Insert(0, i);

            m_List.Redraw = false;
            int nDelIndex = 0;
            for (int i = 0; i < listIndex.Count; i++)
            {
                if (i > 0)
                    m_List.SetGroup();

                nDelIndex = listIndex[i];
                m_List.Delete(nDelIndex);
            }
            m_List.Redraw = true;

            // nDelIndex ends as the last index deleted, which now names the row after the deleted
            // block, clamped to the last row. For example, deleting rows 1 and 3 of 5 selects row
            // 1; deleting rows 3 and 4 selects row 2; deleting everything gives -1, which
            // LoadSlide treats as no theme.
            if (nDelIndex >= m_ListView.Items.Count)
                nDelIndex = m_ListView.Items.Count - 1;
            if (nDelIndex < 0)
                nDelIndex = -1;

            m_List.SelectedRow = nDelIndex;
            LoadSlide(m_List.SelectedRow);

            SetToolbar();
        }

        /// <summary>
        /// Starts editing the title of the loaded row. m_ListView_AfterLabelEdit handles the
        /// result.
        /// </summary>
        private void ToolbarEdit_Click(object sender, EventArgs e)
        {
            m_ListView.Items[m_List.SelectedRow].BeginEdit();
        }

        /// <summary>
        /// Moves selected themes up, top one first, so each moves into the slot the one above has
        /// already left. For example, rows 2 and 3 become 1 and 2. SetToolbar disables this when
        /// row 0 is selected.
        /// </summary>
        private void ToolbarUp_Click(object sender, EventArgs e)
        {
            List<int> listSel = new List<int>();
            foreach (int i in m_ListView.SelectedIndices)
                listSel.Add(i);

            m_List.Redraw = false;

            for (int i = 0; i < listSel.Count; i++)
            {
                if (i > 0)
                    m_List.SetGroup();

                m_List.MoveUp(listSel[i]);
            }

            m_List.Redraw = true;
            SetToolbar();
        }

        private void ToolbarDown_Click(object sender, EventArgs e)
        {
            List<int> listSel = new List<int>();
            foreach (int i in m_ListView.SelectedIndices)
                listSel.Add(i);

            m_List.Redraw = false;

            // Down works from the bottom up for the same reason. For example, rows 2 and 3 move as
            // 3→4, then 2→3.
            for (int i = listSel.Count - 1; i >= 0; i--)
            {
                if (i < listSel.Count - 1)
                    m_List.SetGroup();

                m_List.MoveDown(listSel[i]);
            }

            m_List.Redraw = true;
            SetToolbar();
        }

        /// <summary>
        /// After undo the editor reloads the theme at m_List's current index, whose notes may have
        /// been restored, then redraws that thumbnail.
        /// </summary>
        private void ToolbarUndo_Click(object sender, EventArgs e)
        {
            m_List.Undo();
            LoadSlide(m_List.m_nCurrIndex);
            if (m_List.SelectedRow >= 0)
            {
                GenerateSlideThumbnail(m_List.SelectedRow);
                m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
            }
            SetToolbar();
        }

        private void ToolbarRedo_Click(object sender, EventArgs e)
        {
            m_List.Redo();
            LoadSlide(m_List.m_nCurrIndex);
            if (m_List.SelectedRow >= 0)
            {
                GenerateSlideThumbnail(m_List.SelectedRow);
                m_ListView.RedrawItems(m_List.SelectedRow, m_List.SelectedRow, false);
            }
            SetToolbar();
        }

        /// <summary>
        /// Writes every theme to the project and saves it. The themes element is emptied or created
        /// under the project element, and one theme element is written for each row in list order,
        /// with the row's title, its themeID and its notes.
        /// </summary>
        private void ToolbarSave_Click(object sender, EventArgs e)
        {
            XmlElement xeThemes = (XmlElement)Global.Fsp.XmlDoc.SelectSingleNode("powercam/project/themes");
            if (xeThemes != null)
            {
                xeThemes.RemoveAll();
            }
            else
            {
                xeThemes = Global.Fsp.XmlDoc.CreateElement("themes");
                Global.Fsp.XmlDoc.DocumentElement["project"].AppendChild(xeThemes);
            }

            foreach (ListViewItem lvi in m_ListView.Items)
            {
                ThemeEditorTag xnfTag = (ThemeEditorTag)(lvi.Tag);

                XmlElement xeSlide = Global.Fsp.XmlDoc.CreateElement("theme");
                xeThemes.AppendChild(xeSlide);

                xeSlide.SetAttribute("title", lvi.Text);
                xeSlide.SetAttribute("themeID", xnfTag.strGuid);

                BaseEditWnd.DumpNoteToXml(Global.Fsp.XmlDoc, xnfTag.listNote, xeSlide, false, false, -1);
            }
            // Saves project.fsp in the working folder, then packs it and the other working files
            // back into the single project file.
            Global.Fsp.Save("");

            FsApi.SetExtendDataInProject(Global.SingleProjectFile,
            Global.ProjectFolder + "\\project.fsp",
            Global.ProjectFolder + "\\icons\\cursor.gif",
            Global.ProjectFolder + "\\" + Global.Fsp.PhotoFile,
            Global.ProjectFolder + "\\inteIndex.txt",
            Global.ProjectFolder + "\\BGM.fsa",
            Global.ProjectFolder + "\\images");
            
            // Saved state becomes the baseline: the history is cleared, Save and Undo turn off,
            // and FormClosing no longer asks.
            m_List.ActionReset();
            LoadSlide(m_List.SelectedRow);
            SetToolbar();
        }

        /// <summary>
        /// Exports all themes to an .eth package: themeinfo.xml with the canvas size and every
        /// theme, plus the theme images, zipped from a temp folder. The project and the undo
        /// history are left unchanged.
        /// </summary>
        private void ToolbarSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(Global.SingleProjectFile);
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = "DalvoTro Theme (*.eth)|*.eth";
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            String strTempFolder = "";

            do
            {
                strTempFolder = Path.GetTempPath() + "_fsThemeSaveAs_" + Path.GetRandomFileName();
            }
            while (Directory.Exists(strTempFolder));
            Directory.CreateDirectory(strTempFolder);

            XmlDocument xdThemeData = new XmlDocument();
            XmlDeclaration xdecl = xdThemeData.CreateXmlDeclaration("1.0", "UTF-8", null);
            xdThemeData.AppendChild(xdecl);

            XmlElement xeThemeCategory = xdThemeData.CreateElement("powercam");
            xeThemeCategory.SetAttribute("ver", Global.Fsp.Version);
            xdThemeData.AppendChild(xeThemeCategory);

            XmlElement xeThemes = xdThemeData.CreateElement("themes");
            xeThemeCategory.AppendChild(xeThemes);

            // GetThemeItem reads these attributes on import to rescale the notes to the importing
            // project's canvas.
            xeThemes.SetAttribute("canvasWidth", NoteEditUtility.nSlideCanvasWidth.ToString());
            xeThemes.SetAttribute("canvasHeight", NoteEditUtility.nSlideCanvasHeight.ToString());

            foreach (ListViewItem lvi in m_ListView.Items)
            {
                ThemeEditorTag xnfTag = (ThemeEditorTag)(lvi.Tag);

                XmlElement xeTheme = xdThemeData.CreateElement("theme");
                xeThemes.AppendChild(xeTheme);

                xeTheme.SetAttribute("title", lvi.Text);
                xeTheme.SetAttribute("themeID", xnfTag.strGuid);
                // Images go to the package root beside themeinfo.xml, the layout GetThemeItem
                // reads back; copies of the notes point there, the theme's own notes stay.
                List<CNoteObject> listNote = xnfTag.listNote.ConvertAll(n => n.Duplicate());
                BaseEditWnd.CheckPastedObject(listNote, strTempFolder, strTempFolder);
                BaseEditWnd.DumpNoteToXml(xdThemeData, listNote, xeTheme, false, false, -1);
            }
            xdThemeData.Save(strTempFolder + "\\themeinfo.xml");
            Global.ZipFolderTo(strTempFolder, saveFileDialog.FileName, true);
            Global.FsDeleteFolder(strTempFolder);
        }

        /// <summary>
        /// Goes through FormClosing, so an unsaved-changes prompt still appears.
        /// </summary>
        private void ToolbarExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        private void ShowLvMenu()
        {

        }
        
        private void m_ListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                ShowLvMenu();
        }

        /// <summary>
        /// Delete goes through the toolbar button, so the same confirmation applies. Ctrl+A selects
        /// every theme with redraw off. The toolbar is then refreshed for the new selection.
        /// </summary>
        private void m_ListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                ToolbarDelete.PerformClick();
            if (e.KeyCode == Keys.A && e.Control == true)
            {
                m_List.Redraw = false;
                foreach (ListViewItem curItem in m_ListView.Items)
                {
                    curItem.Selected = true;
                }
                m_List.Redraw = true;
            }
            SetToolbar();
        }

        /// <summary>
        /// With no selection only the toolbar is refreshed. A single selection that differs from
        /// the loaded theme loads it. A multi-selection keeps the current theme in the editor.
        /// </summary>
        private void m_ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_ListView.SelectedIndices.Count == 0)
            {
                SetToolbar();
                return;
            }

            if ((m_ListView.SelectedIndices.Count == 1) && (m_List.m_nCurrIndex != m_List.SelectedRow))
            {
                LoadSlide(m_List.SelectedRow);
                return;
            }

            SetToolbar();
        }

        /// <summary>
        /// A null label means no change. A blank or whitespace-only title is refused. A real change
        /// is checked in through CheckInTitle while the row still shows the old text, since the
        /// list view applies the new text only after this event.
        /// </summary>
        private void m_ListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if ((e.Label != null) && (e.Label.Trim() == ""))
            {
                e.CancelEdit = true;
                return;
            }

            if ((e.Label != null) && (e.Label != m_ListView.Items[e.Item].SubItems[0].Text))
            {
                m_List.CheckInTitle(e.Item);
                SetToolbar();
            }

        }

        #endregion

        /// <summary>
        /// Makes nIndex the loaded theme. The editor works on the theme's own note list, the same
        /// reference, so edits change the stored theme directly. An index out of range gives an
        /// empty list and disables the editor and right panel.
        /// </summary>
        private void LoadSlide(int nIndex)
        {
            m_List.SelectedRow = nIndex;

            bool bDisabled = (0 > nIndex || nIndex >= m_ListView.Items.Count);

            EditNoteWnd.LockInvalidate(true);
            // Selection is cleared before the swap so no note of the previous theme stays
            // selected.
            EditNoteWnd.UnSelectAll();
            if (bDisabled)
            {
                EditNoteWnd.m_listNote = new List<CNoteObject>();
            }
            else
            {
                EditNoteWnd.m_listNote = ((ThemeEditorTag)(m_ListView.Items[nIndex].Tag)).listNote;
            }
            EditNoteWnd.Enabled = !bDisabled;
            EditNoteWnd.LockInvalidate(false);
            EditNoteWnd.Invalidate();

            // Rebuilds the object list, which also names any unnamed notes of this theme.
            UpdateNoteList();

            RightPanel.Enabled = !bDisabled;

            m_List.SetFocus();
        }

        /// <summary>
        /// Redraws a theme's existing thumbnail bitmap from its notes. nSlideIndex must be a valid
        /// row, and callers repaint the row afterwards with RedrawItems.
        /// </summary>
        public void GenerateSlideThumbnail(int nSlideIndex)
        {
            ThemeEditorTag xnfTag = (ThemeEditorTag)(m_ListView.Items[nSlideIndex].Tag);

            NoteEditUtility.DrawThumbnail(xnfTag.bmpThumb, xnfTag.listNote);
        }

        /// <summary>
        /// Scales note rectangles from one canvas to another; the font size follows the vertical
        /// ratio only. For example, from 800x600 to 1600x900 the ratios are 2 and 1.5: left 100
        /// becomes 200, top 40 becomes 60, and size 20 becomes 30.
        /// </summary>
        private void AdjustPosWhileResolutionDiff(List<CNoteObject> listNote, int nOriCanvasWidth, int nOriCanvasHeight, int nCurCanvasWidth, int nCurCanvasHeight)
        {
            float fRatioX = (float)nCurCanvasWidth / (float)nOriCanvasWidth;
            float fRatioY = (float)nCurCanvasHeight / (float)nOriCanvasHeight;
            foreach (CNoteObject nt in listNote)
            {
                nt.m_rcRect.left = (int)Math.Round(nt.m_rcRect.left * fRatioX);
                nt.m_rcRect.right = (int)Math.Round(nt.m_rcRect.right * fRatioX);
                nt.m_rcRect.top = (int)Math.Round(nt.m_rcRect.top * fRatioY);
                nt.m_rcRect.bottom = (int)Math.Round(nt.m_rcRect.bottom * fRatioY);
                if (nt is CNoteShape)
                {
                    CNoteShape ns = (CNoteShape)nt;
                    ns.m_ntNoteText.m_fFontSize *= fRatioY;
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {   //if manage keys on form level, we won't see keys if a user is type in other controls
            // When IsFocusOn reports a list but the list itself is not focused, as while its
            // label-edit box has focus, keys get default handling so typing in that box works.
            if (Global.IsFocusOn(m_ListView.Handle) && !m_ListView.Focused)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            if (Global.IsFocusOn(NoteObjListView.Handle) && !NoteObjListView.Focused)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // While a text note is being edited, the text editor gets keys first. Keys it handles
            // restart the caret timer and repaint the editor.
            if (BaseEditWnd.m_TextEditor.IsEditing() && BaseEditWnd.m_TextEditor.HandleKeyDown(keyData))
            {
                EditNoteWnd.ResetIBeamTimer();
                EditNoteWnd.Invalidate();
                return true;
            }

            // Delete removes the selected notes when the editor or the object list has focus, with
            // a checkpoint first so it can be undone.
            if (EditNoteWnd.Focused || NoteObjListView.Focused)
            {
                if (keyData == Keys.Delete && EditNoteWnd.IsRemoveable())
                {
                    CheckInUndo(1);
                    EditNoteWnd.RemoveCurNote(false);

                    return true;
                }
            }

            switch (keyData)
            {
                // Copy changes no notes, so it takes no checkpoint; cut does, before CutCurNote.
                // Either one falls through to default handling when nothing can be copied.
                case Keys.C | Keys.Control:
                    if (EditNoteWnd.IsCopyable())
                    {
                        EditNoteWnd.CopyCurNote();
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                case Keys.X | Keys.Control:
                    if (EditNoteWnd.IsCopyable())
                    {
                        CheckInUndo(1);
                        EditNoteWnd.CutCurNote();
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                case Keys.V | Keys.Control:
                    //Paste
                    EditNoteWnd.PasteNote();
                    return true;
                // Ctrl+Z and Ctrl+Y go through the toolbar buttons and work only while those are
                // enabled, so keyboard and toolbar share the same state.
                case Keys.Z | Keys.Control:
                    //undo
                    if (ToolbarUndo.Enabled)
                    {
                        ToolbarUndo.PerformClick();
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                case Keys.Y | Keys.Control:
                    //redo
                    if (ToolbarRedo.Enabled)
                    {
                        ToolbarRedo.PerformClick();
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

    }
}
