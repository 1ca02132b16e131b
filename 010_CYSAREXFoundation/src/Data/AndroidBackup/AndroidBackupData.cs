// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Data.AndroidBackup
{
    public enum AppType
    {
        WhatsApp,
    }
    public class OperatorTypeAfterFail
    {
    }
    // How the app-data merge reports its start, progress and end.
    public delegate void RestoreProgressChangedEvent(object sender, global::CYSAREX.Foundation.Data.Restore.RestoreProgressMessageEventArgs e);
    public delegate void RestoreProgressEndEvent(object sender, global::CYSAREX.Foundation.Data.Restore.RestoreProgressMessageEventArgs e);
    public delegate void RestoreProgressStartEvent(object sender, global::CYSAREX.Foundation.Data.Restore.RestoreProgressMessageEventArgs e);
}
