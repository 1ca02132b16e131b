/*
 * Progress callbacks: started, updated and completed each carry a Progress object, failure carries
 * an Int32 error, and OnProgressCanceled returns a bool.
 */
using System;

namespace CYSAREX.Service.Core
{
    public interface IDataProgress
    {
        void OnProgressStarted(Progress progress);

        void OnProgressCompleted(Progress progress);

        void OnProgressUpdated(Progress progress);

        void OnProgressFailured(Int32 error);

        bool OnProgressCanceled();
    }
}
