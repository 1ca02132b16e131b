/*
 * Reads and writes keys of one INI file through the Windows private-profile functions in kernel32,
 * using the path given to the constructor for every call.
 */
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace ZENROVIOWin.Register
{
    public class IniClass
    {
         public string iniPath;
 
         [DllImport("kernel32", CharSet=CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);
         [DllImport("kernel32", CharSet=CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        public IniClass(string iniPath)
         {
             this.iniPath = iniPath;
         }
         public void IniWriteValue(string Section, string Key, string Value)
         {
             WritePrivateProfileString(Section, Key, Value, this.iniPath);
         }
         public string IniReadValue(string Section, string Key)
         {
            // Values longer than the 500-character buffer come back truncated, and a missing
            // section or key yields an empty string because that is the default passed in.
            StringBuilder temp = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", temp, 500, this.iniPath);
             return temp.ToString();
 
         }
          public bool ExistIniFile()
         {
             return File.Exists(this.iniPath);
         }
    }
}
