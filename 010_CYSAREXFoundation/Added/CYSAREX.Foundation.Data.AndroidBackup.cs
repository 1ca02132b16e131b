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
    public interface IDisposer
    {
    }
    public interface IInitializer
    {
    }
    public class OperatorTypeAfterFail
    {
    }
    public class RestoreAppDataParams
    {
        public string adb_folder { get; set; }
        public string dest_dev_serial_num { get; set; }
        public string in_folder { get; set; }
        public string out_folder { get; set; }
        public string resource_folder { get; set; }
        public object RestoreType { get; set; }
        public string temp_folder { get; set; }
    }
    public class RestoreProgressChangedEvent
    {
    }
    public class RestoreProgressEndEvent
    {
    }
    public class RestoreProgressStartEvent
    {
    }
}
