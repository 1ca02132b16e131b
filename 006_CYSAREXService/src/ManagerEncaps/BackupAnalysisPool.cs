/*
 * Forwards backup parsing requests to the pool implementation from the application context, and
 * also implements the callback interface so it can relay each parse event to a public delegate
 * field. A caller sets the Act* delegates, then passes this object as the callback to
 * AsynParseData, so begin, progress, end, error and all-done events reach those delegates.
 * StopParse and GetBackupDataMgr pass straight through.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data.Restore;

namespace CYSAREX.Service.ManagerEncaps
{//备份解析池
    public class BackupAnalysisPool : ManagerBase, IBackupAnalysisPool, IBackupAnalysisPoolCallback
    {
        IBackupAnalysisPool _iBackupAnalysisPool;
        /// <summary>
        /// Each Act* field is optional; an event whose delegate is null is dropped without error.
        /// </summary>
        public Action<RestoreOptionType> ActBegin;
        public Action<object, int, int, double> ActProgress;
        public Action<RestoreOptionType> ActEnd;
        public Action<RestoreOptionType, string> ActError;
        public Action ActAllFinished;
        public BackupAnalysisPool()
        {
            this._iBackupAnalysisPool = _AppContext.GetBackupAnalysisPoolImpl();
        }
        public void AsynParseData(string backupPath, RestoreOptionType[] itemTypes, IBackupAnalysisPoolCallback callback)
        {
            this._iBackupAnalysisPool.AsynParseData(backupPath, itemTypes, callback);
        }

        public void StopParse()
        {
            this._iBackupAnalysisPool.StopParse();
        }

        public IBackupData GetBackupDataMgr(RestoreOptionType type)
        {
            return this._iBackupAnalysisPool.GetBackupDataMgr(type);
        }

        public void OnBegin(RestoreOptionType type)
        {
            if (this.ActBegin != null)
            {
                this.ActBegin(type);
            }
        }

        public void OnEnd(RestoreOptionType type)
        {
            if (this.ActEnd != null)
            {
                this.ActEnd(type);
            }
        }

        /// <summary>
        /// The option type is not passed on. process and total are cast from uint to int, and
        /// totalProcess is passed as is.
        /// </summary>
        public void OnReceive(RestoreOptionType type, object data, uint process, uint total, double totalProcess)
        {
            if (this.ActProgress != null)
            {
                this.ActProgress(data, (int)process, (int)total, totalProcess);
            }
        }

        /// <summary>
        /// Accepts every item, whatever its arguments.
        /// </summary>
        public bool DeletedDataFilter(RestoreOptionType type, object data, List<object> alldatas)
        {
            return true;
        }

        public void OnError(RestoreOptionType type, string msg)
        {
            if (ActError != null)
            {
                ActError(type, msg);
            }
        }

        public void OnAllAnalysisDone()
        {
            if (this.ActAllFinished != null)
            {
                this.ActAllFinished();
            }
        }
    }
}
