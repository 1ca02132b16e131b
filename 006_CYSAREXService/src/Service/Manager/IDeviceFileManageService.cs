// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service.Service.Manager
{
    public interface IDeviceFileManageService
    {
        event global::CYSAREX.Service.Comm.CheckRemotePathEventHandler CheckRemotePathEvent;
        int Export(string sDeviceID, global::System.Collections.Generic.List<global::CYSAREX.Foundation.Data.File.IOFilePath> lstIOFiles, string localPath, string arg3);
        event global::CYSAREX.Foundation.Message.Files.LoadFilesProgressEventHandler LoadFilesProgressEvent;
        int Open(string sDeviceID, string arg1, bool arg2, string arg3);
        void StopIOFile(string sDeviceID);
    }
}
