/*
 * Reads and writes Key=Value entries in an INI file through the Win32 private-profile functions in
 * kernel32. The constructor fixes the file path for the instance, and every later call passes that
 * path to the native function. Writing creates the section or key when absent. Reading returns an
 * empty string for a missing entry, so a missing key and an empty value look the same.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

/// <summary>
/// 关于初始化文件操作的类
/// </summary>
namespace ZalveZa
{
    public class IniClass
    {
        #region 属性
        /// <summary>
        /// 初始化文件路径
        /// </summary>
        public string iniPath;
        #endregion

        #region 方法
        /// <summary>
        /// 关于初始化文件操作的类
        /// <param name="iniPath">初始化文件路径</param>
        /// </summary>

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Both imports use the default DllImport marshalling, so strings cross into the native
        /// calls as ANSI text.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public IniClass(string iniPath)
        {
            // The path is stored as given. The native calls resolve a name without a directory in
            // the Windows directory, not in the working directory.
            this.iniPath = iniPath;
        }

        /// <summary>
        /// 写入初始化文件
        /// </summary>
        /// <param name="Section">节点名，INI文件节点以[]括起来</param>
        /// <param name="Key">项名，一个Section下可以包含多个Key,每个Key是一个字符串加一个等号，等号后面是Value,所以格式是“Key=Value”</param>
        /// <param name="Value">项值，Value就是Key这个项的中值“Key=Value”</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {

            // The native result is discarded, so a failed write is not reported to the caller.
            WritePrivateProfileString(Section, Key, Value, this.iniPath);
        }
        /// <summary>
        /// 读出初始化文件
        /// <param name="Section">节点名</param>
        /// <param name="Key">项名</param>
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            // The 500-character buffer sets the longest value that can be read. Longer values come
            // back truncated to the buffer size.
            StringBuilder temp = new StringBuilder(500);

            // The empty default makes an absent section, key or file all read as an empty string.
            // The returned length is not used, because ToString stops at the written text.
            int i = GetPrivateProfileString(Section, Key, "", temp, 500, this.iniPath);

            return temp.ToString();
        }

        /// <summary>
        /// 读取初始化文件是否存在
        /// </summary>
        /// <returns></returns>
        public bool ExistIniFile()
        {
            // Only checks that the file exists; reads against a missing file still succeed with
            // empty strings.
            return File.Exists(iniPath);
        }
        #endregion
    }
}
