/*
 * Schedules app processors of three kinds (renew query, download, install/uninstall) through one
 * shared instance. Each kind has its own queue, guarded by its own lock. Callers push processors,
 * and the blocking Process loop takes the head of each queue every 300 ms. A head is dequeued only
 * while its kind has a free slot; each kind allows one at a time. A dequeued processor goes into
 * the busy list and runs on the thread pool with this class's event handlers attached. On
 * completion the slot is restored and the busy entry is removed. A failed renew query is pushed
 * back into its queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CYSAREX.Foundation.Data.App;
using CYSAREX.Foundation.Helper;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Service.Processor.Apps;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.Service.Manager.App
{
    public class AppManagerService : IAppManagerService, IDisposable, IProcessor
    {
        /// <summary>
        /// Created lazily by GetInstance. All callers that go through it share this one scheduler.
        /// </summary>
        protected static IAppManagerService appMgrSerInstance = null;
        private static Object appMgrSerInstanceLock = new Object();
        private ApplicationContext _AppContext;
        private bool isQuit;
        private bool isRunning;

        /// <summary>
        /// The three lock objects are static, so they are shared by every instance. Pushes,
        /// removals, peeks and dequeues on a queue all take that queue's lock. This keeps a
        /// RemoveQueue drain-and-refill from mixing with an enqueue.
        /// </summary>
        private static Object querySyncLock = new Object();
        private static Object downloadSyncLock = new Object();
        private static Object installUninstallSyncLock = new Object();
        protected ConcurrentQueue<IProcessor> queryQueue = new ConcurrentQueue<IProcessor>();
        protected ConcurrentQueue<IProcessor> downloadQueue = new ConcurrentQueue<IProcessor>();
        protected ConcurrentQueue<IProcessor> installUninstallQueue = new ConcurrentQueue<IProcessor>();
        /// <summary>
        /// Holds the processors handed to the thread pool and not yet reported as completed. Stop
        /// and IsIdle read it under busyProcessorListSyncLock.
        /// </summary>
        protected List<IProcessor> busyProcessorList = new List<IProcessor>();
        static object busyProcessorListSyncLock = new object();

        /// <summary>
        /// Each kind can have one processor running at a time. The available counts start at these
        /// maxima and move between 0 and 1.
        /// </summary>
        private const int queryRenewMaxCount = 1;
        private const int downloadMaxCount = 1;
        private const int installUninstallMaxCount = 1;
        private static object availableCountSyncLock = new object();
        private int queryRenewAvailableCount = queryRenewMaxCount;
        private int downloadAvailableCount = downloadMaxCount;
        private int installUninstallAvailableCount = installUninstallMaxCount;
        protected AppManagerService()
        {
            _AppContext = IoC.Get<ApplicationContext>();
            // This sets the limit for the whole process's thread pool, not just for this class.
            ThreadPool.SetMaxThreads(20, 20); //number of threads in the pool
        }

        public void Dispose()
        {
        }

        public static IAppManagerService GetInstance()
        {
            // The lock makes concurrent first calls create a single instance.
            lock (appMgrSerInstanceLock)
            {
                if (appMgrSerInstance == null)
                {
                    appMgrSerInstance = new AppManagerService();
                }
            }

            return appMgrSerInstance;
        }

        public void QueryPush(IProcessor processor)
        {
            lock (querySyncLock)
            {
                queryQueue.Enqueue(processor);
            }
        }

        /// <summary>
        /// Removes every queued processor with this track id. Running ones are untouched;
        /// Stop(trackId, type) also reaches those.
        /// </summary>
        public void QueryRemove(AppProcessorInfoBase trackId)
        {
            lock (querySyncLock)
            {
                RemoveQueue(queryQueue, trackId);
            }
        }

        public void DownloadPush(IProcessor processor)
        {
            lock (downloadSyncLock)
            {
                downloadQueue.Enqueue(processor);
            }
        }

        public void DownloadRemove(AppProcessorInfoBase trackId)
        {
            lock (downloadSyncLock)
            {
                RemoveQueue(downloadQueue, trackId);
            }
        }

        public void InstallOrUninstallPush(IProcessor processor)
        {
            lock (installUninstallSyncLock)
            {
                installUninstallQueue.Enqueue(processor);
            }
        }

        public void InstallOrUninstallRemove(AppProcessorInfoBase trackId)
        {
            lock (installUninstallSyncLock)
            {
                RemoveQueue(installUninstallQueue, trackId);
            }
        }

        public void Stop(AppProcessorInfoBase trackId, ProcessorType processorType)
        {
            // First drops queued entries of the matching kind. Install and uninstall share one
            // queue.
            switch (processorType)
            {
                case ProcessorType.DeviceAppDownlaod:
                    lock (downloadSyncLock)
                    {
                        RemoveQueue(downloadQueue, trackId);
                    }
                    break;
                case ProcessorType.DeviceAppInstall:
                case ProcessorType.DeviceAppUninstall:
                    lock (installUninstallSyncLock)
                    {
                        RemoveQueue(installUninstallQueue, trackId);
                    }
                    break;
                case ProcessorType.DeviceAppRenewQuery:
                    lock (querySyncLock)
                    {
                        RemoveQueue(queryQueue, trackId);
                    }
                    break;
            }

            lock (busyProcessorListSyncLock)
            {
                // Only the first running processor with the same kind and track id is stopped. It
                // stays in the busy list until its completion event removes it.
                foreach (var item in busyProcessorList)
                {
                    if (item.Type() == processorType 
                        && (item as IAppProcessor).GetTrackId() == trackId.TrackId)
                    {
                        item?.Stop();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A kind counts as idle when its queue is empty. The AND with the busy-list check also
        /// requires that no job of any kind is running.
        /// </summary>
        public bool IsIdle(ProcessorType processorType)
        {
            bool isIdle = false;
            // A kind outside this switch leaves isIdle false, and the AND below keeps it false.
            switch (processorType)
            {
                case ProcessorType.DeviceAppDownlaod:
                    lock (downloadSyncLock)
                    {
                        isIdle = downloadQueue.Count > 0 ? false : true;
                    }
                    break;
                case ProcessorType.DeviceAppInstall:
                case ProcessorType.DeviceAppUninstall:
                    lock (installUninstallSyncLock)
                    {
                        isIdle = installUninstallQueue.Count > 0 ? false : true;
                    }
                    break;
                case ProcessorType.DeviceAppRenewQuery:
                    lock (queryQueue)
                    {
                        isIdle = queryQueue.Count > 0 ? false : true;
                    }
                    break;
            }

            lock (busyProcessorListSyncLock)
            {
                isIdle &= busyProcessorList?.Count > 0 ? false : true;
            }

            return isIdle;
        }

        public int Process(IProgressor progressor)
        {
            // A second caller returns 0 at once while a loop is already active. Process blocks its
            // calling thread for as long as the loop runs.
            if (isRunning)
            {
                return 0;
            }

            isRunning = true;
            isQuit = false;
            while (true)
            {
                if (isQuit)
                {
                    break;
                }

                // Each pass tries at most one dispatch per queue, in the order query, download,
                // install/uninstall. isQuit is checked between the dispatches.
                AddProcessorToThreadPool<IProcessor>(queryQueue, querySyncLock);
                if (isQuit)
                {
                    break;
                }

                AddProcessorToThreadPool<IProcessor>(downloadQueue, downloadSyncLock);
                if (isQuit)
                {
                    break;
                }

                AddProcessorToThreadPool<IProcessor>(installUninstallQueue, installUninstallSyncLock);

                // This sets the polling interval. A newly pushed processor can wait up to about
                // 300 ms before its first dispatch attempt.
                System.Threading.Thread.Sleep(300);
            }

            isRunning = false;

            return 0;
        }

        /// <summary>
        /// Clears all three queues, then stops and forgets every busy processor. Available counts
        /// are left as they are; only the completion handler raises them.
        /// </summary>
        public void Stop()
        {
            lock (querySyncLock)
            {
                ConcurrentQueueUtil.ClearQueue(queryQueue);
            }

            lock (downloadSyncLock)
            {
                ConcurrentQueueUtil.ClearQueue(downloadQueue);
            }
            lock (installUninstallSyncLock)
            {
                ConcurrentQueueUtil.ClearQueue(installUninstallQueue);
            }

            lock (busyProcessorListSyncLock)
            {
                foreach (var item in busyProcessorList)
                {
                    item?.Stop();
                }
                busyProcessorList.Clear();
            }
        }

        /// <summary>
        /// As an IProcessor itself, the scheduler reports the enum's default type and a weight of
        /// 0.
        /// </summary>
        public ProcessorType Type()
        {
            return default(ProcessorType);
        }

        public ulong Weight()
        {
            return 0;
        }

        /// <summary>
        /// Drains the whole queue and keeps, in their original order, only IAppProcessor entries
        /// whose track id differs. The kept entries are then put back. For example, removing id 1
        /// from [A(1), B(2), C(1)] leaves [B]. Entries that are not IAppProcessor are not kept. The
        /// caller holds the queue's lock.
        /// </summary>
        private void RemoveQueue<T>(ConcurrentQueue<T> queueEntity, AppProcessorInfoBase appProcessorInfo)
        {
            if (queueEntity?.Count > 0
               && appProcessorInfo != null)
            {
                T processor;
                ConcurrentQueue<T> queueTemp = new ConcurrentQueue<T>();
                while (queueEntity.Count > 0)
                {
                    queueEntity.TryDequeue(out processor);
                    if (processor is IAppProcessor)
                    {
                        var trackId = (processor as IAppProcessor)?.GetTrackId();
                        if (!trackId.Equals(appProcessorInfo.TrackId))
                        {
                            queueTemp.Enqueue(processor);
                        }
                    }
                }

                // When nothing was kept, the queue stays empty after the drain.
                if (queueTemp?.Count > 0)
                {
                    ConcurrentQueueUtil.ClearQueue<T>(queueEntity);

                    while (queueTemp.Count > 0)
                    {
                        queueTemp.TryDequeue(out processor);
                        queueEntity.Enqueue(processor);
                    }
                }
            }
        }

        private IProcessor FindProcessor(AppProcessorInfoBase trackId, ProcessorType processorType)
        {
            IProcessor processor = null;
            switch (processorType)
            {
                case ProcessorType.DeviceAppDownlaod:
                    processor = FindProcessor(downloadQueue, trackId);
                    break;
                case ProcessorType.DeviceAppInstall:
                case ProcessorType.DeviceAppUninstall:
                    processor = FindProcessor(installUninstallQueue, trackId);
                    break;
                case ProcessorType.DeviceAppRenewQuery:
                    processor = FindProcessor(queryQueue, trackId);
                    break;
            }

            return processor;
        }

        private T FindProcessor<T>(ConcurrentQueue<T> queueEntity, AppProcessorInfoBase appProcessorInfo) 
        {
            T processor = default(T);
            T findProcessor = default(T);
            if (queueEntity?.Count > 0
               && appProcessorInfo != null)
            {
                while (queueEntity.Count > 0)
                {
                    queueEntity.TryPeek(out processor);
                    if (processor is IAppProcessor)
                    {
                        var trackId = (processor as IAppProcessor)?.GetTrackId();
                        if (trackId.Equals(appProcessorInfo.TrackId))
                        {
                            queueEntity.TryDequeue(out findProcessor);
                            break;
                        }
                    }
                }
            }

            return findProcessor;
        }

        private void ThreadProc(Object param)
        {
            // Runs on a pool thread. The handlers are attached before Process, so the completion
            // and failure events that restore the slot are observed. Process is given no
            // progressor.
            if(param is IProcessor)
            {
                IProcessor processor = param as IProcessor;
                BindingEventHandler(processor);
                processor?.Process(null);
            }
        }

        /// <summary>
        /// Looks at the head without removing it and checks whether the head's kind has a free
        /// slot. Only then does it dequeue and dispatch. A head that cannot run yet stays first, so
        /// later entries wait behind it and order is kept. When the pool reports no free worker
        /// thread, this only logs and dispatches nothing.
        /// </summary>
        private void AddProcessorToThreadPool<T>(ConcurrentQueue<T> queueEntity, Object syncLock)
        {
            T processor = default(T);
            int workerThreads = 0;
            int completionPortThreads = 0;
            ThreadPool.GetAvailableThreads(out workerThreads, out completionPortThreads);
            if (workerThreads < 1)
            {
                LoggerHelper.Info($"{nameof(AppManagerService)}.{nameof(AddProcessorToThreadPool)}, " +
                    $"call GetAvailableThreads wk = {workerThreads}, cpt = {completionPortThreads}, queueEntity.IsEmpty = {queueEntity.IsEmpty}");
            }

            if (!queueEntity.IsEmpty && workerThreads > 0)
            {
                bool isGot = false;
                lock (syncLock)
                {
                    isGot = queueEntity.TryPeek(out processor);
                }

                int availableCount = 0;
                if (isGot && processor != null)
                {
                    availableCount = GetAvailableCount(processor);
                }
                // Heads whose kind GetAvailableCount does not map get 0 and are left in the queue.
                if (availableCount < 1)
                {
                    return;
                }

                processor = default(T);
                lock (syncLock)
                {
                    isGot = queueEntity.TryDequeue(out processor);
                }

                if (isGot && processor != null)
                {
                    if (processor is IProcessor)
                    {
                        // Added to the busy list before the work item is queued, so Stop can reach
                        // the processor as soon as it starts.
                        lock (busyProcessorListSyncLock)
                        {
                            busyProcessorList?.Add(processor as IProcessor);
                            LoggerHelper.Info($"{nameof(AppManagerService)}.{nameof(AddProcessorToThreadPool)}, " +
                                $"Add {(processor as IAppProcessor).Type()} into busyProcessList.");
                        }
                    }
                    ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc), processor);
                    // The slot is taken here and given back in the completion handler. For
                    // example, a download count goes 1 → 0 at dispatch, and the next download head
                    // waits until completion sets it back to 1.
                    ReduceAvailableCount(processor);
                }
            }
        }

        /// <summary>
        /// Each subscription is removed before it is added. A processor run again, such as a
        /// re-queued renew query, then still gets one call per event. Only downloads get the
        /// success handler, and that handler does nothing.
        /// </summary>
        private void BindingEventHandler(IProcessor processor)
        {
            IAppProcessor appProcessor = processor as IAppProcessor;
            if (appProcessor == null)
                return;
            ProcessorType processorType = appProcessor.Type();
            if (processorType == ProcessorType.DeviceAppDownlaod)
            {
                appProcessor.ProcessorSuccessedEvent -= Processor_DownlaodSuccessedEvent;
                appProcessor.ProcessorSuccessedEvent += Processor_DownlaodSuccessedEvent;
            }
            appProcessor.ProcessorCompletedEvent -= AppManagerService_ProcessorCompletedEvent;
            appProcessor.ProcessorCompletedEvent += AppManagerService_ProcessorCompletedEvent;
            appProcessor.ProcessorFailedEvent -= AppProcessor_ProcessorFailedEvent;
            appProcessor.ProcessorFailedEvent += AppProcessor_ProcessorFailedEvent;
        }

        private void UnbindingEventHandler(IProcessor processor)
        {
            IAppProcessor appProcessor = processor as IAppProcessor;
            if (appProcessor == null)
                return;
            ProcessorType processorType = appProcessor.Type();
            if (processorType == ProcessorType.DeviceAppDownlaod)
            {
                appProcessor.ProcessorSuccessedEvent -= Processor_DownlaodSuccessedEvent;
            }
            appProcessor.ProcessorCompletedEvent -= AppManagerService_ProcessorCompletedEvent;
            appProcessor.ProcessorFailedEvent -= AppProcessor_ProcessorFailedEvent;
        }

        /// <summary>
        /// Counts never rise above their maximum, so a repeated completion event cannot allow two
        /// processors of one kind to run at once.
        /// </summary>
        private void IncreaseAvailableCount<T>(T processor)
        {
            IAppProcessor appProcessor = processor as IAppProcessor;
            lock (availableCountSyncLock)
            {
                switch (appProcessor?.Type())
                {
                    case ProcessorType.DeviceAppDownlaod:
                        if (downloadAvailableCount < downloadMaxCount)
                        {
                            downloadAvailableCount++;
                            LoggerHelper.Info($"{nameof(AppManagerService)}.IncreaseAvailableCout, " +
                                $"{appProcessor?.Type()} Count is {downloadAvailableCount}");
                        }
                        break;
                    case ProcessorType.DeviceAppRenewQuery:
                        if (queryRenewAvailableCount < queryRenewMaxCount)
                        {
                            queryRenewAvailableCount++;
                            LoggerHelper.Info($"{nameof(AppManagerService)}.IncreaseAvailableCout, " +
                                $"{appProcessor?.Type()} Count is {queryRenewAvailableCount}");
                        }
                        break;
                    case ProcessorType.DeviceAppInstall:
                    case ProcessorType.DeviceAppUninstall:
                        if (installUninstallAvailableCount < installUninstallMaxCount)
                        {
                            installUninstallAvailableCount++;
                            LoggerHelper.Info($"{nameof(AppManagerService)}.IncreaseAvailableCout, " +
                                $"{appProcessor?.Type()} Count is {installUninstallAvailableCount}");
                        }break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// The query and install/uninstall counts do not go below zero.
        /// </summary>
        private void ReduceAvailableCount<T>(T processor)
        {
            IAppProcessor appProcessor = processor as IAppProcessor;
            lock (availableCountSyncLock)
            {
                switch (appProcessor?.Type())
                {
                    case ProcessorType.DeviceAppDownlaod:
                        downloadAvailableCount--;
                        LoggerHelper.Info($"{nameof(AppManagerService)}.{nameof(ReduceAvailableCount)}, " +
                            $"{appProcessor?.Type()} Count is {downloadAvailableCount}");
                        break;
                    case ProcessorType.DeviceAppRenewQuery:
                        if (queryRenewAvailableCount > 0)
                        {
                            queryRenewAvailableCount--;
                            LoggerHelper.Info($"{nameof(AppManagerService)}.{nameof(ReduceAvailableCount)}, " +
                                $"{appProcessor?.Type()} Count is {queryRenewAvailableCount}");
                        }
                        break;
                    case ProcessorType.DeviceAppInstall:
                    case ProcessorType.DeviceAppUninstall:
                        if (installUninstallAvailableCount > 0)
                        {
                            installUninstallAvailableCount--;
                            LoggerHelper.Info($"{nameof(AppManagerService)}.{nameof(ReduceAvailableCount)}, " +
                                $"{appProcessor?.Type()} Count is {installUninstallAvailableCount}");
                        }break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// A processor that is not an IAppProcessor gets 0. DeviceAppPurchased always gets 1 and
        /// has no case in the reduce and increase methods, so this slot counting does not limit it.
        /// </summary>
        private int GetAvailableCount<T>(T processor)
        {
            int availableCount = 0;
            IAppProcessor appProcessor = processor as IAppProcessor;
            lock (availableCountSyncLock)
            {
                switch (appProcessor?.Type())
                {
                    case ProcessorType.DeviceAppDownlaod:
                        availableCount = downloadAvailableCount;
                        break;
                    case ProcessorType.DeviceAppRenewQuery:
                        availableCount = queryRenewAvailableCount;
                        break;
                    case ProcessorType.DeviceAppInstall:
                    case ProcessorType.DeviceAppUninstall:
                        availableCount = installUninstallAvailableCount;
                        break;
                    case ProcessorType.DeviceAppPurchased:
                        availableCount = 1;
                        break;
                    default: break;
                }
            }

            return availableCount;
        }

        private void Processor_DownlaodSuccessedEvent(ProcessorEventArgs args)
        {
            //Do Nothing
        }

        private void AppProcessor_ProcessorFailedEvent(ProcessorEventArgs args)
        {
            IAppProcessor appProcessor = args.Processor as IAppProcessor;
            // A failed renew query goes back to the tail of the query queue and is retried on a
            // later pass. The other kinds are only ignored here. This handler changes neither the
            // busy list nor the counts.
            switch (appProcessor?.Type())
            {
                case ProcessorType.DeviceAppInstall:
                case ProcessorType.DeviceAppUninstall:
                case ProcessorType.DeviceAppDownlaod:
                    break;
                case ProcessorType.DeviceAppRenewQuery:
                    QueryPush(appProcessor);
                    break;
                default: break;
            }
       }

        private void AppManagerService_ProcessorCompletedEvent(ProcessorEventArgs args)
        {
            // Restores the slot of the processor's kind. It then detaches the handlers from the
            // processor carried in ResultObj and drops the processor from the busy list, which
            // lets IsIdle return true again.
            IncreaseAvailableCount(args.Processor);
            UnbindingEventHandler(args.ResultObj as IProcessor);

            lock (busyProcessorListSyncLock)
            {
                if (busyProcessorList.Contains(args.Processor))
                {
                    busyProcessorList.Remove(args.Processor);
                }
            }
        }
    }
}
