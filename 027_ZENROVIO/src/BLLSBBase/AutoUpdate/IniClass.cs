/*
 * Reads and writes string values in an INI file through the Windows kernel32 profile-string
 * functions, using the path in iniPath, and checks whether that file exists.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace ZENROVIO.BLLSBBase.AutoUpdate
{
    public partial class IniClass
    {
        /// <summary>
        /// This path is passed as the file name to every native call, and it can be changed after
        /// construction.
        /// </summary>
        public string iniPath;
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string p1, string p2, string p3, string p4);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string p1, string p2, string p3, StringBuilder p4, int p5, string p6);

        public IniClass(string iniPath)
        {
            InitializeInstance(this);
            this.iniPath = iniPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, iniPath);
        }

        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(500);
            // A missing key yields the empty default, and a value longer than the 500-character
            // buffer comes back cut short.
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, iniPath);
            return temp.ToString();
        }

        public bool ExistIniFile()
        {
            return File.Exists(iniPath);
        }
    }
}
