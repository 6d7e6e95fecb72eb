using System.Drawing;
using System.IO;

namespace PowerCam.Properties
{
    /// <summary>
    /// Resources of the PowerCam layer, embedded as files (the .resx of a net48 project with
    /// pictures can't be compiled by the .NET SDK on Linux). Public: the upgrade form and the
    /// theme editor take the program icon from here.
    /// </summary>
    public static class Resources
    {
        private static Icon m_e10;

        public static Icon e10
        {
            get
            {
                if (m_e10 == null)
                {
                    using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("PowerCam.Properties.e10.ico"))
                        m_e10 = new Icon(s);
                }
                return m_e10;
            }
        }
    }
}
