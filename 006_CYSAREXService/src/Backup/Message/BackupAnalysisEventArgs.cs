/*
 * Carries one progress report from backup analysis: the item type, the data received, that item's
 * current and total progress, and the overall progress.
 */
using System;
using CYSAREX.Foundation.Data.Restore;

namespace CYSAREX.Service.Backup.Message
{
    public class BackupAnalysisEventArgs : EventArgs
    {
        public object Data { get; set; }
        public RestoreOptionType Type { get; set; }
        public double ItemCurrentProgress { get; set; }
        public double ItemTotalProgress { get; set; }
        public double TotalProgress { get; set; }
    }
}
