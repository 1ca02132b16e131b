// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.MessageHandler.iOSDevice
{
    public interface IInstalliTunesServiceProcessor
    {
        void OnDownloadComplete(string downloadFile);
        void OnDownloadEnd();
        void OnDownloadFailed(int code);
        void OnDownloadProgess(long downloadSize, long totalSize);
        void OnDownloadStart();
        void OnInstallComplete(uint currentPacakge, string packageFile);
        void OnInstallEnd();
        void OnInstallFailed(uint code);
        void OnInstallProgess(uint currentPacakge, string packageFile, uint currentProgress, uint totalProgress);
        void OnInstallStart(uint totalPackages);
    }
    public interface IITunesService
    {
    }
}
