/*
 * Reads a remote file's size with an HTTP HEAD request, so the body is not downloaded.
 */
using System.Net;

namespace EvmeLix
{
    public static class HttpHelpers
    {
        public static long GetFileSize(string downloadLink)
        {
            var req = WebRequest.Create(downloadLink);
            req.Method = "HEAD";
            using (WebResponse resp = req.GetResponse())
            {
                long ContentLength;
                // Returns 0 when Content-Length is missing or is not a number. Exceptions from
                // GetResponse reach the caller.
                if (long.TryParse(resp.Headers.Get("Content-Length"), out ContentLength))
                {
                    return ContentLength;
                }
            }

            return 0;
        }
    }
}
