// DeviceMode, declared in 006 Device/IDeviceContext.cs beside the second copy of IDeviceContext (excluded);
// it stands here, in its namespace, because 010's IDeviceContext reads it and 006 references 010.
namespace CYSAREX.Service.Device
{
    /// <summary>
    /// Values follow declaration order, from Normal as 0 to Disconnect as 4. ExitRecovering marks a
    /// device in the middle of leaving Recovery, so it is neither fully in recovery nor Normal yet.
    /// </summary>
    public enum DeviceMode
    {
        Normal,
        Dfu,
        Recovery,
        ExitRecovering,
        Disconnect,
        Checking,
        DATA_SYNC_MODE = Normal, // the name 006's photo query reads for a device that syncs data
    }
}
