using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using EvmeLix;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Embedded.Tests.EvmeLixTests
{
    /// <summary>
    /// Transmission report, preferences, and the zip/HTTP helpers on local files and a local server.
    /// </summary>
    public class HelpersTests
    {
        [Fact]
        public void TransmissionReport_MergesCloseReceivedChunksAndListsSentApart()
        {
            var t0 = new DateTime(2020, 1, 1, 12, 0, 0);
            var report = TransmisionLogHelpers.GenerateRaport(new[]
            {
                new DataAllArg(new byte[] { 0x68, 0x01 }, t0, DataDirection.Sended),
                new DataAllArg(new byte[] { 0x68 }, t0.AddMilliseconds(100), DataDirection.Received),
                new DataAllArg(new byte[] { 0x02, 0x16 }, t0.AddMilliseconds(120), DataDirection.Received),
                new DataAllArg(new byte[] { 0x10 }, t0.AddMilliseconds(900), DataDirection.Received),
            }, TimeSpan.FromMilliseconds(50));
            var nl = Environment.NewLine;
            Assert.Equal("TX: 12:00:00.000 (+00:00:00)" + nl + "6801" + nl +
                         "RX: 12:00:00.100 (+00:00:00.1000000)" + nl + "680216" + nl +
                         "RX: 12:00:00.900 (+00:00:00.8000000)" + nl + "10" + nl, report);

            // An answer stamped with the very time of the request keeps its own group.
            report = TransmisionLogHelpers.GenerateRaport(new[]
            {
                new DataAllArg(new byte[] { 0x01 }, t0, DataDirection.Sended),
                new DataAllArg(new byte[] { 0x02 }, t0, DataDirection.Received),
            }, TimeSpan.FromMilliseconds(50));
            Assert.Equal("TX: 12:00:00.000 (+00:00:00)" + nl + "01" + nl +
                         "RX: 12:00:00.000 (+00:00:00)" + nl + "02" + nl, report);
        }

        [Fact]
        public void Preferences_ValuesSurviveNewInstance()
        {
            var name = "evmelix-test-" + Guid.NewGuid().ToString("N");
            new Preferences(name).set("Port", "5001");
            var again = new Preferences(name);
            Assert.Equal("5001", again.get("Port", "0"));
            Assert.Equal("x", again.get("Missing", "x"));
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name), true);
        }

        [Fact]
        public void Zip_DecompressesIntoSubfoldersAndSkipsEntriesOutsideBase()
        {
            var dir = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var zip = Path.Combine(dir, "app.zip");
            using (var zs = new ZipOutputStream(File.Create(zip)))
            {
                zs.PutNextEntry(new ZipEntry("lang/"));
                foreach (var name in new[] { "lang/pl.txt", "../evil.txt", "app.txt" })
                {
                    zs.PutNextEntry(new ZipEntry(name));
                    var b = System.Text.Encoding.ASCII.GetBytes(name);
                    zs.Write(b, 0, b.Length);
                }
            }
            Assert.True(ZipHelpers.DecompressApp(zip));
            Assert.Equal("lang/pl.txt", File.ReadAllText(Path.Combine(dir, "lang", "pl.txt")));
            Assert.Equal("app.txt", File.ReadAllText(Path.Combine(dir, "app.txt")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dir), "evil.txt")));

            var other = Path.Combine(dir, "other");
            Directory.CreateDirectory(other);
            Assert.True(ZipHelpers.DecompressZipFile(zip, other));
            Assert.True(File.Exists(Path.Combine(other, "lang", "pl.txt")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Http_GetsFileSizeAndDownloadsFromLocalServer()
        {
            var body = new byte[1234];
            new Random(1).NextBytes(body);
            int port;
            var probe = ChannelTests.Listen(out port); probe.Stop();
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var ctx = http.GetContext();
                    ctx.Response.ContentLength64 = body.Length;
                    if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            var url = "http://127.0.0.1:" + port + "/app.zip";
            Assert.Equal(1234, HttpHelpers.GetFileSize(url));
            var dest = Path.GetTempFileName();
            NetworkHelpers.DownloadApp(url, dest);
            Assert.Equal(body, File.ReadAllBytes(dest));
            File.Delete(dest);
            server.Join(3000);
            http.Stop();
        }
        [Fact]
        public void Ftp_UploadsListsDownloadsAndDeletesOnLocalServer()
        {
            var root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            int port;
            ChannelTests.Listen(out port).Stop();
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ftp-server/ftp_server.py");
            var srv = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" {port} \"{root}\" serwis haslo")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            try
            {
                Assert.True(ChannelTests.WaitFor(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10000));
                var cred = new NetworkCredential("serwis", "haslo");
                var server = "ftp://127.0.0.1:" + port + "/";
                var body = System.Text.Encoding.ASCII.GetBytes("konfiguracja");
                Assert.Equal(FtpStatusCode.ClosingData, FTPHelpers.UploadFTPFile(server, "cts04", "sub", "/cfg.bin", new MemoryStream(body), cred));
                Assert.Equal(body, File.ReadAllBytes(Path.Combine(root, "cts04", "sub", "cfg.bin")));
                Assert.Equal(new[] { "cfg.bin" }, FTPHelpers.ListFtpDir(server + "cts04/sub/", cred).Select(Path.GetFileName));
                long size;
                Assert.Equal(FtpStatusCode.FileStatus, FTPHelpers.GetFileSize(server + "cts04/sub/cfg.bin", cred, out size));
                Assert.Equal(body.Length, size);
                DateTime time;
                Assert.Equal(FtpStatusCode.FileStatus, FTPHelpers.GetFileDateTime(server + "cts04/sub/cfg.bin", cred, out time));
                Assert.True(Math.Abs((time - DateTime.Now).TotalHours) < 24);
                Assert.Equal(body, FTPHelpers.DownloadFTPFile(server + "cts04/sub/cfg.bin", cred));
                Assert.Equal(FtpStatusCode.FileActionOK, FTPHelpers.DeleteFTPFile(server + "cts04/sub/cfg.bin", cred));
                Assert.False(File.Exists(Path.Combine(root, "cts04", "sub", "cfg.bin")));
                Assert.Null(FTPHelpers.DownloadFTPFile(server + "cts04/sub/cfg.bin", cred));
            }
            finally
            {
                srv.Kill();
                srv.WaitForExit(3000);
                Directory.Delete(root, true);
            }
        }
    }
}
