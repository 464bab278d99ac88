/*
 * Holds packet-layer settings as auto-properties: boolean switches, decimal values, strings and an
 * RLK value. No member validates or refers to another, so any combination of switches and values
 * can be stored. Code that reads this object decides how they interact.
 */
using System;
using SmartGas.PacketLayer;

namespace SmartGas.Configuration
{
    public class PacketConfig
    {
        public decimal FakeCrc { get; set; }
        public Boolean IsAccLvl { get; set; }
        public Boolean IsFakeCrc { get; set; }
        public Boolean IsAutoIncrementSesid { get; set; }
        public Boolean IsCrypto { get; set; }
        public Boolean IsFakeMac { get; set; }
        public Boolean IsAutoincrementIV { get; set; }
        public Boolean IsSerial { get; set; }
        public Boolean IsUtcTime { get; set; }
        public Boolean IsRoutingOn { get; set; }
        public RLK RLK { get; set; }
        public String RoutingIPAddress { get; set; }
        public String RoutingSMS { get; set; }
        public decimal RoutingPort { get; set; }
        public String Fact { get; set; }
        public decimal Serial { get; set; }
        public decimal FakeMac { get; set; }
        public decimal IV { get; set; }
        public String Key { get; set; }
        public decimal Pass { get; set; }
        public decimal Lvl { get; set; }
    }
}
