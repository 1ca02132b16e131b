/*
 * Callback pair that an ISystemRepair user registers with SetConnectionChangedCallback to hear of
 * connects and disconnects.
 */
namespace CYSAREX.Service.Device
{
    public interface IConnentionChangedProcessor
    {
        void OnConnected();
        void OnDisconnected();
    }
}
