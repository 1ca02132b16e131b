/*
 * Two plain data carriers: Progress pairs a long total with a double current value and a message
 * object, and ProgressMsgArgs holds int counts, ulong space totals and an object.
 */
namespace CYSAREX.Service.Core
{
    public class Progress
    {
        public long TotalProgress { get; set; }

        public double CurrentProgress { get; set; }

        public object ProgressMessage { get; set; }
    }

    /// <summary>
    /// Used as the args of IProgressor.OnProgressUpdated next to the Double progress value.
    /// </summary>
    public class ProgressMsgArgs
    {
        public int Total { get; set; }

        public int Current { get; set; }

        public ulong TotalSpace { get; set; }

        public ulong TotalProcessed { get; set; }

        public object Obj { get; set; }
    }
}
