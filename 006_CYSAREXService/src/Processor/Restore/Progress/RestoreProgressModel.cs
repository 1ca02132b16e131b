/*
 * Defines the data passed around during restore progress reporting and the sink that relays it.
 * Processors raise RestoreProgressSnapshot values, and after Attach, RestoreProgressSink passes
 * them on to its SnapshotUpdated subscribers. The sink also forwards every IProgressor callback to
 * a wrapped legacy progressor, and it relays processor start, raw progress, processor result and
 * workflow result notifications to its own events. The four record classes are set only through
 * their constructors. RestoreProgressTypeCatalog maps a ProcessorType to whether it is known, a
 * fallback weight in bytes and a legacy raw unit.
 */
using System;
using System.Collections.Generic;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;

namespace CYSAREX.Service.Processor.Restore.Progress
{
    /// <summary>
    /// Outcome of one processor run. The constructor stores every flag as given and does not tie
    /// the flags to ReturnCode or to each other.
    /// </summary>
    public sealed class RestoreProcessorResult
    {
        public RestoreProcessorResult(
            string operationId,
            string stageId,
            ProcessorType processorType,
            int returnCode,
            bool failureObserved,
            bool successObserved,
            bool cancelled,
            bool exceptionObserved,
            string terminalReason)
        {
            OperationId = operationId;
            StageId = stageId;
            ProcessorType = processorType;
            ReturnCode = returnCode;
            FailureObserved = failureObserved;
            SuccessObserved = successObserved;
            Cancelled = cancelled;
            ExceptionObserved = exceptionObserved;
            TerminalReason = terminalReason;
        }

        public string OperationId { get; private set; }

        public string StageId { get; private set; }

        public ProcessorType ProcessorType { get; private set; }

        public int ReturnCode { get; private set; }

        public bool FailureObserved { get; private set; }

        public bool SuccessObserved { get; private set; }

        public bool Cancelled { get; private set; }

        public bool ExceptionObserved { get; private set; }

        public string TerminalReason { get; private set; }
    }

    /// <summary>
    /// Describes one restore stage at position Index within an operation; both weights are stored
    /// as given, and nothing in this class chooses between them.
    /// </summary>
    public sealed class RestoreProcessorStage
    {
        public RestoreProcessorStage(
            string operationId,
            string stageId,
            int index,
            ProcessorType processorType,
            ulong workWeight,
            ulong fallbackWeight,
            RestoreProgressMode mode)
        {
            OperationId = operationId;
            StageId = stageId;
            Index = index;
            ProcessorType = processorType;
            WorkWeight = workWeight;
            FallbackWeight = fallbackWeight;
            Mode = mode;
        }

        public string OperationId { get; private set; }

        public string StageId { get; private set; }

        public int Index { get; private set; }

        public ProcessorType ProcessorType { get; private set; }

        public ulong WorkWeight { get; private set; }

        public ulong FallbackWeight { get; private set; }

        public RestoreProgressMode Mode { get; private set; }
    }

    public sealed class RestoreProgressSink : IProgressor, IRestoreProgressObserver, IDisposable
    {
        /// <summary>
        /// Guards _sources, _disposed and every read of the event fields, so Attach, Dispose and
        /// the notifications can run on different threads.
        /// </summary>
        private readonly object _sync = new object();
        private readonly List<IRestoreProgressSource> _sources = new List<IRestoreProgressSource>();
        /// <summary>
        /// May be null; every IProgressor method then does nothing, and OnProgressCancelled returns
        /// false.
        /// </summary>
        private readonly IProgressor _legacyProgressor;
        private bool _disposed;

        public RestoreProgressSink(IProgressor legacyProgressor, string operationId)
        {
            _legacyProgressor = legacyProgressor;
            OperationId = operationId;
        }

        public string OperationId { get; private set; }

        public event Action<RestoreProgressSnapshot> SnapshotUpdated;

        public event Action<RestoreRawProgressEventArgs> RawProgressUpdated;

        public event Action<RestoreProcessorResult> ProcessorResultUpdated;

        public event Action<RestoreProcessorResult> WorkflowResultUpdated;

        public event Action<ProcessorType> ProcessorStarted;

        /// <summary>
        /// A null source is ignored. So is a source that is already attached, which would otherwise
        /// be subscribed twice and relay every snapshot twice. After Dispose nothing is attached.
        /// </summary>
        public void Attach(IRestoreProgressSource source)
        {
            if (source == null)
            {
                return;
            }

            lock (_sync)
            {
                if (_disposed || _sources.Contains(source))
                {
                    return;
                }

                _sources.Add(source);
                source.RestoreProgressUpdated += OnSourceProgressUpdated;
            }
        }

