/*
 * Declares the contract for analysing backup data. A caller starts BackupAnalysis with a path and
 * the restore option types to look for, listens for the begin, progress and done events, and can
 * call StopParse to end the parse.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Restore;

namespace CYSAREX.Service.Backup
{
    namespace Message
    {
        public delegate void BackupAnalysisBeginEventHandler(object sender, BackupTypeEventArgs args);

        /// <summary>
        /// The done event carries plain EventArgs, so it signals only that analysis ended and
        /// passes no result data.
        /// </summary>
        public delegate void BackupAnalysisDoneEventHandler(object sender, EventArgs args);

        public delegate void BackupAnalysisProgressEventHandler(object sender, BackupAnalysisEventArgs args);
    }

    public interface IBackupAnalysisService
    {
        event Message.BackupAnalysisBeginEventHandler BackupAnalysisBeginEvent;
        event Message.BackupAnalysisDoneEventHandler BackupAnalysisDoneEvent;
        event Message.BackupAnalysisProgressEventHandler BackupAnalysisProgressEvent;

        void BackupAnalysis(String path, List<RestoreOptionType> itemTypes);

        /// <summary>
        /// 停止解析备份数据，释放资源
        /// </summary>
        void StopParse();
    }
}
