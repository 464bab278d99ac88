/*
 * Small network utilities: the machine's own IPv4 address, a check for network availability, and a
 * file download.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace EvmeLix
{
    public static class NetworkHelpers
    {
        public static string GetcomputersIp()
        {
            string ipAddress = null;
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                {
                    ipAddress = ip.ToString();
                    break;
                }
            }

            return ipAddress ?? @"0.0.0.0";
        }

        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Downloads file from provided link
        /// </summary>
        /// <param name="appLink">direct file addres (ex. http://link.example/app.html)</param>
        /// /// <param name="dest">destination and file name</param>
        public static void DownloadApp(string appLink, string dest)
        {
            // Errors from WebClient are not caught here and reach the caller.
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(appLink, dest);
            }
        }

    }
}
