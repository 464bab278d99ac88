using System;
using Newtonsoft.Json;
using SmartGas.Configuration;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    /// <summary>
    /// A saved connection profile (ConfigFile as JSON with its type names) read back by
    /// ConnectionDeserialization.
    /// </summary>
    public class ConnectionProfileTests
    {
        [Fact]
        public void Deserialize_ReadsTheConnectionLayersAndAckSettingsOfASavedProfile()
        {
            var saved = new ConfigFile
            {
                ConfigConnection = new SmartGasMaster.ConnectionConfig
                {
                    SelectedTabPage = 2, TcpChecked = true, IP = "127.0.0.1", Port = "4059", Phone = "+48500000002",
                    TxtInit = "AT+CGDCONT=1,\"IP\",\"internet\"", GCertPath = @"C:\certs\my cert.pfx",
                    BT = new SmartGasMaster.BTDevP { Address = "001122334455", Name = "CRS04" },
                    SerialPortSettings1 = new SmartGas.PortSettings("/tmp/ttyV0", 115200, System.IO.Ports.Parity.Even, 8, System.IO.Ports.StopBits.One, true, false, 1000, 2000, false, System.IO.Ports.Handshake.None),
                },
                ConfigDtgLayer = new SmartGas.Layers.DatagramLayer.DatagramConfig { MaxSize = 200, IsAddIE = true, IE_D = "0A0B", Retries = 3 },
                ConfigPckLayer = new SmartGas.Configuration.PacketConfig { Serial = 1234, IsCrypto = true, Key = "000102030405060708090A0B0C0D0E0F", Lvl = 2 },
                Timeout = new SmartGas.DatagramLayer.Datagrams.AckSettings(TimeSpan.FromSeconds(5), 3),
            };
            // A saved profile: indented, with Windows line ends.
            string json = JsonConvert.SerializeObject(saved, Formatting.Indented, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects })
                .Replace("\r\n", "\n").Replace("\n", "\r\n");

            var read = new ConnectionDeserialization().Deserialize(json);

            Assert.Equal(2, read.ConfigConnection.SelectedTabPage);
            Assert.True(read.ConfigConnection.TcpChecked);
            Assert.Equal("127.0.0.1", read.ConfigConnection.IP);
            Assert.Equal("4059", read.ConfigConnection.Port);
            Assert.Equal("+48500000002", read.ConfigConnection.Phone);
            Assert.Equal("AT+CGDCONT=1,\"IP\",\"internet\"", read.ConfigConnection.TxtInit);
            Assert.Equal(@"C:\certs\my cert.pfx", read.ConfigConnection.GCertPath);
            Assert.Equal("001122334455", read.ConfigConnection.BT.Address);
            Assert.Equal("CRS04", read.ConfigConnection.BT.Name);
            Assert.Equal("/tmp/ttyV0", read.ConfigConnection.SerialPortSettings1.PortName);
            Assert.Equal(System.IO.Ports.Parity.Even, read.ConfigConnection.SerialPortSettings1.Parity);
            Assert.Equal(2000, read.ConfigConnection.SerialPortSettings1.WriteTimeout);
            Assert.Equal(200, read.ConfigDtgLayer.MaxSize);
            Assert.Equal("0A0B", read.ConfigDtgLayer.IE_D);
            Assert.Equal(1234, read.ConfigPckLayer.Serial);
            Assert.True(read.ConfigPckLayer.IsCrypto);
            Assert.Equal("000102030405060708090A0B0C0D0E0F", read.ConfigPckLayer.Key);
            Assert.Equal(TimeSpan.FromSeconds(5), read.Timeout.AckTimeout);
            Assert.Equal(3, read.Timeout.AckRetries);
        }
    }
}
