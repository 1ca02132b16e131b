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
    public interface IAppProcessor
    {
        long GetTrackId();
        event System.Action<object> ProcessorCompletedEvent;
        event System.Action<object> ProcessorFailedEvent;
        event System.Action<object> ProcessorSuccessedEvent;
        global::CYSAREX.Service.Data.ProcessorType Type();
    }
    public interface IRestoreProgressObserver
    {
    }
    public interface IRestoreProgressSource
    {
        event System.Action<object> RestoreProgressUpdated;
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
