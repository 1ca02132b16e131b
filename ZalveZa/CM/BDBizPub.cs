using System;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.Helper;

// The session values and message helpers that 059's coding-tree control (CMNCodePage_tv) puts into its
// server requests and shows their results with; no file declares the class. The session is the client's
// (AppConfig.Settings; the locker is the logged-in user, as the other modules fill LockerID), the messages go
// through WinFunction as the other screens show theirs.
namespace ZalveZa.Base
{
    public static class BDBizPub
    {
        public static long SessionID { get { return Settings.SessionID; } }

        public static string LoginName { get { return Settings.LoginName; } }

        public static long LockerID { get { return Settings.LoginUserID; } }

        public static void ShowServerInfo_ByEnum(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
        }

        public static void ShowErrorMsg(Exception ex)
        {
            WinFunction.DealWithError(ex);
        }
    }
}
