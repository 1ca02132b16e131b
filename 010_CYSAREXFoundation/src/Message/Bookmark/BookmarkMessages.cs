// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.Bookmark
{
    public class BookmarkDeleteBeginMessage
    {
    }
    public class BookmarkDeleteCompletedMessage
    {
    }
    public class BookmarkFolderDeleteBeginMessage
    {
    }
    public class BookmarkFolderDeleteCompletedMessage
    {
    }
    public class BookmarkFolderImportBeginMessage
    {
    }
    public class BookmarkFolderImportCompletedMessage
    {
    }
    public class BookmarkImportBeginMessage
    {
    }
    public class BookmarkImportCompletedMessage
    {
    }
    public class BookmarkQueryMessage
    {
        public object Bookmark { get; set; }
        public int Current { get; set; }
        public int Total { get; set; }
    }
    public class DeviceDfuConnectFailureMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceDfuDisconnectFailureMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceNormalDisconnectFailureMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceRecoveryConnectFailureMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceRecoveryDisconnectFailureMessage
    {
        public string DeviceID { get; set; }
    }
}
