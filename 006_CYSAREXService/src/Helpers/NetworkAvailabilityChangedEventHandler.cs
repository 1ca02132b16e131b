// Written from its use in 006 (NetworkHelper raises it with its own NetworkAvailabilityChangedEventArgs); the
// project's file that held it is missing.
namespace CYSAREX.Service.Helpers
{
    public delegate void NetworkAvailabilityChangedEventHandler(object sender, NetworkAvailabilityChangedEventArgs e);
}
