/*
 * Starts an asynchronous analysis of a backup folder through an analysis pool and turns the pool's
 * callbacks into public events. BackupAnalysis checks the path, the item types and the pool, and
 * raises the done event at once if any check fails instead of starting. The service passes itself
 * as the pool callback: OnBegin raises the begin event, OnReceive raises the progress event, and
 * OnAllAnalysisDone raises the done event. OnEnd and OnError do nothing, and DeletedDataFilter
 * accepts every item.
 */
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Service.Backup.Message;

namespace CYSAREX.Service.Backup
{
    public class DeviceBackupService : IBackupAnalysisService, IBackupAnalysisPoolCallback
    {
        /// <summary>
        /// Kept so StopParse can reach the pool from the most recent run; it stays null until
        /// BackupAnalysis gets past its path and type checks.
        /// </summary>
        private IBackupAnalysisPool backupAnalysisPool;
        private ApplicationContext applicationContext;
        public event BackupAnalysisBeginEventHandler BackupAnalysisBeginEvent;

        public void OnBackupAnalysisBegin(RestoreOptionType type)
        {
            BackupTypeEventArgs e = new BackupTypeEventArgs();
            e.Type = type;

            // Copying the delegate into a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            BackupAnalysisBeginEventHandler handler = BackupAnalysisBeginEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event BackupAnalysisDoneEventHandler BackupAnalysisDoneEvent;

        public void OnBackupAnalysisDone()
        {
            BackupAnalysisDoneEventHandler handler = BackupAnalysisDoneEvent;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }

        public event BackupAnalysisProgressEventHandler BackupAnalysisProgressEvent;

        public void OnBackupAnalysisProgressChanged(RestoreOptionType type, object data, uint process, uint total, double totalProcess)
        {
            BackupAnalysisProgressEventHandler handler = BackupAnalysisProgressEvent;
            // Event arguments are built only when someone is subscribed.
            if (handler != null)
            {
                BackupAnalysisEventArgs e = new BackupAnalysisEventArgs();
                e.Data = data;
                e.Type = type;
                e.ItemCurrentProgress = process;
                e.ItemTotalProgress = total;
                e.TotalProgress = totalProcess;
                handler(this, e);
            }
        }

        #region constructor
        public DeviceBackupService(ApplicationContext context)
        {
            this.applicationContext = context;
        }
        #endregion

        public void BackupAnalysis(string path, List<RestoreOptionType> itemTypes)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.Directory.Exists(path))
            {
                // Raising done even when nothing starts means listeners waiting for completion are
                // always released.
                OnAllAnalysisDone();
                return;
            }

            if (itemTypes == null || itemTypes.Count <= 0)
            {
                OnAllAnalysisDone();
                return;
            }

            // The pool is fetched again on each call, replacing the one StopParse would otherwise
            // reach.
            backupAnalysisPool = applicationContext.GetBackupAnalysisPoolImpl();

            if (backupAnalysisPool == null)
            {
                OnAllAnalysisDone();
                return;
            }
            // The pool receives an array copy of the list, and this service as the callback target
            // for results.
            backupAnalysisPool.AsynParseData(path, itemTypes.ToArray(), this);
        }

        /// <summary>
        /// stop backup analysis if analyzing
        /// </summary>
        public void StopParse()
        {
            // Does nothing if no analysis has been started.
            if (backupAnalysisPool != null)
            {
                backupAnalysisPool.StopParse();
            }
        }

        #region IBackupAnalysisPoolCallback
        public void OnBegin(RestoreOptionType type)
        {
            this.OnBackupAnalysisBegin(type);
        }

        public void OnEnd(RestoreOptionType type)
        {

        }

        public void OnReceive(RestoreOptionType type, object data, uint process, uint total, double totalProcess)
        {
            this.OnBackupAnalysisProgressChanged(type, data, process, total, totalProcess);
        }

        public bool DeletedDataFilter(RestoreOptionType type, object data, List<object> alldatas)
        {
            // Returning true for every item means no data is filtered here.
            return true;
        }

        public void OnError(RestoreOptionType type, string msg)
        {
            
        }

        public void OnAllAnalysisDone()
        {
            this.OnBackupAnalysisDone();
        }
        #endregion
    }
}
