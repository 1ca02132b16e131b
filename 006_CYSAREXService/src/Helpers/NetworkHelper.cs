/*
 * Turns system network-change notifications into one event whose argument says whether the network
 * is usable. Availability changes are forwarded as reported. Address changes trigger a fresh check
 * through IsNetworkAvailable followed by a ping to a fixed external host. Exceptions raised by
 * subscribers are swallowed inside both handlers.
 */
using System;
using System.Net.NetworkInformation;

namespace CYSAREX.Service.Helpers
{
    public class NetworkAvailabilityChangedEventArgs : EventArgs
    {
        public NetworkAvailabilityChangedEventArgs(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }
        public bool IsAvailable { get; private set; }
    }
    public static class NetworkHelper
    {
        static private object objLocker = new object();
        /// <summary>
        /// Holds the subscribers. The lock guards only adding and removing; the handlers read this
        /// field without it.
        /// </summary>
        static private event NetworkAvailabilityChangedEventHandler objAvailabilityChangedEventHandler;

        public static event NetworkAvailabilityChangedEventHandler AvailabilityChangedEvent
        {
            // Each add hooks both system events, and each remove unhooks them.
            add
            {
                NetworkChange.NetworkAvailabilityChanged += NetworkAvailabilityChanged_EventHandler;
                NetworkChange.NetworkAddressChanged += NetworkAddressChanged_EventHandler;

                lock (objLocker)
                {
                    objAvailabilityChangedEventHandler += value;
                }
            }
            remove
            {
                NetworkChange.NetworkAvailabilityChanged -= NetworkAvailabilityChanged_EventHandler;
                NetworkChange.NetworkAddressChanged -= NetworkAddressChanged_EventHandler;

                lock (objLocker)
                {
                    objAvailabilityChangedEventHandler -= value;
                }
            }
        }

        private static void NetworkAddressChanged_EventHandler(object sender, EventArgs e)
        {
            try
            {
                if (null != objAvailabilityChangedEventHandler)
                {
                    // The local interface check must pass before the ping is tried, which avoids
                    // five ping attempts when no interface is up.
                    bool isConnected = IsNetworkAvailable();
                    if (isConnected)
                    {
                        //apple connection
                        isConnected = NetworkPing("www.apple.com");
                    }
                    NetworkAvailabilityChangedEventArgs arg = new NetworkAvailabilityChangedEventArgs(isConnected);
                    objAvailabilityChangedEventHandler(sender, arg);
                }
            }
            catch
            {
            }
        }

        private static void NetworkAvailabilityChanged_EventHandler(object sender, NetworkAvailabilityEventArgs e)
        {
            try
            {
                if (null != objAvailabilityChangedEventHandler)
                {
                    NetworkAvailabilityChangedEventArgs arg = new NetworkAvailabilityChangedEventArgs(e.IsAvailable);
                    objAvailabilityChangedEventHandler(sender, arg);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Requires the system flag to be set and at least one interface that is up, is neither
        /// tunnel nor loopback, and has both sent and received IPv4 bytes.
        /// </summary>
        public static bool IsNetworkAvailable()
        {
            bool isNetworkAvaliable = false;

            if (NetworkInterface.GetIsNetworkAvailable())
            {
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

                if ((interfaces != null) && (interfaces.Length != 0))
                {
                    foreach (NetworkInterface ni in interfaces)
                    {
                        if ((OperationalStatus.Up == ni.OperationalStatus) &&
                            ((NetworkInterfaceType.Tunnel != ni.NetworkInterfaceType) &&
                             NetworkInterfaceType.Loopback != ni.NetworkInterfaceType))
                        {
                            IPv4InterfaceStatistics statistics = ni.GetIPv4Statistics();
                            if ((statistics.BytesReceived > 0) &&
                                (statistics.BytesSent > 0))
                            {
                                isNetworkAvaliable = true;
                                break;
                            }
                        }
                    }
                }
            }

            return isNetworkAvaliable;
        }
        
        /// <summary>
        /// Tries up to five pings and stops at the first success. An exception on one attempt just
        /// moves on to the next, and false comes back only if all five fail.
        /// </summary>
        public static bool NetworkPing(string url)
        {
            bool IsConnected = false;
            var ping = new Ping();
            for (int i = 0, length = 5; i < length; i++)
            {
                if (IsConnected)
                {
                    break;
                }
                try
                {
                    var pingReply = ping.Send(url);
                    if (pingReply.Status == IPStatus.Success)
                    {
                        IsConnected = true;
                    }
                }
                catch
                {
                    continue;
                }
            }
            ping.Dispose();
            return IsConnected;
        }
    }
}
