/*
 * Drives three staged jobs over a device's SQLite database files: pulling them, decreasing them
 * and pushing them back. Each Start method empties its queue, builds processors for the type flags
 * it is given, then dequeues and runs them one by one, passing itself as their progress sink. The
 * processors report back through the IProgressor callbacks, which this class turns into typed
 * begin, progress, success and failure events, adding current/total counts to progress messages.
 * An interrupted flag, read and written under one lock, lets StopPullDb and StopDecreaseDb end a
 * run between processors and stop the processor that is running.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Foundation.Data.DecreaseSqlite;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Processor.DecreaseSqlite;

namespace CYSAREX.Service.Service.DecreaseDb
{
    /// <summary>
    /// Carries the context, device id and working folder; the service copies them in its
    /// constructor and again in UpdateParam.
    /// </summary>
    public class DecreaseDbServiceParam
    {
        public ApplicationContext AppContext { get; set; }
        public string DeviceId { get; set; }
        public string FolderPath { get; set; }
        public DecreaseDbServiceParam() { }
    }

    /// <summary>
    /// 清理相机图库sqlite数据
    /// </summary>
    public class DecreaseDbService : IDecreaseDbService, IDisposable, IProgressor
    {
        public event Action PullDbBeginEvent;
        public event Action<double, ProgressMsgArgs> PullDbProgressUpdateEvent;
        public event Action<PullDbFileSuccessMessage> PullDbSuccessEvent;
        public event Action<int> PullDbFailEvent;

        public event Action PushDbBeginEvent;
        public event Action<double, ProgressMsgArgs> PushDbProgressUpdateEvent;
        public event Action<PushDbFileSucceedMessage> PushDbSuccessEvent;
        public event Action<int> PushDbFailEvent;

        public event Action DecreaseDbBeginEvent;
        public event Action<double, ProgressMsgArgs> DecreaseDbProgressUpdateEvent;
        public event Action<DecreaseDbFileSucceedMessage> DecreaseDbSuccessEvent;
        public event Action<int> DecreaseDbFailEvent;

        /// <summary>
        /// The context, device id and folder path are copied into every processor that the Add
        /// methods build.
        /// </summary>
        private ApplicationContext _appContext;
        private bool _interrupted;
        private string _deviceId = string.Empty;
        private string _sqlFolderPath = string.Empty;
        /// <summary>
        /// The lock is static, so every instance of the service shares it, while each instance
        /// keeps its own _interrupted flag.
        /// </summary>
        private static readonly object _interruptedSyncLock = new object();
        /// <summary>
        /// Maps a decrease type to its database, -shm and -wal file names, in that order; InitData
        /// fills it once, and only the PHOTOS entry is read, by the push analysis.
        /// </summary>
        private Dictionary<enumDecreaseType, List<string>> _dicDataTypeFileNameDecreased
            = new Dictionary<enumDecreaseType, List<string>>();

        /// <summary>
        /// Set while a pull or decrease processor runs, so the matching Stop method can call Stop
        /// on it; push has no such field.
        /// </summary>
        private IProcessor _activePullProcessor;
        private IProcessor _activeDecreaseProcessor;

        private ConcurrentQueue<IProcessor> _pullProcessorQueue = new ConcurrentQueue<IProcessor>();
        private ConcurrentQueue<IProcessor> _decreaseProcessorQueue = new ConcurrentQueue<IProcessor>();
        private ConcurrentQueue<IProcessor> _pushProcessorQueue = new ConcurrentQueue<IProcessor>();

        /// <summary>
        /// Number of processors queued by the last analysis, used as the progress total; the
        /// current step is this total minus what is still queued.
        /// </summary>
        private int _nCountPullProcessor = 0;
        private int _nCountDecreaseProcessor = 0;
        private int _nCountPushProcessor = 0;

        public DecreaseDbService(DecreaseDbServiceParam param)
        {
            _appContext = param.AppContext;
            _deviceId = param.DeviceId;
            _sqlFolderPath = param.FolderPath;
            // InitData uses Dictionary.Add, so it can run only once per instance; UpdateParam does
            // not call it again.
            InitData();
        }

        /// <summary>
        /// 拉取手机数据库
        /// </summary>
        /// <param name="decreaseType"></param>
        /// <returns>0 成功</returns>
        public int StartPullDb(enumDecreaseType decreaseType)
        {
            // Clears any stop left from an earlier run, so the new run is not ended at once.
            SetInterrupted(false);

            //step 0 数据分析
            CleanProcessor(_pullProcessorQueue);
            // Rebuilds the pull queue for the requested flags and records its size as the progress
            // total.
            AnalysisPullProcessor(decreaseType);

            //step 1 启动任务流
            int iProcessResult = 0;
            // Runs processors until the queue is empty or the combined result stops equalling
            // RUN_SUCCEED, so the first failing pull ends the run.
            do
            {
                IProcessor processor = null;
                if (_pullProcessorQueue.IsEmpty || !_pullProcessorQueue.TryDequeue(out processor))
                    break;

                // Reads the flag and records the active processor under the same lock as StopPullDb.
                lock (_interruptedSyncLock)
                {
                    if (_interrupted)
                    {
                        // An interruption returns -1 when the result is still 0, and otherwise
                        // keeps the error code already gathered.
                        iProcessResult = iProcessResult == 0 ? -1 : iProcessResult;
                        break;
                    }

                    _activePullProcessor = processor;
                }
                // Process runs outside the lock, so StopPullDb can take the lock and stop this
                // processor while it works; results are OR-ed, e.g. 0 | 2 gives 2.
                iProcessResult |= processor.Process(this);
                _activePullProcessor = null;
            } while (iProcessResult == (int)ErrorCode.RUN_SUCCEED);

            return iProcessResult;
        }

        /// <summary>
        /// Setting the flag and stopping the active processor under one lock means a processor is
        /// either stopped here or refused at the flag check before it starts.
        /// </summary>
        public void StopPullDb()
        {
            lock (_interruptedSyncLock)
            {
                // SetInterrupted takes the same lock again; C# locks can be re-entered by the
                // thread that holds them, so this does not block.
                SetInterrupted(true);
                _activePullProcessor?.Stop();
            }
        }

        /// <summary>
        /// 清理拉取的数据
        /// </summary>
        /// <returns></returns>
        public int StartDecreaseDb(enumDecreaseType decreaseType)
        {
            // Unlike pull, a failing processor does not end this loop: the next one still runs and
            // codes are OR-ed, e.g. 1 then 2 gives 3; only the interrupted flag stops early.
            int iProcessResult = 0;
            SetInterrupted(false);

            //step 0
            CleanProcessor(_decreaseProcessorQueue);
            // With DbDecrease the analysis fills only the decrease queue.
            AnalysisDecreasePushProcessor(decreaseType, ProcessorType.DbDecrease);
            //step 1 启动任务流
            while (true)
            {
                IProcessor processor = null;
                if (_decreaseProcessorQueue.IsEmpty || !_decreaseProcessorQueue.TryDequeue(out processor))
                    break;

                lock (_interruptedSyncLock)
                {
                    if (GetInterrupted())
                    {
                        iProcessResult = iProcessResult == 0 ? -1 : iProcessResult;
                        break;
                    }

                    _activeDecreaseProcessor = processor;
                }
                iProcessResult |= processor.Process(this);
                _activeDecreaseProcessor = null;
            }

            return iProcessResult;
        }

        public void StopDecreaseDb()
        {
            lock (_interruptedSyncLock)
            {
                SetInterrupted(true);
                _activeDecreaseProcessor?.Stop();
            }
        }

        //推送数据库
        public int StartPushDb(enumDecreaseType decreaseType)
        {
            // Push records no active processor and StopPushDb is empty, so the flag checked below
            // is set only by StopPullDb or StopDecreaseDb on this instance.
            int iProcessResult = 0;
            SetInterrupted(false);

            //step 0
            CleanProcessor(_pushProcessorQueue);
            // With PushDbOfDecrease the analysis queues a push processor for PHOTOS only; the
            // media type gets none.
            AnalysisDecreasePushProcessor(decreaseType, ProcessorType.PushDbOfDecrease);
            //step 1 启动任务流
            while (true)
            {
                IProcessor processor = null;
                if (_pushProcessorQueue.IsEmpty || !_pushProcessorQueue.TryDequeue(out processor))
                    break;

                if (GetInterrupted())
                {
                    iProcessResult = iProcessResult == 0 ? -1 : iProcessResult;
                    break;
                }

                iProcessResult |= processor.Process(this);
            }

            return iProcessResult;
        }

        public void StopPushDb() { }

        /// <summary>
        /// 判断用户是否清理过相机图库
        /// </summary>
        /// <returns></returns>
        public bool IsExistLastDecreasedDb()
        {
            // Returns true when the folder holds a file whose name contains "Clean_Photos.sqlite"
            // but not "-new"; e.g. "Clean_Photos.sqlite-wal" matches, "Clean_Photos.sqlite-new"
            // does not. A missing folder gives false.
            bool retFlag = false;
            DirectoryInfo dir = new DirectoryInfo(_sqlFolderPath);
            if (!dir.Exists)
                return false;
            FileInfo[] fileList = dir.GetFiles();
            if (fileList == null)
                return false;

            foreach (var fileInfo in fileList)
            {
                if (fileInfo != null
                    && fileInfo.Name.Contains("Clean_Photos.sqlite")
                    && !fileInfo.Name.Contains("-new"))
                {
                    retFlag = true;
                    break;
                }
            }

            return retFlag;
        }

        public void UpdateParam(DecreaseDbServiceParam param)
        {
            // Neither the queues nor the file-name map are rebuilt; the new values reach only
            // processors created by the next Start call.
            _appContext = param.AppContext;
            _deviceId = param.DeviceId;
            _sqlFolderPath = param.FolderPath;
        }

        public void Dispose() { }

        #region Implements IProgressor
        public void OnProgressStarted(object obj)
        {
            // Each begin message type maps to one begin event; any other object is ignored.
            if (obj is PullDbFileBeginMessage)
            {
                PullDbBeginEvent?.Invoke();
                return;
            }
            if (obj is DecreaseDbFileBeginMessage)
            {
                DecreaseDbBeginEvent?.Invoke();
                return;
            }
            if (obj is PushDbFileBeginMessage)
            {
                PushDbBeginEvent?.Invoke();
                return;
            }
        }

        public void OnProgressCompleted(object obj)
        {
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            // A null args raises no event, since the counts below are written into it.
            if (args == null)
                return;

            #region MyRegion
            if (args.Obj is PullDbFileProgressMessage)
            {
                // The running processor has already been dequeued, so it is counted as current:
                // with two pull processors, while the first runs the queue holds one, giving 1 of
                // 2.
                args.Current = this._nCountPullProcessor - this._pullProcessorQueue.Count;
                args.Total = this._nCountPullProcessor;
                PullDbProgressUpdateEvent?.Invoke(dblProgress, args);
                return;
            }

            // Three kinds of decrease message all feed the same decrease progress event.
            if (args.Obj is DecreaseDbFileExecuteMessage
                || args.Obj is DecreaseDbFileProcessIdMessage
                || args.Obj is DecreaseDbFileExecuteEndMessage)
            {
                args.Current = this._nCountDecreaseProcessor - this._decreaseProcessorQueue.Count;
                args.Total = this._nCountDecreaseProcessor;
                DecreaseDbProgressUpdateEvent?.Invoke(dblProgress, args);
                return;
            }
            if (args.Obj is PushDbFileProgressMessage)
            {
                args.Current = this._nCountPushProcessor - this._pushProcessorQueue.Count;
                args.Total = this._nCountPushProcessor;
                PushDbProgressUpdateEvent?.Invoke(dblProgress, args);
                return;
            }
            #endregion
        }

        /// <summary>
        /// Leaves obj as it is and raises nothing.
        /// </summary>
        public void OnProgressFailuring(int iError, ref object obj)
        {
        }

        public void OnProgressFailured(int iError, object obj)
        {
            // Failure messages map to fail events that carry only the error code; unknown types
            // are dropped.
            if (obj is PullDbFillFailedMessage)
            {
                PullDbFailEvent?.Invoke(iError);
                return;
            }
            if (obj is DecreaseDbFileFailedMessage)
            {
                DecreaseDbFailEvent?.Invoke(iError);
                return;
            }
            if (obj is PushDbFileFailedMessage)
            {
                PushDbFailEvent?.Invoke(iError);
                return;
            }
        }

        public void OnProgressSucceed(object obj)
        {
            if (obj is PullDbFileSuccessMessage)
            {
                // Success events pass the message on, cast to its concrete type.
                PullDbSuccessEvent?.Invoke((PullDbFileSuccessMessage)obj);
                return;
            }

            if (obj is DecreaseDbFileSucceedMessage)
            {
                DecreaseDbSuccessEvent?.Invoke((DecreaseDbFileSucceedMessage)obj);
                return;
            }
            if (obj is PushDbFileSucceedMessage)
            {
                PushDbSuccessEvent?.Invoke((PushDbFileSucceedMessage)obj);
                return;
            }
        }

        /// <summary>
        /// Always reports "not cancelled"; runs are ended through the Stop methods instead.
        /// </summary>
        public bool OnProgressCancelled()
        {
            return false;
        }
        #endregion

        //初始化数据
        private void InitData()
        {
            //step 0
            List<string> list0 = new List<string>
            {
                "Clean_Photos.sqlite",
                "Clean_Photos.sqlite-shm",
                "Clean_Photos.sqlite-wal"
            };

            // Order matters: AddPushDbProcessor takes index 0 as the database, 1 as -shm and 2 as
            // -wal.
            _dicDataTypeFileNameDecreased.Add(enumDecreaseType.PHOTOS, list0);

            //step 1
            List<string> list1 = new List<string>
            {
                "Clean_MediaLibrary.sqlitedb",
                "Clean_MediaLibrary.sqlitedb-shm",
                "Clean_MediaLibrary.sqlitedb-wal"
            };

            _dicDataTypeFileNameDecreased.Add(enumDecreaseType.MEIDA, list1);

            //step 2
            List<string> list2 = new List<string>();
            // UNKNOWN gets an empty list, which would fail the three-name check in the push
            // analysis.
            _dicDataTypeFileNameDecreased.Add(enumDecreaseType.UNKNOWN, list2);
        }

        //1.数据分析拉取
        private void AnalysisPullProcessor(enumDecreaseType decreaseType)
        {
            //相机图库
            if ((int)enumDecreaseType.PHOTOS == (((int)decreaseType) & ((int)enumDecreaseType.PHOTOS)))
            {
                // The type argument is tested as bit flags; e.g. PHOTOS | MEIDA yields two pull
                // processors, one for PHOTOS and one for MEIDA | UNKNOWN.
                enumDecreaseType type = enumDecreaseType.PHOTOS;
                AddPullDbProcessor(type);
            }

            //图库
            if ((int)enumDecreaseType.MEIDA == (((int)decreaseType) & ((int)enumDecreaseType.MEIDA))
                || ((int)enumDecreaseType.UNKNOWN == (((int)decreaseType) & ((int)enumDecreaseType.UNKNOWN))))
            {
                // MEIDA and UNKNOWN share one processor whose type has both flags, so asking for
                // either or both queues it only once.
                enumDecreaseType type = enumDecreaseType.MEIDA | enumDecreaseType.UNKNOWN;
                AddPullDbProcessor(type);
            }

            // The total is taken after every processor is queued, before any is dequeued.
            _nCountPullProcessor = _pullProcessorQueue.Count;
        }

        //2.分析清理，切分保存数据库业务
        private void AnalysisDecreasePushProcessor(enumDecreaseType decreaseType, ProcessorType processorType)
        {
            // processorType decides which queue is filled: DbDecrease gives decrease processors
            // for PHOTOS and for MEIDA | UNKNOWN, PushDbOfDecrease gives one push processor for
            // PHOTOS.
            List<string> lstFile = null;
            //相机图库
            if ((int)enumDecreaseType.PHOTOS == (((int)decreaseType) & ((int)enumDecreaseType.PHOTOS)))
            {
                enumDecreaseType type = enumDecreaseType.PHOTOS;
                if (processorType == ProcessorType.DbDecrease)
                    AddDecreaseDbProcessor(type);

                //获取数据库文件名
                lstFile = _dicDataTypeFileNameDecreased[type];
                // A push processor needs all three file names; the indexer above would throw if
                // PHOTOS were missing from the map.
                if (lstFile != null && lstFile.Count >= 3 && processorType == ProcessorType.PushDbOfDecrease)
                    AddPushDbProcessor(lstFile[0], lstFile[1], lstFile[2], type);
            }

            //图库
            if ((int)enumDecreaseType.MEIDA == (((int)decreaseType) & ((int)enumDecreaseType.MEIDA))
                || ((int)enumDecreaseType.UNKNOWN == (((int)decreaseType) & ((int)enumDecreaseType.UNKNOWN))))
            {
                enumDecreaseType type = enumDecreaseType.MEIDA | enumDecreaseType.UNKNOWN;
                if (processorType == ProcessorType.DbDecrease)
                    AddDecreaseDbProcessor(type);
            }

            // Both totals are refreshed on each call, so the queue this call does not fill keeps
            // whatever count it still holds.
            _nCountDecreaseProcessor = _decreaseProcessorQueue.Count;
            _nCountPushProcessor = _pushProcessorQueue.Count;
        }

        //1.添加拉取器
        private void AddPullDbProcessor(enumDecreaseType decreaseType)
        {
            // Each processor gets the service's current device id, folder, context and the
            // requested type.
            var param = new PullDbProcessorParam
            {
                DeviceId = _deviceId,
                FolderPath = _sqlFolderPath,
                AppContext = _appContext,
                DecreasedDbType = decreaseType
            };

            var processor = new PullDbProcessor(param);
            this._pullProcessorQueue.Enqueue(processor);
        }

        //2.添加清理器,清理手机删除相机图库的乱码数据
        private void AddDecreaseDbProcessor(enumDecreaseType decreaseType)
        {
            DecreaseDbProcessorParam param = new DecreaseDbProcessorParam
            {
                DeviceId = _deviceId,
                FolderPath = _sqlFolderPath,
                AppContext = _appContext,
                DecreasedDbType = decreaseType
            };

            DecreaseDbProcessor processor = new DecreaseDbProcessor(param);
            _decreaseProcessorQueue.Enqueue(processor);
        }

        //3.删除过的数据库才会分割数据库
        private void AddPushDbProcessor(string sqlName, string shmName, string walName, enumDecreaseType decreaseType)
        {
            // Full paths are built from the working folder, e.g. folder "C:\db" and
            // "Clean_Photos.sqlite" give "C:\db\Clean_Photos.sqlite".
            string sqlPath = Path.Combine(_sqlFolderPath, sqlName);
            string sqlShmPath = Path.Combine(_sqlFolderPath, shmName);
            string sqlWalPath = Path.Combine(_sqlFolderPath, walName);

            PushDbProcessorParam param = new PushDbProcessorParam
            {
                DeviceId = _deviceId,
                FolderPath = _sqlFolderPath,
                AppContext = _appContext,
                SqlPath = sqlPath,
                SqlShmPath = sqlShmPath,
                SqlWalPath = sqlWalPath,
                DecreasedDbType = decreaseType
            };

            PushDbProcessor processor = new PushDbProcessor(param);
            _pushProcessorQueue.Enqueue(processor);
        }

        //暂停或是取消
        private void SetInterrupted(bool interrupted)
        {
            // Every read and write of the flag goes through _interruptedSyncLock.
            lock (_interruptedSyncLock)
            {
                _interrupted = interrupted;
            }
        }

        //是否暂停或者是取消
        private bool GetInterrupted()
        {
            bool bRet = false;
            lock (_interruptedSyncLock)
            {
                bRet = _interrupted;
            }
            return bRet;
        }

        //清空节点
        private void CleanProcessor(ConcurrentQueue<IProcessor> processors)
        {
            IProcessor processor;
            // Discards queued processors without calling Stop on them.
            while (!processors.IsEmpty && processors.TryDequeue(out processor))
            {
                //nothing todo
            }
        }
    }
}
