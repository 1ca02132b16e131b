// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Foundation.Message.Device
{
    public class DeviceDfuConnectSuccessMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceDfuDisconnectSuccessMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceRecoveryConnectSuccessMessage
    {
        public string DeviceID { get; set; }
    }
    public class DeviceRecoveryDisconnectSuccessMessage
    {
        public string DeviceID { get; set; }
    }
}
