/*
 * Holds per-device state for an Android device: a display name, its property object and how it is
 * connected.
 */
using CYSAREX.Foundation.Data.AndroidDevice;

namespace CYSAREX.Service.Service.AndroidDevice
{
    public class AndroidContext : IAndroidContext
    {
        public AndroidContext()
        {

            // A new context counts as online and gets an empty property object, while NameWithType
            // stays null.
            ConnectMode = CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode.Online;
            AndroidDeviceProperty = new AndroidDeviceProperty();
        }
        public string NameWithType { get; set; }

        public AndroidDeviceProperty AndroidDeviceProperty { get; set; }

        public CYSAREX.Foundation.Message.AndroidDevice.AndroidDeviceConnectMode ConnectMode { get; set; }
    }
}