        /// <summary>
        /// Safe to call more than once. It unsubscribes from every attached source so they no
        /// longer reference the sink, and it clears all five events so later notifications do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            lock (_sync)
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;
                for (int i = 0; i < _sources.Count; i++)
                {
                    _sources[i].RestoreProgressUpdated -= OnSourceProgressUpdated;
                }
                _sources.Clear();
                SnapshotUpdated = null;
                RawProgressUpdated = null;
                ProcessorResultUpdated = null;
                WorkflowResultUpdated = null;
                ProcessorStarted = null;
            }
        }

        public void OnProgressStarted(object obj)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressStarted(obj);
            }
        }

        public void OnProgressCompleted(object obj)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressCompleted(obj);
            }
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressUpdated(dblProgress, args);
            }
        }

        public void OnProgressFailuring(int iError, ref object obj)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressFailuring(iError, ref obj);
            }
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressFailured(iError, obj);
            }
        }

        public void OnProgressSucceed(object obj)
        {
            if (_legacyProgressor != null)
            {
                _legacyProgressor.OnProgressSucceed(obj);
            }
        }

        public bool OnProgressCancelled()
        {
            return _legacyProgressor != null && _legacyProgressor.OnProgressCancelled();
        }

        /// <summary>
        /// The handler is read under the lock but called outside it, so a handler can call Attach
        /// or Dispose without deadlock. A Dispose that lands between the read and the call still
        /// lets that one call go through. Only processorType reaches handlers; the two ids are
        /// dropped.
        /// </summary>
        public void OnRestoreProcessorStarted(string operationId, string stageId, ProcessorType processorType)
        {
            Action<ProcessorType> action;
            lock (_sync)
            {
                action = _disposed ? null : ProcessorStarted;
            }
            if (action != null)
            {
                action(processorType);
            }
        }

        /// <summary>
        /// Same read-under-lock, call-outside-lock pattern; the arguments object is passed on
        /// unchanged.
        /// </summary>
        public void OnRestoreProcessorProgress(RestoreRawProgressEventArgs progress)
        {
            Action<RestoreRawProgressEventArgs> action;
            lock (_sync)
            {
                action = _disposed ? null : RawProgressUpdated;
            }
            if (action != null)
            {
                action(progress);
            }
        }

        /// <summary>
        /// Same pattern as the other relays, feeding ProcessorResultUpdated.
        /// </summary>
        public void OnRestoreProcessorResult(RestoreProcessorResult result)
        {
            Action<RestoreProcessorResult> action;
            lock (_sync)
            {
                action = _disposed ? null : ProcessorResultUpdated;
            }
            if (action != null)
            {
                action(result);
            }
        }

        /// <summary>
        /// Identical to OnRestoreProcessorResult but feeds WorkflowResultUpdated, so subscribers
        /// can tell a single processor's result from the whole workflow's.
        /// </summary>
        public void OnRestoreWorkflowResult(RestoreProcessorResult result)
        {
            Action<RestoreProcessorResult> action;
            lock (_sync)
            {
                action = _disposed ? null : WorkflowResultUpdated;
            }
            if (action != null)
            {
                action(result);
            }
        }

        /// <summary>
        /// Subscribed to every attached source; snapshots pass through unchanged, with no check
        /// that their OperationId matches this sink's.
        /// </summary>
        private void OnSourceProgressUpdated(RestoreProgressSnapshot snapshot)
        {
            Action<RestoreProgressSnapshot> action;
            lock (_sync)
            {
                action = _disposed ? null : SnapshotUpdated;
            }
            if (action != null)
            {
                action(snapshot);
            }
        }
    }

    /// <summary>
    /// In the podcast restorer, Current and Total are item counts and RawValue is their ratio, e.g.
    /// 2 of 5 gives 0.4. Processed and TotalSize are unsigned byte values. FallbackReason defaults
    /// to null.
    /// </summary>
    public sealed class RestoreProgressSnapshot
    {
        public RestoreProgressSnapshot(
            string operationId,
            string stageId,
            ProcessorType processorType,
            RestoreProgressStep step,
            RestoreProgressMode mode,
            RestoreProgressRawUnit rawUnit,
            double rawValue,
            long current,
            long total,
            ulong processed,
            ulong totalSize,
            bool isStepCompleted,
            string fallbackReason = null)
        {
            OperationId = operationId;
            StageId = stageId;
            ProcessorType = processorType;
            Step = step;
            Mode = mode;
            RawUnit = rawUnit;
            RawValue = rawValue;
            Current = current;
            Total = total;
            Processed = processed;
            TotalSize = totalSize;
            IsStepCompleted = isStepCompleted;
            FallbackReason = fallbackReason;
        }

        public string OperationId { get; private set; }

        public string StageId { get; private set; }

        public ProcessorType ProcessorType { get; private set; }

        public RestoreProgressStep Step { get; private set; }

        public RestoreProgressMode Mode { get; private set; }

        public RestoreProgressRawUnit RawUnit { get; private set; }

        public double RawValue { get; private set; }

        public long Current { get; private set; }

        public long Total { get; private set; }

        public ulong Processed { get; private set; }

        public ulong TotalSize { get; private set; }

        public bool IsStepCompleted { get; private set; }

        public string FallbackReason { get; private set; }
    }

    /// <summary>
    /// Raw progress from one processor, carrying its original ProgressMsgArgs unchanged in
    /// Arguments.
    /// </summary>
    public sealed class RestoreRawProgressEventArgs
    {
        public RestoreRawProgressEventArgs(
            string operationId,
            string stageId,
            ProcessorType processorType,
            double rawValue,
            ProgressMsgArgs arguments)
        {
            OperationId = operationId;
            StageId = stageId;
            ProcessorType = processorType;
            RawValue = rawValue;
            Arguments = arguments;
        }

        public string OperationId { get; private set; }

        public string StageId { get; private set; }

        public ProcessorType ProcessorType { get; private set; }

        public double RawValue { get; private set; }

        public ProgressMsgArgs Arguments { get; private set; }
    }

    public static class RestoreProgressTypeCatalog
    {
        /// <summary>
        /// Binary units: MiB is 1,048,576 bytes and GiB is 1,073,741,824 bytes.
        /// </summary>
        private const ulong MiB = 1024UL * 1024UL;
        private const ulong GiB = 1024UL * MiB;

        /// <summary>
        /// 16 MiB, i.e. 16,777,216 bytes; GetFallbackWeight returns it for any type it does not
        /// list.
        /// </summary>
        public static ulong UnknownFallbackWeight
        {
            get { return 16UL * MiB; }
        }

        /// <summary>
        /// Exactly the eleven restorer and importer types listed here count as known; every other
        /// ProcessorType returns false.
        /// </summary>
        public static bool IsKnown(ProcessorType processorType)
        {
            switch (processorType)
            {
                case ProcessorType.LocalPhotoRestorer:
                case ProcessorType.LocalMusicRestorer:
                case ProcessorType.LocalVideoRestorer:
                case ProcessorType.LocalMediaRestorer:
                case ProcessorType.DeviceContactImporter:
                case ProcessorType.LocalBooksRestorer:
                case ProcessorType.LocalMessageRestorer:
                case ProcessorType.LocalAppRestorer:
                case ProcessorType.LocalPodcastRestorer:
                case ProcessorType.DeviceBookmarkImporter:
                case ProcessorType.LocalWhatsAppRestorer:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Every known type has its own case. For example, LocalPodcastRestorer gets 64 MiB =
        /// 67,108,864 bytes and LocalAppRestorer gets 10 GiB = 10,737,418,240 bytes.
        /// </summary>
        public static ulong GetFallbackWeight(ProcessorType processorType)
        {
            switch (processorType)
            {
                case ProcessorType.DeviceContactImporter:
                case ProcessorType.DeviceBookmarkImporter:
                    return MiB;
                case ProcessorType.LocalPhotoRestorer:
                    return 128UL * MiB;
                case ProcessorType.LocalMusicRestorer:
                case ProcessorType.LocalVideoRestorer:
                case ProcessorType.LocalMediaRestorer:
                case ProcessorType.LocalBooksRestorer:
                case ProcessorType.LocalPodcastRestorer:
                    return 64UL * MiB;
                case ProcessorType.LocalMessageRestorer:
                case ProcessorType.LocalWhatsAppRestorer:
                    return 2UL * GiB;
                case ProcessorType.LocalAppRestorer:
                    return 10UL * GiB;
                default:
                    return UnknownFallbackWeight;
            }
        }

        /// <summary>
        /// DeviceBookmarkImporter is known but still maps to None. Every other known type,
        /// including DeviceContactImporter through its own case, maps to Ratio, and unknown types
        /// map to None.
        /// </summary>
        public static RestoreProgressRawUnit GetLegacyRawUnit(ProcessorType processorType)
        {
            switch (processorType)
            {
                case ProcessorType.DeviceContactImporter:
                    return RestoreProgressRawUnit.Ratio;
                case ProcessorType.DeviceBookmarkImporter:
                    return RestoreProgressRawUnit.None;
                default:
                    return IsKnown(processorType) ? RestoreProgressRawUnit.Ratio : RestoreProgressRawUnit.None;
            }
        }
    }
}
