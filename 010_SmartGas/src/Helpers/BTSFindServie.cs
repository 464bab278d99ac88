using System;
using System.Globalization;
using System.Net;

namespace SmartGas.Helpers
{
    /// <summary>
    /// Finds where a GSM cell (base station) stands through a web cell-location service, whose
    /// address is the BTSFindServiceUrl setting. The operator code (MCC and MNC), the LAC and the
    /// cell id go in the query; the answer is "latitude;longitude". A cell the service does not know
    /// gives null; any other failure is thrown to the caller.
    /// </summary>
    public class BTSFindServie
    {
        public Tuple<double, double> GetLAT_LNG(string mnc, int lac, int cid)
        {
            string url = string.Format(CultureInfo.InvariantCulture, "{0}?operator={1}&lac={2}&cid={3}",
                Properties.Settings.Default.BTSFindServiceUrl, Uri.EscapeDataString(mnc.Trim()), lac, cid);
            try
            {
                using (var web = new WebClient())
                {
                    string[] pos = web.DownloadString(url).Trim().Split(';');
                    return new Tuple<double, double>(double.Parse(pos[0], CultureInfo.InvariantCulture),
                        double.Parse(pos[1], CultureInfo.InvariantCulture));
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
        }
    }
}
