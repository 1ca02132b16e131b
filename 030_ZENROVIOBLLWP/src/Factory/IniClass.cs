using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace ZENROVIO.BLLWP.Factory
{
    /// <summary>
    /// Each instance wraps one INI file and passes its path to the kernel32 profile functions on
    /// every read and write.
    /// </summary>
    public class IniClass
    {
        /// <summary>
        /// 写入INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读取INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder retVal, int size, string filePath);

        public string iniPath;
        /// <summary>
        /// The path is stored as given and not checked here; ExistIniFile reports whether it points
        /// at a file.
        /// </summary>
        public IniClass(string iniPath)
        {
            this.iniPath = iniPath;
        }

        /// <summary>
        /// 写入INI
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // The result of the native write is ignored, so a failed write, such as to a read-only
            // path, passes silently.
            WritePrivateProfileString(Section, Key, Value, this.iniPath);
        }

        /// <summary>
        /// 读取INI
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public String IniReadValue(string Section, string Key)
        {
            //每次从ini中读取多少字节
            StringBuilder temp = new StringBuilder(500);
            // The buffer is 500 characters, so a longer value comes back cut short; a missing key
            // or file yields the empty default, not null.
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, iniPath);

            // The count of copied characters in i is not checked, so an empty string cannot be
            // told apart from a missing key.
            return temp.ToString();
        }

        /// <summary>
        /// 验证文件是否存在
        /// </summary>
        /// <returns>布尔值</returns>
        public bool ExistIniFile()
        {
            return File.Exists(this.iniPath);
        }
    }
}
