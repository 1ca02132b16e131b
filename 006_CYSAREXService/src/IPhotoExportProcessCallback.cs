/*
 * Photo export callbacks: a start notice, and a calculation phase whose completion gives the total
 * count, total UInt64 size and a path array. Progress reports index and sizes, and completion
 * reports a remote name.
 */
using System;

namespace CYSAREX.Service
{
    namespace Process
    {
        public interface IPhotoExportProcessCallback
        {
            void OnPhotoExportStarted();
            void OnPhotoExportCalculateStarted();
            void OnPhotoExportCalculateCompleted(Int32 totalCount, UInt64 totalSize, String[] path);
            void OnPhotoExportProgressUpdated(Int32 currentIndex, UInt64 currentSize, UInt64 currentTotalSize);
            void OnPhotoExportCompleted(String remoteName);
        }
    }
}
