// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Service.LiveScreen
{
    public interface IPluginInstallProcessor
    {
        object OnDownloadComplete(string destPath);
        object OnDownloadEnd();
        object OnDownloadFailed(int arg0);
        void OnDownloadProgess(long completed, long total);
        object OnDownloadStart();
        object OnInstallComplete(uint iCurrentPacakge, string strPackageFile);
        object OnInstallEnd();
        object OnInstallFailed(int iErrorCode);
        object OnInstallProgess(uint iCurrentPacakge, string strPackageFile, uint iCurrentProgress, uint iTotalProgress);
        object OnInstallStart(uint iTotalPackage);
    }
}
