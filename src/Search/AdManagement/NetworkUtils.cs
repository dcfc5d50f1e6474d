using System.Net.NetworkInformation;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Network checks made before the editor talks to its online services.
    /// </summary>
    public static class NetworkUtils
    {
        /// <summary>
        /// True when this machine has a network connection up (any interface other than loopback
        /// or tunnel), so an online call can be tried.
        /// </summary>
        public static bool IsConnectInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
