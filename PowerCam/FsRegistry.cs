using Microsoft.Win32;

namespace PowerCam
{
    /// <summary>
    /// Settings and tokens under the current user's key Software\DalvoTro (on Mono a
    /// file-backed registry).
    /// </summary>
    public static class FsRegistry
    {
        private const string ROOT_KEY = @"Software\DalvoTro\";

        /// <summary>
        /// strDefault when the value or its key is not there.
        /// </summary>
        public static string GetSetting(string strKey, string strName, string strDefault)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(ROOT_KEY + strKey))
            {
                if (rk == null)
                    return strDefault;
                object oValue = rk.GetValue(strName);
                return oValue == null ? strDefault : oValue.ToString();
            }
        }

        public static void SaveSetting(string strKey, string strName, string strValue)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(ROOT_KEY + strKey))
            {
                rk.SetValue(strName, strValue);
            }
        }
    }
}
