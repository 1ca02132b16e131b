// Written from its callers in 006 (BackupInfoAnalysis sizes a backup folder, DeveloperPluginService checks the
// space left for a download); the project's file that held it is missing.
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

        /// <summary>Bytes free to the user on the drive that holds the folder (the folder need not exist yet).</summary>
        public static long GetSpecifyDirectoryFreeSpace(string path)
        {
            var root = Path.GetPathRoot(Path.GetFullPath(path));
            var drive = DriveInfo.GetDrives().Where(d => d.IsReady && Path.GetFullPath(path).StartsWith(d.Name))
                .OrderByDescending(d => d.Name.Length).FirstOrDefault() ?? new DriveInfo(root);
            return drive.AvailableFreeSpace;
        }

        /// <summary>Removes the file if it is there; a file that cannot be removed is left, and false returned.</summary>
        public static bool DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>The root of the ready fixed drive with the most free space (the app-data restores put their work folders there).</summary>
        public static string GetHardDiskLargestFreeSpace()
        {
            var drive = DriveInfo.GetDrives().Where(d => d.IsReady && d.DriveType == DriveType.Fixed)
                .OrderByDescending(d => d.AvailableFreeSpace).FirstOrDefault();
            return drive != null ? drive.Name : Path.GetPathRoot(Path.GetTempPath());
        }
    }
}
