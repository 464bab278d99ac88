using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using NLog;

namespace EvmeLix
{
    public static class FTPHelpers
    {
        /// <summary>
        /// Uploads file on ftp server in specific directory
        /// </summary>
        /// <param name="server">server address ex. 203.0.113.11</param>
        /// <param name="dir">specific directory example on server ex. /files/ex</param>
        /// /// <param name="fileName">file name</param>
        /// <param name="content">content to upload</param>
        /// <param name="credentials">ftp credentials</param>
        public static FtpStatusCode UploadFTPFile(string server, string dir, string fileName, Stream content, NetworkCredential credentials)
        {
            if (server.EndsWith(@"/"))
            {
                server = server.Remove(server.Length - 1);
            }

            if (!dir.StartsWith(@"/"))
            {
                dir = @"/" + dir;
            }

            if (!dir.EndsWith(@"/"))
            {
                dir += @"/";
            }

            if (fileName.StartsWith(@"/"))
            {
                fileName = fileName.Substring(1);
            }

            // The directory is created before the upload and its status is not checked.
            // CreateFTPDir turns a failing MKD into a status rather than an exception, so such a
            // failure does not stop the upload.
            FtpStatusCode statusCode = CreateFTPDir(server + dir, credentials);

            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(server + dir + fileName);

            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.Credentials = credentials;

            // The whole stream is read into memory so that ContentLength can be set to its exact
            // byte count before the request stream is opened.
            byte[] data = content.ReadFully();
            ftpRequest.ContentLength = data.Length;

            using (Stream requestStream = ftpRequest.GetRequestStream())
            {
                requestStream.Write(data, 0, data.Length);
            }

            // GetResponse completes the transfer. A server error here surfaces as a WebException
            // to the caller, since this method has no catch.
            using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
            {
                return response.StatusCode;
            }
        }

        /// <summary>
        /// Uploads file on ftp server in specific directory
        /// </summary>
        /// <param name="server">server address ex. 203.0.113.11</param>
        /// <param name="dir">specific directory example on server ex. /files/</param>
        /// <param name="subDir">specific sub directory example on server ex. ex/</param>
        /// /// <param name="fileName">file name</param>
        /// <param name="content">content to upload</param>
        /// <param name="credentials">ftp credentials</param>
        public static FtpStatusCode UploadFTPFile(string server, string dir, string subDir, string fileName, Stream content, NetworkCredential credentials)
        {
            // This uses the same normalization as the other overload, plus subDir. subDir only
            // gets a trailing slash, so it is expected without a leading one. Example: dir "files"
            // and subDir "ex" give "/files/ex/".
            if (server.EndsWith(@"/"))
            {
                server = server.Remove(server.Length - 1);
            }

            if (!dir.StartsWith(@"/"))
            {
                dir = @"/" + dir;
            }

            if (!dir.EndsWith(@"/"))
            {
                dir += @"/";
            }

            if (!subDir.EndsWith(@"/"))
            {
                subDir += @"/";
            }


            if (fileName.StartsWith(@"/"))
            {
                fileName = fileName.Substring(1);
            }

            // The parent directory is created first so that it exists when the subdirectory's MKD
            // is sent. Neither result is checked, as in the other overload.
            FtpStatusCode statusCode = CreateFTPDir(server + dir, credentials);

            statusCode = CreateFTPDir(server + dir + subDir, credentials);

            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(server + dir + subDir + fileName);

            ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.Credentials = credentials;
            // With KeepAlive set to false, the control connection is closed once the response is
            // received.
            ftpRequest.KeepAlive = false;

            byte[] data = content.ReadFully();
            ftpRequest.ContentLength = data.Length;

            using (Stream requestStream = ftpRequest.GetRequestStream())
            {
                requestStream.Write(data, 0, data.Length);
            }

            using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
            {
                return response.StatusCode;
            }
        }


        /// <summary>
        /// Create a new FTP directory
        /// </summary>
        /// <param name="dir">full dir path ex. ftp://server.example/files/docs/new/</param>
        /// <param name="credentials">ftp credentials</param>
        public static FtpStatusCode CreateFTPDir(string dir, NetworkCredential credentials)
        {
            // Errors are reported as a status instead of being thrown. On a WebException the
            // message is logged and the server's reply code is returned, or Undefined when there
            // is no FTP response at all, for example when the host cannot be reached.
            try
            {
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(dir);

                ftpRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpRequest.Credentials = credentials;
                ftpRequest.KeepAlive = false;

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    return response.StatusCode;
                }
            }
            catch (WebException ex)
            {
                logger.Error(ex.Message);

                using (FtpWebResponse response = (FtpWebResponse)ex.Response)
                {
                    if (response == null)
                    {
                        return FtpStatusCode.Undefined;
                    }

                    return response.StatusCode;
                }
            }
        }

