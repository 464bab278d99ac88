using System;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Reads a connection's datagram, packet and object layer settings into a TestConfiguration and
    /// applies one back; a setting left null is not changed. The IV is a running counter and is not taken back.
    /// </summary>
    public static class ConfigurationPreaparator
    {
        public static TestConfiguration GetConfig(SmartGasBase sg)
        {
            var dtg = sg.FactoryDtg;
            var pf = sg.PacketFact;
            return new TestConfiguration
            {
                GeneralCfg = new GeneralConfiguration(),
                DatagramsCfg = new DatagramLayerConfiguration
                {
                    AckPolicy = dtg.AcknoledgePolicy,
                    OnlyMultidatagrams = dtg.OnlyMultidatagrams,
                    MTU = dtg.MaxDatagramSize,
                    Policy = dtg.DatagramCreationPolicy,
                },
                PacketsCfg = new PacketLayerConfiguration
                {
                    ALevel = pf.AccessLevel, APass = pf.AccessPass, AccessLevelON = pf.AccessLevelON,
                    AutoincrementIV = pf.AutoincrementIV, AutoincrementSESID = pf.AutoincrementSesid,
                    PKey = pf.PrivateKey, UseTimeUTCasIV = pf.UseTimeUTCasIV,
                    FakeCRC = pf.FakeCRC16, FakeCRC16ON = pf.FakeCRC16ON, FakeMAC = pf.FakeMAC, FakeMACON = pf.FakeMACON,
                    RetriesAck = (byte)sg.AckSettings.AckRetries, TimeoutAck = (int)sg.AckSettings.AckTimeout.TotalMilliseconds,
                    RoutingOn = pf.RoutingON, RoutingMode = (byte)pf.RLK, RoutingAddress = pf.RLK == RLK.SMS ? pf.RoutingSMS : pf.RoutingIPAddress,
                    RoutingPort = pf.RoutingPort, Serial = pf.Serial, SerialOn = pf.SerialON, SESID = pf.Sesid, EncryptionOn = pf.EncryptionON,
                },
                ObjectsCfg = new ObjectLayerConfiguration { SendOnlyOneRequestPerPacket = sg.MaxRequestsInPacket == 1 },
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
                if (d.Policy.HasValue) dtg.DatagramCreationPolicy = d.Policy.Value;
                if (d.RefNbr.HasValue) dtg.RefGenerator = new ReferenceDatagramNumber(d.RefNbr.Value, d.AutoincrementRef ?? true);
                if (d.ExtraIE != null)
                {
                    dtg.ExtraIE.Id = d.ExtraIE.Id;
                    dtg.ExtraIE.Data = d.ExtraIE.Data;
                    dtg.ExtraIE.IsOn = d.ExtraIE.IsOn;
                }
            }
            var p = cfg.PacketsCfg;
            if (p != null)
            {
                var pf = sg.PacketFact;
                if (p.ALevel.HasValue) pf.AccessLevel = p.ALevel.Value;
                if (p.APass.HasValue) pf.AccessPass = p.APass.Value;
                if (p.AccessLevelON.HasValue) pf.AccessLevelON = p.AccessLevelON.Value;
                if (p.AutoincrementIV.HasValue) pf.AutoincrementIV = p.AutoincrementIV.Value;
                if (p.AutoincrementSESID.HasValue) pf.AutoincrementSesid = p.AutoincrementSESID.Value;
                if (p.IV.HasValue) pf.IV = p.IV.Value;
                if (p.PKey != null) pf.PrivateKey = p.PKey;
                if (p.UseTimeUTCasIV.HasValue) pf.UseTimeUTCasIV = p.UseTimeUTCasIV.Value;
                if (p.FakeCRC.HasValue) pf.FakeCRC16 = p.FakeCRC.Value;
                if (p.FakeCRC16ON.HasValue) pf.FakeCRC16ON = p.FakeCRC16ON.Value;
                if (p.FakeMAC.HasValue) pf.FakeMAC = p.FakeMAC.Value;
                if (p.FakeMACON.HasValue) pf.FakeMACON = p.FakeMACON.Value;
                if (p.RetriesAck.HasValue) sg.AckSettings.AckRetries = p.RetriesAck.Value;
                if (p.TimeoutAck.HasValue) sg.AckSettings.AckTimeout = TimeSpan.FromMilliseconds(p.TimeoutAck.Value);
                if (p.RoutingOn.HasValue) pf.RoutingON = p.RoutingOn.Value;
                if (p.RoutingMode.HasValue) pf.RLK = (RLK)p.RoutingMode.Value;
                if (p.RoutingAddress != null)
                {
                    if (pf.RLK == RLK.SMS)
                        pf.RoutingSMS = p.RoutingAddress;
                    else
                        pf.RoutingIPAddress = p.RoutingAddress;
                }
                if (p.RoutingPort != 0) pf.RoutingPort = p.RoutingPort;
                if (p.Serial.HasValue) pf.Serial = p.Serial.Value;
                if (p.SerialOn.HasValue) pf.SerialON = p.SerialOn.Value;
                if (p.SESID.HasValue) pf.Sesid = p.SESID.Value;
                if (p.EncryptionOn.HasValue) pf.EncryptionON = p.EncryptionOn.Value;
            }
            var o = cfg.ObjectsCfg;
            if (o != null && o.SendOnlyOneRequestPerPacket.HasValue)
                sg.MaxRequestsInPacket = o.SendOnlyOneRequestPerPacket.Value ? (ushort)1 : ushort.MaxValue;
        }
    }
}
