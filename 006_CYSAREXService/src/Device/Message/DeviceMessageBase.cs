/*
 * Message and event-argument types that DeviceService publishes through the event aggregator or
 * passes to its events. Most carry the device ID and context. DeviceConnectedMessage adds a
 * success flag, and DeviceDisconnectedMessage adds a flag that is set when the active device left.
 */
using System;

using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Device;

namespace CYSAREX.Service.Device.Message
{
    public class DeviceContextEventArgs : EventArgs
    {
        public IDeviceContext Context { get; set; }
    }

    public class DeviceMessageBase : EventArgs
    {
        public string ID { get; set; }
        public IDeviceContext Context { get; set; }
    }
    public class DeviceConnectedMessage : DeviceMessageBase
    {
        /// <summary>
        /// Defaults to true; only a device rejected by iTunesUpdateNeeded is reported with false.
        /// </summary>
        public bool Succeed { get; set; } = true;
    }
    public class DeviceDisconnectedMessage : DeviceMessageBase
    {
        public bool Focused { get; set; }
    }
    public class DeviceChangedMessage : DeviceMessageBase
    {

    }

    public class DeviceTrustedMessage : DeviceMessageBase
    {

    }

    public class DeviceUnlockedMessage : DeviceMessageBase
    {

    }

    public class DeviceContextChangedMessage : DeviceMessageBase
    {

    }

    public class DeviceModeChangedMessage
    {

    }
}
