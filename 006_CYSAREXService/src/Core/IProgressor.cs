/*
 * The progress sink that Process, Backup, Restore and Export take; updates pass a Double plus
 * ProgressMsgArgs, and failures pass an Int32 code.
 */
using System;

namespace CYSAREX.Service.Core
{
    public interface IProgressor
    {
        void OnProgressStarted(Object obj);

        void OnProgressCompleted(Object obj);

        void OnProgressUpdated(Double dblProgress, ProgressMsgArgs args);

        void OnProgressFailured(Int32 iError, Object obj);

        void OnProgressSucceed(Object obj);

        bool OnProgressCancelled();
    }
}
