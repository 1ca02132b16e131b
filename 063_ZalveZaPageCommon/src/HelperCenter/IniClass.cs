/*
 * Wraps the Windows private-profile API so callers can read and write string values in one INI
 * file, whose path is fixed when the object is built. Each read or write passes the stored path to
 * kernel32, and nothing is cached in between.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalveZa.PageCommon.HelperCenter
{
    public class IniClass
    {
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);//写入ini文件函数

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder sbResult, int nSize, string strFilePath);//读取ini文件函数

        public string iniPath;

        public IniClass(string iniPath)
        {
            this.iniPath = iniPath;
        }

        /// <summary>
        /// 更新Ini保存的内容
        /// </summary>
        /// <param name="Section">表名</param>
        /// <param name="Key">键名</param>
        /// <param name="Value">键值</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.iniPath);
        }

        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(500);
            // The default is an empty string, so a missing section or key reads as "". The
            // 500-character buffer limits how much of a value comes back.
            GetPrivateProfileString(Section, Key, "", temp, 500, iniPath);
            return temp.ToString();
        }

        public bool ExistIniFile()
        {
            // Reads use the empty default, so a missing file and an empty key look the same to
            // IniReadValue. This check is how a caller tells them apart.
            return File.Exists(iniPath);
        }
    }
}