        /// <summary>
        /// Returns the names the server sends for a directory listing, one per line. Reading stops
        /// at the first empty line or at end of stream, so an empty listing gives an empty array.
        /// Any exception is logged as a warning and also gives an empty array, so callers cannot
        /// tell a failure from an empty directory.
        /// </summary>
        public static string[] ListFtpDir(string ftpAddressWithPath, NetworkCredential auth)
        {
            try
            {
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpAddressWithPath);

                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = auth;
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;

                FtpWebResponse ftpRespons = (FtpWebResponse)ftpRequest.GetResponse();
                StreamReader reader = new StreamReader(ftpRespons.GetResponseStream());

                List<string> dirs = new List<string>();

                string line;

                while (true)
                {
                    line = reader.ReadLine();
                    if (String.IsNullOrEmpty(line))
                        break;

                    dirs.Add(line);
                }

                reader.Close();
                ftpRespons.Close();

                return dirs.Count == 0 ? new string[] { } : dirs.ToArray();
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                return new string[] { };
            }
        }

        /// <summary>
        /// Returns the whole file as a byte array read into memory. If the request or the read
        /// throws, it logs a warning and returns null.
        /// </summary>
        public static byte[] DownloadFTPFile(string ftpAddressWithPath, NetworkCredential auth)
        {
            try
            {
                // Get the object used to communicate with the server.
                FtpWebRequest ftpRequest = (FtpWebRequest) WebRequest.Create(ftpAddressWithPath);

                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpRequest.Credentials = auth;
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;

                FtpWebResponse ftpRespons = (FtpWebResponse) ftpRequest.GetResponse();


                using (Stream ftpStream = ftpRespons.GetResponseStream())
                {
                    byte[] buffer = ftpStream.ReadFully();

                    ftpRespons.Close();

                    return buffer;
                }

               
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the status code of the delete reply, or Undefined if anything throws. The error
        /// is logged and not rethrown.
        /// </summary>
        public static FtpStatusCode DeleteFTPFile(string ftpAddressWithPath, NetworkCredential auth)
        {
            var status = FtpStatusCode.Undefined;

            try
            {
                // Get the object used to communicate with the server.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpAddressWithPath);

                ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                ftpRequest.Credentials = auth;
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;

                FtpWebResponse ftpRespons = (FtpWebResponse)ftpRequest.GetResponse();
                status = ftpRespons.StatusCode;

                ftpRespons.Close();

            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return status;
        }

        /// <summary>
        /// The size comes from the response's ContentLength. Both paths assign sizeOut, as an out
        /// parameter requires. On failure it is 0 and the status stays Undefined, so check the
        /// status before trusting a size of 0.
        /// </summary>
        public static FtpStatusCode GetFileSize(string ftpAddressWithPath, NetworkCredential auth, out long sizeOut)
        {
            var status = FtpStatusCode.Undefined;
            try
            {
                // Get the object used to communicate with the server.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpAddressWithPath);

                ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                ftpRequest.Credentials = auth;
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;

                FtpWebResponse ftpRespons = (FtpWebResponse)ftpRequest.GetResponse();
                status = ftpRespons.StatusCode;
                
                sizeOut = ftpRespons.ContentLength;

                ftpRespons.Close();

            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                sizeOut = 0;
            }
            return status;
        }

        /// <summary>
        /// This follows the same pattern as GetFileSize but reads the response's LastModified. On
        /// failure timeOut is default(DateTime) and the status is Undefined.
        /// </summary>
        public static FtpStatusCode GetFileDateTime(string ftpAddressWithPath, NetworkCredential auth, out DateTime timeOut)
        {
            var status = FtpStatusCode.Undefined;
            try
            {
                // Get the object used to communicate with the server.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ftpAddressWithPath);

                ftpRequest.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                ftpRequest.Credentials = auth;
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;

                FtpWebResponse ftpRespons = (FtpWebResponse)ftpRequest.GetResponse();
                status = ftpRespons.StatusCode;

                timeOut = ftpRespons.LastModified;

                ftpRespons.Close();

            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                timeOut = new DateTime();
            }

            return status;
        }

        /// <summary>
        /// One NLog logger named after this class, shared by every catch block above.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
