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
    public class RestoredFilesInfo
    {
        public object FilesInfo { get; set; }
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
