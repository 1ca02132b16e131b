// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Service.LiveScreen
{
    public interface IPluginInstallProcessor
    {
        void OnDownloadComplete(string destPath);
        void OnDownloadEnd();
        void OnDownloadFailed(int arg0);
        void OnDownloadProgess(long completed, long total);
        void OnDownloadStart();
        void OnInstallComplete(uint iCurrentPacakge, string strPackageFile);
        void OnInstallEnd();
        void OnInstallFailed(int iErrorCode);
        void OnInstallProgess(uint iCurrentPacakge, string strPackageFile, uint iCurrentProgress, uint iTotalProgress);
        void OnInstallStart(uint iTotalPackage);
    }
}
