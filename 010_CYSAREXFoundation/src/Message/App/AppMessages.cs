// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.App
{
    public class AppAlbumCreateFinishMessage
    {
    }
    public class AppInstallBeginMessage
    {
    }
    public class AppInstallErrorMessage
    {
        public string MsgValue { get; set; }
    }
    public class AppInstallFinishMessage
    {
    }
    public class AppInstallingMessage
    {
    }
    public class AppInstallPutFileMessage
    {
        public double Progress { get; set; }
    }
    public class AppInstallSuccessMessage
    {
    }
    public class AppLivePhotoImportBeginMessage
    {
    }
    public class AppLivePhotoImportFailedMessage
    {
    }
    public class AppLivePhotoImportingMessage
    {
    }
    public class AppLivePhotoImportSucceedListMessage
    {
    }
    public class AppLivePhotoImportSucceedMessage
    {
    }
    public class AppQueryMessage
    {
        public object App { get; set; }
        public int Current { get; set; }
        public int Total { get; set; }
    }
    public class AppUninstallBeginMessage
    {
    }
    public class AppUninstallErrorMessage
    {
    }
    public class AppUninstallFinishMessage
    {
    }
    public class AppUninstallingMessage
    {
    }
    public class AppUninstallSuccessMessage
    {
    }
    public class AppUpdateMessage
    {
    }
}
