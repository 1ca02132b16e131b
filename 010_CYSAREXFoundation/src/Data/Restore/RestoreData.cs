// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.Restore
{
    public interface IBackupAnalysisPoolCallback
    {
    }
    public interface IBackupData
    {
    }
    public class RestoreAppDataParams
    {
        public string adb_folder { get; set; }
        public string dest_dev_serial_num { get; set; }
        public string in_folder { get; set; }
        public string out_folder { get; set; }
        public string resource_folder { get; set; }
        public AppDataRestoreType RestoreType { get; set; }
        public string temp_folder { get; set; }
    }
    /// <summary>One file the merge wrote: where it goes in the iOS backup or on the Android device.</summary>
    public class RestoredFileInfo
    {
        public RestoredFileType file_type { get; set; }
        public string domain { get; set; }
        public string ios_device_path { get; set; }
        public string an_device_path { get; set; }
        public string local_path { get; set; }
    }
    public class RestoredFilesInfo
    {
        public RestoredFileInfo[] FilesInfo { get; set; }
        public int restore_status { get; set; }
        public long Size { get; set; }
    }
    public class RestoreProgressMessageEventArgs
    {
        public object CurrentDone { get; set; }
        public double ProgressRatio { get; set; }
        public int Total { get; set; }
    }
}
