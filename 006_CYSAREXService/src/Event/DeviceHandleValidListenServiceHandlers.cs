// Written from their use in 006 (DeviceHandleValidListenService raises them); the project's file that held them is missing.
using CYSAREX.Service.Service.Device;

namespace CYSAREX.Service.Event
{
    public delegate void DeviceHandleValidListenServiceStartHandler(object sender, System.EventArgs args);
    public delegate void DeviceHandleValidListenServiceCompleteHandler(object sender, System.EventArgs args);
    /// <summary>A device's handle turned valid or invalid (args: its id and the new state).</summary>
    public delegate void DeviceHandleValidListenServiceValidChangedHandler(object sender, DeviceHandleValidNotifyArgs args);
}
