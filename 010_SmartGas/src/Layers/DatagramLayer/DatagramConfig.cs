using System;

namespace SmartGas.Layers.DatagramLayer
{
    /// <summary>
    /// Holds datagram-layer options of a saved connection profile as plain properties, like
    /// PacketConfig; numbers are kept as decimal.
    /// </summary>
    public class DatagramConfig
    {
        public Boolean IsOnlyMulit { get; set; }
        public decimal MaxSize { get; set; }
        public Boolean AutoIncrement { get; set; }
        public Boolean IsAddIE { get; set; }
        public decimal IE_I { get; set; }
        public string IE_D { get; set; }
        public int CMBAck { get; set; }
        public decimal Timeout { get; set; }
        public decimal Retries { get; set; }
    }
}
