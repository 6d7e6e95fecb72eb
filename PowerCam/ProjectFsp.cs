using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PowerCam
{
    /// <summary>
    /// One row of the project's index (a slide): its title, its start position in the recording
    /// and, for an inserted file, video or html page, the url.
    /// </summary>
    public class FspIndex
    {
        public string Title;
        public int Time;
        public string Date;
        public string Url;
        public string Note;

        public FspIndex(string strTitle, int nTime, string strDate, string strUrl, string strNote)
        {
            Title = strTitle;
            Time = nTime;
            Date = strDate;
            Url = strUrl;
            Note = strNote;
        }
    }

    /// <summary>
    /// One media file of the project: the screen recording and, if there is one, the teacher
    /// video, with their sizes and positions.
    /// </summary>
    public class ProjectFileInfo
    {
        public string strFsPath = "";
        public int nFsWidth;
        public int nFsHeight;
        public int nSrcPos;
        public int nSrcPosEnd;
        public int nMediaSrcPos;
        public string strVideoPath = "";
        public int nVideoSrcPos;
        public int nVideoWidth;
        public int nVideoHeight;
    }

    /// <summary>
    /// The project file project.fsp: XML with root powercam (attribute ver) and the project's
    /// values in the element project (version 5 keeps them directly under the root). Load reads
    /// the values into the fields; Save writes them back into XmlDoc and the file.
    /// </summary>
    public class ProjectFsp
    {
        public XmlDocument XmlDoc = new XmlDocument();

        public string Version = "";
        public string Template = "";
        public string PhotoFile = "";
        public string MaxScreenSize = "";
        public int Duration;
        public string AudioSampleRate = "";
        public string VideoPosition = "";
        public string RealCursor = "";
        public string CursorYellowBG = "";
        public string CursorClickRedBorder = "";
        public string SoundFile = "";
        public string SoundVolume = "";
        public string SoundBitrate = "";
        public string SoundRepeat = "";
        public List<FspIndex> IndexList = new List<FspIndex>();
        public List<ProjectFileInfo> FileList = new List<ProjectFileInfo>();

        private string m_strPath = "";

        /// <summary>
        /// strPrefix is the path of the values below the root: "project/", or "" for version 5.
        /// False when the file is missing or no project file; bShowMsg then tells the user.
        /// </summary>
        public bool Load(string strPath, bool bShowMsg, string strPrefix)
        {
            XmlDocument xd = new XmlDocument();
            try
            {
                xd.Load(strPath);
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
            {
                xd = null;
            }
            XmlElement xeValues = null;
            if (xd != null && xd.DocumentElement != null && xd.DocumentElement.Name == "powercam")
                xeValues = strPrefix == "" ? xd.DocumentElement : (XmlElement)xd.DocumentElement.SelectSingleNode(strPrefix.TrimEnd('/'));
            if (xeValues == null)
            {
                if (bShowMsg)
                    MessageBox.Show(Lang.GetResource("frmCommon", "msgLoadFspErr", "Failed to read project.fsp!") + "\n" + strPath, Global.MsgTitle);
                return false;
            }

            // Version 5 keeps the values under the root; they move into project, the place every
            // later version reads, so Save writes the current layout.
            if (strPrefix == "")
            {
                XmlElement xeProject = xd.CreateElement("project");
                while (xd.DocumentElement.FirstChild != null)
                    xeProject.AppendChild(xd.DocumentElement.FirstChild);
                xd.DocumentElement.AppendChild(xeProject);
                xeValues = xeProject;
            }

            XmlDoc = xd;
            m_strPath = strPath;
            Version = xd.DocumentElement.GetAttribute("ver");
            Template = GetValue(xeValues, "template");
            PhotoFile = GetValue(xeValues, "photo");
            MaxScreenSize = GetValue(xeValues, "maxscreensize");
            int.TryParse(GetValue(xeValues, "duration"), out Duration);
            AudioSampleRate = GetValue(xeValues, "audiosamplerate");
            VideoPosition = GetValue(xeValues, "videoposition");
            RealCursor = GetValue(xeValues, "realcursor");
            CursorYellowBG = GetValue(xeValues, "cursoryellowbg");
            CursorClickRedBorder = GetValue(xeValues, "cursorclickredborder");
            SoundFile = GetValue(xeValues, "soundfile");
            SoundVolume = GetValue(xeValues, "soundvolume");
            SoundBitrate = GetValue(xeValues, "soundbitrate");
            SoundRepeat = GetValue(xeValues, "soundrepeat");

            IndexList.Clear();
            foreach (XmlElement xe in xeValues.SelectNodes("indexes/index"))
            {
                int nTime;
                int.TryParse(xe.GetAttribute("time"), out nTime);
                IndexList.Add(new FspIndex(xe.GetAttribute("title"), nTime, xe.GetAttribute("date"), xe.GetAttribute("url"), xe.GetAttribute("note")));
            }
            FileList.Clear();
            foreach (XmlElement xe in xeValues.SelectNodes("files/file"))
            {
                ProjectFileInfo pfi = new ProjectFileInfo();
                pfi.strFsPath = xe.GetAttribute("fs");
                pfi.nFsWidth = GetInt(xe, "fsWidth");
                pfi.nFsHeight = GetInt(xe, "fsHeight");
                pfi.nSrcPos = GetInt(xe, "srcPos");
                pfi.nSrcPosEnd = GetInt(xe, "srcPosEnd");
                pfi.nMediaSrcPos = GetInt(xe, "mediaSrcPos");
                pfi.strVideoPath = xe.GetAttribute("video");
                pfi.nVideoSrcPos = GetInt(xe, "videoSrcPos");
                pfi.nVideoWidth = GetInt(xe, "videoWidth");
                pfi.nVideoHeight = GetInt(xe, "videoHeight");
                FileList.Add(pfi);
            }
            return true;
        }

        /// <summary>
        /// Writes the values into XmlDoc and saves it to strPath; "" saves to the file it was
        /// loaded from.
        /// </summary>
        public void Save(string strPath)
        {
            if (strPath != "")
                m_strPath = strPath;
            if (XmlDoc.DocumentElement == null)
                XmlDoc.AppendChild(XmlDoc.CreateElement("powercam"));
            XmlElement xeValues = XmlDoc.DocumentElement["project"];
            if (xeValues == null)
                xeValues = (XmlElement)XmlDoc.DocumentElement.AppendChild(XmlDoc.CreateElement("project"));

            XmlDoc.DocumentElement.SetAttribute("ver", Version);
            SetValue(xeValues, "template", Template);
            SetValue(xeValues, "photo", PhotoFile);
            SetValue(xeValues, "maxscreensize", MaxScreenSize);
            SetValue(xeValues, "duration", Duration.ToString());
            SetValue(xeValues, "audiosamplerate", AudioSampleRate);
            SetValue(xeValues, "videoposition", VideoPosition);
            SetValue(xeValues, "realcursor", RealCursor);
            SetValue(xeValues, "cursoryellowbg", CursorYellowBG);
            SetValue(xeValues, "cursorclickredborder", CursorClickRedBorder);
            SetValue(xeValues, "soundfile", SoundFile);
            SetValue(xeValues, "soundvolume", SoundVolume);
            SetValue(xeValues, "soundbitrate", SoundBitrate);
            SetValue(xeValues, "soundrepeat", SoundRepeat);

            XmlElement xeIndexes = ClearList(xeValues, "indexes");
            foreach (FspIndex fi in IndexList)
            {
                XmlElement xe = (XmlElement)xeIndexes.AppendChild(XmlDoc.CreateElement("index"));
                xe.SetAttribute("title", fi.Title);
                xe.SetAttribute("time", fi.Time.ToString());
                xe.SetAttribute("date", fi.Date);
                xe.SetAttribute("url", fi.Url);
                xe.SetAttribute("note", fi.Note);
            }
            XmlElement xeFiles = ClearList(xeValues, "files");
            foreach (ProjectFileInfo pfi in FileList)
            {
                XmlElement xe = (XmlElement)xeFiles.AppendChild(XmlDoc.CreateElement("file"));
                xe.SetAttribute("fs", pfi.strFsPath);
                xe.SetAttribute("fsWidth", pfi.nFsWidth.ToString());
                xe.SetAttribute("fsHeight", pfi.nFsHeight.ToString());
                xe.SetAttribute("srcPos", pfi.nSrcPos.ToString());
                xe.SetAttribute("srcPosEnd", pfi.nSrcPosEnd.ToString());
                xe.SetAttribute("mediaSrcPos", pfi.nMediaSrcPos.ToString());
                xe.SetAttribute("video", pfi.strVideoPath ?? "");
                xe.SetAttribute("videoSrcPos", pfi.nVideoSrcPos.ToString());
                xe.SetAttribute("videoWidth", pfi.nVideoWidth.ToString());
                xe.SetAttribute("videoHeight", pfi.nVideoHeight.ToString());
            }

            XmlDoc.Save(m_strPath);
        }

        /// <summary>
        /// Size of the recorded screen, the canvas of the slides (MaxScreenSize, "WxH").
        /// </summary>
        public void GetFileHeaderDim(ref int nWidth, ref int nHeight)
        {
            string[] arrDim = MaxScreenSize.Split('x');
            if (arrDim.Length == 2)
            {
                int.TryParse(arrDim[0], out nWidth);
                int.TryParse(arrDim[1], out nHeight);
            }
        }

        /// <summary>
        /// Size of the teacher video: that of the first media file with one; 0 x 0 without.
        /// </summary>
        public void GetVideoResolution(ref int nWidth, ref int nHeight)
        {
            nWidth = 0;
            nHeight = 0;
            foreach (ProjectFileInfo pfi in FileList)
            {
                if (!string.IsNullOrEmpty(pfi.strVideoPath))
                {
                    nWidth = pfi.nVideoWidth;
                    nHeight = pfi.nVideoHeight;
                    return;
                }
            }
        }

        /// <summary>
        /// The ver attribute of the file's root; "" when there is none or the file can't be read.
        /// </summary>
        public static string GetFspVer(string strPath)
        {
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.Load(strPath);
                return xd.DocumentElement.GetAttribute("ver");
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return "";
            }
        }

        /// <summary>
        /// Removes from the file the note, zoom and subtitle elements, which the current version
        /// does not carry over from old projects.
        /// </summary>
        public static void RemoveNoteZoomSubtitle(string strPath)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(strPath);
            List<XmlNode> listRemove = new List<XmlNode>();
            foreach (XmlNode xn in xd.SelectNodes("//note | //zoom | //subtitle"))
                listRemove.Add(xn);
            foreach (XmlNode xn in listRemove)
                xn.ParentNode.RemoveChild(xn);
            xd.Save(strPath);
        }

        private static string GetValue(XmlElement xeValues, string strName)
        {
            XmlElement xe = xeValues[strName];
            return xe == null ? "" : xe.InnerText;
        }

        private static int GetInt(XmlElement xe, string strName)
        {
            int n;
            int.TryParse(xe.GetAttribute(strName), out n);
            return n;
        }

        private void SetValue(XmlElement xeValues, string strName, string strValue)
        {
            XmlElement xe = xeValues[strName];
            if (xe == null)
                xe = (XmlElement)xeValues.AppendChild(XmlDoc.CreateElement(strName));
            xe.InnerText = strValue ?? "";
        }

        private XmlElement ClearList(XmlElement xeValues, string strName)
        {
            XmlElement xe = xeValues[strName];
            if (xe == null)
                return (XmlElement)xeValues.AppendChild(XmlDoc.CreateElement(strName));
            xe.RemoveAll();
            return xe;
        }
    }
}
