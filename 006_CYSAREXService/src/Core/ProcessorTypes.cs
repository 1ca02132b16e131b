// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Core
{
    public enum ExportError
    {
        ERROR_PROCESSOR_COUNT_ERROR,
        ERROR_PROCESSOR_IS_NULL,
        SUCCESS,
    }
    /// <summary>An app processor is a processor the app manager disposes when done.</summary>
    public interface IAppProcessor : IProcessor, IDisposable
    {
        long GetTrackId();
        event global::CYSAREX.Service.Processor.Apps.ProcessorCompletedHandler ProcessorCompletedEvent;
        event global::CYSAREX.Service.Processor.Apps.ProcessorFailedHandler ProcessorFailedEvent;
        event global::CYSAREX.Service.Processor.Apps.ProcessorSuccessedHandler ProcessorSuccessedEvent;
    }
    public interface IRestoreProgressObserver
    {
    }
    public enum RestoreErrorCode
    {
        ERROR_PROCESSOR_COUNT_ERROR,
        ERROR_PROCESSOR_IS_NULL,
        SUCCESS,
    }
    public enum RestoreProgressMode
    {
        Real,
    }
    public enum RestoreProgressRawUnit
    {
        Count,
        None,
        Ratio,
    }
    public enum RestoreProgressStep
    {
        Import,
    }
}
namespace CYSAREX.Service.Core
{
    /// <summary>What the decrease-database processors are given: the device, its local folder, the
    /// application context that hands out the managers, and which database.</summary>
    public class ProcessorBaseParam
    {
        public string DeviceId { get; set; }
        public string FolderPath { get; set; }
        public ApplicationContext AppContext { get; set; }
        public global::CYSAREX.Foundation.Data.DecreaseSqlite.enumDecreaseType DecreasedDbType { get; set; }
    }

    /// <summary>Base of the decrease-database processors: holds the parameter, the context's managers and
    /// bus, and passes the message handler's progress on to the progressor of the running Process.</summary>
    public abstract class ProcessorBase : IProcessor, IProgressor
    {
        protected ProcessorBaseParam _processorParam;
        protected ApplicationContext _applicationContext;
        protected global::CYSAREX.Foundation.IEventAggregator _eventAggregator;
        private readonly global::CYSAREX.Service.Data.ProcessorType _type;

        protected ProcessorBase(ProcessorBaseParam param, global::CYSAREX.Service.Data.ProcessorType type)
        {
            _processorParam = param;
            _type = type;
            _applicationContext = param?.AppContext;
            _eventAggregator = _applicationContext?.GetEventAggregator();
        }

        protected IProgressor Progressor { get; set; }
        protected bool Interrupted { get; set; }

        public global::CYSAREX.Service.Data.ProcessorType Type() { return _type; }
        public virtual ulong Weight() { return 0; }
        public abstract int Process(IProgressor progressor);
        public virtual void Stop() { Interrupted = true; }

        public virtual void OnProgressStarted(object obj) { Progressor?.OnProgressStarted(obj); }
        public virtual void OnProgressCompleted(object obj) { Progressor?.OnProgressCompleted(obj); }
        public virtual void OnProgressUpdated(double dblProgress, ProgressMsgArgs args) { Progressor?.OnProgressUpdated(dblProgress, args); }
        public virtual void OnProgressFailured(int iError, object obj) { Progressor?.OnProgressFailured(iError, obj); }
        public virtual void OnProgressSucceed(object obj) { Progressor?.OnProgressSucceed(obj); }
        public virtual bool OnProgressCancelled() { return Interrupted || (Progressor?.OnProgressCancelled() ?? false); }
    }
}
namespace CYSAREX.Service.Core
{
    public static class ProgressorFailuringExtensions
    {
        /// <summary>The failing-step hook the restore processors pass on: a progressor of this
        /// interface has none, so the call reaches nothing and obj stays as it was.</summary>
        public static void OnProgressFailuring(this IProgressor progressor, int iError, ref object obj)
        {
        }
    }
}
namespace CYSAREX.Service.Processor.Apps
{
    // The events of the app processors, with the arguments AppUninstallProcessorEx.cs declares.
    public delegate void ProcessorStartedHandler(ProcessorStartedEventArgs args);
    public delegate void ProcessorSuccessedHandler(ProcessorEventArgs args);
    public delegate void ProcessorFailedHandler(ProcessorEventArgs args);
    public delegate void ProcessorProgressHandler(ProcessorProgressEventArgs args);
    public delegate void ProcessorCompletedHandler(ProcessorEventArgs args);
}
