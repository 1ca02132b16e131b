/*
 * Device connection event delegates. All of them pass a DeviceContextEventArgs except
 * DeviceDisconnectedEventHandler, which passes plain EventArgs with no device data.
 */
using System;
using CYSAREX.Foundation.Data.Device;

namespace CYSAREX.Service.Device
{
    namespace Message
    {
        public delegate void DeviceConnectedEventHandler(object sender, DeviceContextEventArgs args);

        public delegate void OutRecoveryModelCompleteEventHandler(object sender, DeviceContextEventArgs args);
        public delegate void DeviceDisconnectedEventHandler(object sender, EventArgs args);
        public delegate void DeviceTrustEventHandler(object sender, DeviceContextEventArgs args);
        public delegate void DeviceUnlockedEventHandler(object sender, DeviceContextEventArgs args);
        public delegate void DeviceChangedEventHandler(object sender, DeviceContextEventArgs args);
    }
}
