using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.UI;
using Xunit;

namespace Embedded.Tests.EvmeLixUI
{
    public class UniversalCommunicationUCTests
    {
        [Fact]
        public void UniversalCommunicationUC_CreatesChannelOfSelectedTabAndSavesSettings()
        {
            var log = new List<string>();
            var echo = Peers.EchoServer(log);
            int port = ((IPEndPoint)echo.LocalEndpoint).Port;
            var file = Path.Combine(Path.GetTempPath(), "evx-" + Guid.NewGuid().ToString("N") + ".xml");
            using (var pty = new PtyPair())
            using (var form = new Form { Width = 720, Height = 240 })
            {
                var uc = new UniversalCommunicationUC { Dock = DockStyle.Fill };
                form.Controls.Add(uc);
                form.Show();
                // Serial, Internet and Bluetooth are shown; the modem tab is hidden until asked for.
                Assert.Equal(3, uc.TabGeneral.TabPages.Count);
                uc.ShowModemCfg = true;
                Assert.Equal(4, uc.TabGeneral.TabPages.Count);

                // The selected tab is the mode of the settings.
                uc.Mode = CommunicationMode.Internet;
                Assert.Equal(CommunicationMode.Internet, uc.GetSettings().Mode);
                Assert.True(uc.Internet.ShowIP && uc.Internet.ShowPort && uc.Internet.ShowUDPTCP);
                uc.Internet.IPAddress = "127.0.0.1";
                uc.Internet.Port = port;
                uc.Internet.IsTCP = true;
                var tcp = uc.CreateCommunication(new ManualResetEvent(false));
                Assert.True(tcp.Open());
                Assert.EndsWith("127.0.0.1:" + port, tcp.Info);
                tcp.Close();

                uc.Mode = CommunicationMode.Serial;
                uc.Serial.PortName = pty.A;
                uc.Serial.Baud = 38400;
                var serial = uc.CreateCommunication();
                Assert.Equal(38400, ((SerialPortSettings)serial.GetConfig()).Baud);
                Assert.True(serial.Open());
                serial.Close();
                uc.SaveAllToXML(file);

                // The modem channel takes the port of the modem tab, not the serial tab.
                uc.Mode = CommunicationMode.Modem;
                uc.Modem.SerialUC.PortName = "/tmp/evx-modem";
                Assert.Equal("/tmp/evx-modem", ((SerialPortSettings)uc.CreateCommunication(new ManualResetEvent(false)).GetConfig()).PortName);

                uc.Mode = CommunicationMode.Bluetooth;
                Assert.Null(uc.CreateCommunication());
                uc.Bluetooth.Pin = "1234";
                form.Controls.Find("cmbDevice", true)[0].Text = "00:00:00:00:" + (port >> 8).ToString("X2") + ":" + (port & 0xFF).ToString("X2");
                var bt = uc.CreateCommunication(new ManualResetEvent(false));
                Assert.True(bt.Open());
                bt.Close();

                uc.Mode = CommunicationMode.Internet;
                uc.SaveAllToXML(file);
            }
            var saved = new UniversalCommunicationSettingsXML(file);
            Assert.Equal(CommunicationMode.Internet, saved.Mode);
            Assert.Equal(port, new InternetSettingsXML(file).Port);
            Assert.Contains(">38400<", File.ReadAllText(file));
            using (var form = new Form())
            {
                var uc = new UniversalCommunicationUC();
                form.Controls.Add(uc);
                form.Show();
                uc.InitSettings(saved);
                Assert.Equal(CommunicationMode.Internet, uc.Mode);
            }
            echo.Stop();
            File.Delete(file);
        }
    }
}
