using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Embedded.Tests.SmartGasSmsTests
{
    /// <summary>
    /// The MultiInfo gateway stand-in on a free port of 127.0.0.1, a client pointed at it, and a
    /// throw-away client certificate (openssl) for the classes that load one.
    /// </summary>
    sealed class GatewayFixture : IDisposable
    {
        public const string Login = "smartgas", Password = "tajne";
        public readonly MultiInfoStandIn.Gateway Gateway;

        public GatewayFixture()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Gateway = new MultiInfoStandIn.Gateway(port, Login, Password);
            Gateway.Start();
            // As a program's .config does: the client's address setting points at the stand-in.
            SmartGas.MultiInfoSMS.Configuration.Settings.Default["CyroLia_MultiInfoSMS_pl_plus_multiinfo_api1_HttpSoapApi50WebService"] = Gateway.Url;
        }

        static byte[] cert;
        public static byte[] Certificate()
        {
            if (cert == null)
            {
                var dir = Path.Combine(Path.GetTempPath(), "sgsms-cert-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Run($"req -x509 -newkey rsa:2048 -nodes -subj /CN=sgsms -days 1 -keyout {dir}/k.pem -out {dir}/c.pem");
                Run($"pkcs12 -export -inkey {dir}/k.pem -in {dir}/c.pem -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -passout pass:cert -out {dir}/c.p12");
                cert = File.ReadAllBytes(dir + "/c.p12");
                Directory.Delete(dir, true);
            }
            return cert;
        }

        static void Run(string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        public static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            for (int i = 0; i < ms / 20 && !cond(); i++)
                Thread.Sleep(20);
            return cond();
        }

        /// <summary>
        /// Stops a polling receiver while the stand-in still answers: its loop sees the stop only
        /// after the read in progress ends.
        /// </summary>
        public static void Stop(CyroLia.MultiInfoSMS.ISMSReceiverDevice rx)
        {
            rx.Stop();
            Thread.Sleep(600);
        }

        public void Dispose()
        {
            Gateway.Dispose();
        }
    }
}
