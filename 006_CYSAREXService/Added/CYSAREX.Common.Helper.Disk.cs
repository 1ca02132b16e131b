// Written from its callers in 006 (BackupInfoAnalysis sizes a backup folder); the project's file that held it is missing.
using System.IO;
using System.Linq;

namespace CYSAREX.Common.Helper
{
    public static class DiskHelper
    {
        /// <summary>Bytes of every file under the folder, 0 for a folder that does not exist.</summary>
        public static long GetFolderSize(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path)) return 0;
            return new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }
    }
}
