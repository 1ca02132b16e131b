/*
 * Reads, writes and checks one INI file through the Win32 private-profile functions. The path is
 * kept in FilePath and passed to kernel32 on every call.
 */
namespace Frame.Config
{
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    internal partial class IniFile
    {
        [DllImport("kernel32")]

        private static extern long WritePrivateProfileString(string Se, string Kee, string Val, string Filepath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Se, string Key, string Def, StringBuilder retVal, int Size, string Filepath);

        public object FilePath;

        [MethodImpl(MethodImplOptions.NoInlining)]

        public IniFile(string path)
        {
            OnConstructed(this);
            this.FilePath = path;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string section, string key, string value)
        {

            // Win32 creates the file, section and key as needed and replaces an existing value.
            WritePrivateProfileString(section, key, value, (string)this.FilePath);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Read(string section, string key)
        {
            // The buffer holds 500 characters, so longer values come back cut to 499. A missing
            // key or file yields the empty default.
            StringBuilder StrBuilder = new System.Text.StringBuilder(500);
            GetPrivateProfileString(section, key, "", StrBuilder, 500, (string)this.FilePath);
            return StrBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public bool Exists()
        {
            return File.Exists((string)this.FilePath);
        }
    }

}
