using System;

namespace CYSAREX.Service.Service.AndroidDevice.Message
{

    /// <summary>
    /// Description: 
    /// Android device base event handler
    /// </summary>
    public class AndroidDeviceBaseMeassage : EventArgs
    {
        
        /// <summary>
        /// Key under which the device is tracked by the service, not necessarily the device serial
        /// number.
        /// </summary>
        public string SerialKey { get; internal set; }
        /// <summary>
        /// The tracked context for the device, shared with the service's own records.
        /// </summary>
        public IAndroidContext AndroidContext { get; internal set; }

    }

    /// <summary>
    /// Description: 
    /// the android device was connected to pc side
    /// </summary>
    public class AndroidDeviceConnectedMeassage : AndroidDeviceBaseMeassage
    {
    }


    /// <summary>
    /// Description: 
    /// On pc side, user doesn't authorized the data transfer from android device.
    /// Seems like the pc side doesn't let android to allow open debug mode
    /// </summary>
    public class AndroidDeviceUnauthorizedMeassage : AndroidDeviceBaseMeassage
    {
    }

    /// <summary>
    /// Description: 
    /// Meassages that data transfer from android device and could chang folder, get limit directories
    /// </summary>
    public class AndroidDeviceAuthorizedMeassage : AndroidDeviceBaseMeassage
    {
    }

    /// <summary>
    /// Description: 
    /// the android device was disconnected from pc side
    /// </summary>
    public class AndroidDeviceDisconnectedMeassage : AndroidDeviceBaseMeassage
    {
    }

    /// <summary>
    /// Description: 
    /// Related on to pc side, Android was authorized from USB-debug.
    /// Was Connected mode
    /// The method for check the USB-deubig was on
    /// </summary>
    public class AndroidDeviceOfflineMeassage : AndroidDeviceBaseMeassage
    {
    }

}
