using SmartGas.DatagramLayer.Datagrams;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Reads the connection's layer settings into a TestConfiguration and applies one back;
    /// members left null are not changed. The IV is a running counter and is not taken back.
    /// </summary>
    public static class ConfigurationPreaparator
    {
        public static TestConfiguration GetConfig(SmartGasBase sg)
        {
            var dtg = sg.FactoryDtg;
            var pkt = sg.PacketFact;
            return new TestConfiguration
            {
                DatagramsCfg = new DatagramLayerConfiguration
                {
                    AckPolicy = dtg.AcknoledgePolicy,
                    OnlyMultidatagrams = dtg.OnlyMultidatagrams,
                    MTU = dtg.MaxDatagramSize,
                    Policy = dtg.DatagramCreationPolicy
                },
                PacketsCfg = new PacketLayerConfiguration
                {
                    ALevel = pkt.AccessLevel, APass = pkt.AccessPass, AutoincrementIV = pkt.AutoincrementIV,
                    AutoincrementSESID = pkt.AutoincrementSesid, PKey = pkt.PrivateKey,
                    UseTimeUTCasIV = pkt.UseTimeUTCasIV, FakeCRC = pkt.FakeCRC16, FakeMAC = pkt.FakeMAC,
                    RoutingAddress = pkt.RoutingIPAddress, RoutingOn = pkt.RoutingON, RoutingPort = pkt.RoutingPort,
                    Serial = pkt.Serial, SESID = pkt.Sesid, EncryptionOn = pkt.EncryptionON, SerialOn = pkt.SerialON,
                    FakeMACON = pkt.FakeMACON, FakeCRC16ON = pkt.FakeCRC16ON, AccessLevelON = pkt.AccessLevelON
                }
            };
        }

        public static void SetConfig(SmartGasBase sg, TestConfiguration cfg)
        {
            if (cfg == null)
                return;
            var d = cfg.DatagramsCfg;
            if (d != null)
            {
                var dtg = sg.FactoryDtg;
                if (d.AckPolicy.HasValue) dtg.AcknoledgePolicy = d.AckPolicy.Value;
                if (d.OnlyMultidatagrams.HasValue) dtg.OnlyMultidatagrams = d.OnlyMultidatagrams.Value;
                if (d.MTU.HasValue) dtg.MaxDatagramSize = d.MTU.Value;
                if (d.RefNbr.HasValue) dtg.RefGenerator = new ReferenceDatagramNumber(d.RefNbr.Value, true);
                if (d.Policy.HasValue) dtg.DatagramCreationPolicy = d.Policy.Value;
            }
            var p = cfg.PacketsCfg;
            if (p != null)
            {
                var pkt = sg.PacketFact;
                if (p.ALevel.HasValue) pkt.AccessLevel = p.ALevel.Value;
                if (p.APass.HasValue) pkt.AccessPass = p.APass.Value;
                if (p.AutoincrementIV.HasValue) pkt.AutoincrementIV = p.AutoincrementIV.Value;
                if (p.AutoincrementSESID.HasValue) pkt.AutoincrementSesid = p.AutoincrementSESID.Value;
                if (p.IV.HasValue) pkt.IV = p.IV.Value;
                if (p.PKey != null) pkt.PrivateKey = p.PKey;
                if (p.UseTimeUTCasIV.HasValue) pkt.UseTimeUTCasIV = p.UseTimeUTCasIV.Value;
                if (p.FakeCRC.HasValue) pkt.FakeCRC16 = p.FakeCRC.Value;
                if (p.FakeMAC.HasValue) pkt.FakeMAC = p.FakeMAC.Value;
                if (p.RoutingAddress != null) pkt.RoutingIPAddress = p.RoutingAddress;
                if (p.RoutingOn.HasValue) { pkt.RoutingON = p.RoutingOn.Value; pkt.RoutingPort = p.RoutingPort; }
                if (p.Serial.HasValue) pkt.Serial = p.Serial.Value;
                if (p.SESID.HasValue) pkt.Sesid = p.SESID.Value;
                if (p.EncryptionOn.HasValue) pkt.EncryptionON = p.EncryptionOn.Value;
                if (p.SerialOn.HasValue) pkt.SerialON = p.SerialOn.Value;
                if (p.FakeMACON.HasValue) pkt.FakeMACON = p.FakeMACON.Value;
                if (p.FakeCRC16ON.HasValue) pkt.FakeCRC16ON = p.FakeCRC16ON.Value;
                if (p.AccessLevelON.HasValue) pkt.AccessLevelON = p.AccessLevelON.Value;
            }
        }
    }
}
