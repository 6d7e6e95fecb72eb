using System.IO;
using System.Xml;

namespace BasicUtility
{
    /// <summary>
    /// The user-interface strings of the suite, read from res.xml:
    /// &lt;resource&gt;&lt;section name="frmX"&gt;&lt;string id="key"&gt;text&lt;/string&gt;...&lt;/section&gt;...&lt;/resource&gt;
    /// A string missing from the file gives the caller's default text.
    /// </summary>
    public static class Lang
    {
        private static XmlDocument m_xmlRes = null;

        public static void Init(string strResFile)
        {
            XmlDocument doc = new XmlDocument();
            string strPath = strResFile.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(strPath))
                doc.Load(strPath);
            m_xmlRes = doc;
        }

        public static string GetResource(string strSection, string strKey)
        {
            return GetResource(strSection, strKey, "");
        }

        public static string GetResource(string strSection, string strKey, string strDefault)
        {
            // The programs that never call Init read the strings file beside the application.
            if (m_xmlRes == null)
                Init(Path.Combine(FSUtility.AppFolder, "res.xml"));
            XmlNode node = null;
            foreach (XmlNode section in m_xmlRes.SelectNodes("/resource/section"))
            {
                if (section.Attributes["name"] != null && section.Attributes["name"].Value == strSection)
                {
                    foreach (XmlNode item in section.SelectNodes("string"))
                    {
                        if (item.Attributes["id"] != null && item.Attributes["id"].Value == strKey)
                        {
                            node = item;
                            break;
                        }
                    }
                }
                if (node != null)
                    break;
            }
            return node != null ? node.InnerText : strDefault;
        }
    }
}
