using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

using PowerCam;

namespace DalvoTro
{
    /// <summary>
    /// Shown at start when the last run did not end cleanly: sends the zip of its log files to the
    /// dump server, or lets the user decline.
    /// </summary>
    public partial class frmDumpUpload : Form
    {
        // The server's address is the setting settings\PowerCam dump_url; without it, this machine.
        private const string DEFAULT_DUMP_URL = "http://127.0.0.1:8765/dump";

        private string m_strZipFile;

        public frmDumpUpload(string strZipFile)
        {
            InitializeComponent();
            Lang.FormCultureLanguage(this);
            m_strZipFile = strZipFile;
            lblFile.Text = strZipFile;
        }

        /// <summary>
        /// Posts the zip under its own file name. The dialog closes when the server took it;
        /// otherwise the user is told and may send again or decline.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string strUrl = FsRegistry.GetSetting(@"settings\PowerCam", "dump_url", DEFAULT_DUMP_URL);
            this.Cursor = Cursors.WaitCursor;
            btnSend.Enabled = false;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/zip";
                    wc.UploadData(strUrl + "?name=" + Uri.EscapeDataString(Path.GetFileName(m_strZipFile)), "POST", File.ReadAllBytes(m_strZipFile));
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (WebException ex)
            {
                MessageBox.Show(Lang.GetResource(this.Name, "msgSendErr", "The log files could not be sent.") + "\n" + ex.Message, Global.MsgTitle);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnSend.Enabled = true;
            }
        }
    }
}
