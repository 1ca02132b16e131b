// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.DecreaseSqlite
{
    public class DecreaseDbFileBeginMessage
    {
    }
    public class DecreaseDbFileExecuteEndMessage
    {
    }
    public class DecreaseDbFileExecuteMessage
    {
    }
    public class DecreaseDbFileFailedMessage
    {
    }
    public class DecreaseDbFileProcessIdMessage
    {
        public long ProcessId { get; set; }
    }
    public class DecreaseDbFileSucceedMessage
    {
    }
    public class DecreaseSqliteMessageBase
    {
    }
    public class DecreaseSqliteProgressMessage : DecreaseSqliteMessageBase
    {
        public ulong CurrentSize { get; set; }
        public ulong currentTotalSize { get; set; }
    }
    public enum enumDecreaseType
    {
        MEIDA,
        PHOTOS,
        UNKNOWN,
    }
    public interface IDecreaseDbService
    {
    }
    public interface IToolBoxManager
    {
    }
    public enum NamedPipeTSFoundation
    {
        ActiveDevice,
        Instance,
    }
    public class PointFJsonConverter
    {
    }
    public class ProcessorBase
    {
    }
    public class ProcessorBaseParam
    {
    }
    public class PullDbFileBeginMessage
    {
    }
    public class PullDbFileProgressMessage
    {
    }
    public class PullDbFileSuccessMessage
    {
    }
    public class PullDbFillFailedMessage
    {
    }
    public class PushDbFileBeginMessage
    {
    }
    public class PushDbFileFailedMessage
    {
    }
    public class PushDbFileProgressMessage
    {
    }
    public class PushDbFileSucceedMessage
    {
    }
}
