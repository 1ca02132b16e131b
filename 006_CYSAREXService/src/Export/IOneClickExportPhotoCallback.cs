/*
 * Adds one-click start, completion and Int32 failure notices on top of the per-photo export
 * callbacks inherited from IPhotoExportProcessCallback.
 */
using System;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Service.Process;

namespace CYSAREX.Service.Export
{
    public interface IOneClickExportPhotoCallback : IPhotoExportProcessCallback
    {
        void OnOneClickExportStarted();
        void OnOneClickExportCompleted();
        void OnOneClickExportFailured(Int32 ErrorCode);
    }
}
