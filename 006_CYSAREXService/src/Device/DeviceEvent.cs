/*
 * A second set of device delegates whose argument is a typed message from
 * CYSAREX.Foundation.Message.Device rather than event args. Their names end in Handle, not
 * Handler, which keeps them distinct from the args-based delegates in this namespace.
 */
using CYSAREX.Foundation.Message.Device;

namespace CYSAREX.Service.Device
{
    namespace Message
    {
        public delegate void DeviceUnlockedEventHandle(object sender, DeviceUnlockedMessage message);
        public delegate void DeviceTrustedEventHandle(object sender, DeviceTrustedMessage message);
        public delegate void DeviceChangedEventHandle(object sender, DeviceChangedMessage message);
        public delegate void DeviceConnectedEventHandle(object sender, DeviceConnectedMessage message);
        public delegate void DeviceDisconnectedEventHandle(object sender, DeviceDisconnectedMessage message);
    }
}
