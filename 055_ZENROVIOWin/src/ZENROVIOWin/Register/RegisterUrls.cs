/*
 * Gives the register and buy web-service URLs. It returns built-in defaults unless TSTestURL.ini
 * exists beside the executable and its SoftCode matches this machine's disk ID. The disk ID is
 * cached in a static field across calls.
 */
using System;
using System.Windows.Forms;

namespace ZENROVIOWin.Register
{
    internal class RegisterUrls
    {
        private static object diskId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetRegisterUrl()
        {
            return ReadUrl("UserRegisterUrl", "http://Server.example:8012/WebRegister.asmx");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetBuyUrl()
        {
            return ReadUrl("UserBuyUrl", "http://server.example:8012/SelFunctions.aspx");
        }

        private static string ReadUrl(string key, string defaultUrl)
        {
            string url = defaultUrl;
            ZENROVIO.Setting.IniClass iniClass = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\TSTestURL.ini");
            // Without the ini file the default is returned and no settings are read.
            if (!iniClass.ExistIniFile())
                return url;
            // Settings and registration info are read before the disk ID on the first lookup, and
            // again on any call where the ID is still empty.
            if (string.IsNullOrWhiteSpace((string)diskId))
            {
                ZENROVIO.Setting.SettingHelper.ReadAllSetting();
                ZENROVIO.Setting.SettingHelper.ReadRegInfo();
                diskId = ZalveZa.Encryptor.RegDBTools.GetDiskID();
            }
            // A SoftCode that doesn't match keeps the default URL.
            if (((string)iniClass.IniReadValue("webservice", "SoftCode")).Equals((string)diskId))
                url = (string)iniClass.IniReadValue("webservice", key);
            return url;
        }
    }
}
