using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    /// <summary>
    /// The service-mode firmware check of the upgrade module: FirmwareFTPChecker fetches the file that
    /// the meter's update path points at, from an HTTP server on 127.0.0.1.
    /// </summary>
    public class FirmwareCheckTests
    {
        [Fact]
        public void CheckFirmware_FetchesAndReadsTheFileOfTheUpdatePath_NullWhenUnreachable()
        {
            // A firmware file as the meter link tests build it (version 1.2.3.4, one page).
            var file = (byte[])typeof(Embedded.Tests.SmartGasTests.MeterLinkTests).GetMethod("FirmwareFile", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new byte[] { 1, 2, 3, 4 }, new[] { new byte[200] } });
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            var server = new Thread(() =>
            {
                var ctx = http.GetContext();
                ctx.Response.OutputStream.Write(file, 0, file.Length);
                ctx.Response.Close();
            }) { IsBackground = true };
            server.Start();
            var sg = new SmartGas.SmartGasBase();
            var path = ((SmartGas.Objects.CRS04ObjSet)sg.ObjSet).CRS04TempGroup.HTTP_PATH;
            path.Value = $"http://127.0.0.1:{port}/upgrade/crs04.bin";
            var fw = new SmartGas.FirmwareFTPChecker(path).CheckFirmware();
            Assert.NotNull(fw);
            Assert.Single(fw.FWData);
            http.Stop();
            Assert.Null(new SmartGas.FirmwareFTPChecker(path).CheckFirmware());
        }
    }
}
