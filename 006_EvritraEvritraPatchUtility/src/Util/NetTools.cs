/*
 * Checks whether a host answers by first asking if any network interface is up, then sending one
 * ICMP echo with a 32-byte payload and DontFragment set. It returns true only when the reply
 * status is Success.
 */
using System.Net.NetworkInformation;
using System.Text;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Util
{
    class NetTools
    {
        public static bool IsInternetAvailable(string domainName)
        {
            // A null or empty name returns false without touching the network.
            if (string.IsNullOrEmpty(domainName))
            {
                return false;
            }

            bool flagOfAvailable = false;
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    Ping ping = new Ping();
                    PingOptions pingOptions = new PingOptions();
                    pingOptions.DontFragment = true;
                    string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    // The timeout is in milliseconds, so a host that answers more slowly than 120
                    // ms counts as unavailable.
                    int timeout = 120;
                    // Failures surfaced as a PingException are logged and leave the result false.
                    // Other exception types are not caught and propagate to the caller.
                    PingReply reply = ping.Send(domainName, timeout, buffer, pingOptions);
                    ping.Dispose();
                    if (reply.Status == IPStatus.Success)
                    {
                        flagOfAvailable = true;
                    }
                }
            }
            catch (PingException pe)
            {
                EventLogger.WriteError("A Ping to download.vendor.example failed. Error message: " + pe.Message);
            }

            return flagOfAvailable;
        }
    }
}
