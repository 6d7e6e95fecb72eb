/*
 * Lets the user choose a project path, then create a new project there or open an existing one.
 * The dialog closes only when Project.NewProject or Project.OpenProject returns true, so a failed
 * attempt leaves it open for another try. The browse button only fills the text box; New and Open
 * read it back trimmed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PowerCam
{
    /// <summary>
    /// The first dialog of both programs: makes a new project file or opens one. On success
    /// Global.ProjectFolder, SingleProjectFile and Fsp are set; closed any other way
    /// ProjectFolder stays empty and the program ends.
    /// </summary>
    public partial class frmNewProject : Form
    {
        public frmNewProject()
        {
            InitializeComponent();
            txtProjectFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "NewProject.ecmx");
        }

        private void frmNewProject_Load(object sender, EventArgs e)
        {
            Lang.FormCultureLanguage(this);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The chosen file need not exist, because the same path may be used to create a
                // new project.
                dlg.CheckFileExists = false;
                dlg.Filter = "DalvoTro Project (*.ecmx;*.ecm)|*.ecmx;*.ecm";
                dlg.FileName = txtProjectFile.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtProjectFile.Text = dlg.FileName;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string strFile = txtProjectFile.Text.Trim();
            if (strFile == "")
                return;
            // Any other extension gets .ecmx appended: "Lesson" becomes "Lesson.ecmx" and
            // "old.ecm" becomes "old.ecm.ecmx".
            if (Path.GetExtension(strFile).ToLower() != ".ecmx")
                strFile += ".ecmx";
            // Answering No returns before Project.NewProject is called.
            if (File.Exists(strFile) && MessageBox.Show(Lang.GetResource(this.Name, "msgOverwrite", "The file exists. Replace it with a new project?"),
                    Global.MsgTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (Project.NewProject(strFile))
                Close();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string strFile = txtProjectFile.Text.Trim();
            // Unlike New, no extension is added here, so the text must name the file exactly.
            if (strFile != "" && Project.OpenProject(strFile))
                Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
