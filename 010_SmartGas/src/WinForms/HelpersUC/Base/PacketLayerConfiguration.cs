/*
 * Declares optional packet-layer settings for a test and a small struct that records whether a
 * value has ever been assigned.
 */
namespace SmartGas.WinForms.HelpersUC.Base
{
    public class PacketLayerConfiguration
    {
        public byte? ALevel { get; set; }

        public uint? APass { get; set; }

        public bool? AutoincrementIV { get; set; }

        public bool? AutoincrementSESID { get; set; }

        public uint? IV { get; set; }

        public byte[] PKey { get; set; }

        public bool? UseTimeUTCasIV { get; set; }

        public ushort? FakeCRC { get; set; }

        public uint? FakeMAC { get; set; }

        public byte? RetriesAck { get; set; }
        
        public int? TimeoutAck { get; set; }
               
        public string RoutingAddress { get; set; }

        public byte? RoutingMode { get; set; }

        public bool? RoutingOn { get; set; }

        public uint? Serial { get; set; }

        public byte? SESID { get; set; }

        /// <summary>
        /// Unlike the other settings here, this one cannot be null, so an unset port reads as 0.
        /// </summary>
        public ushort RoutingPort { get; set; }

        public bool? EncryptionOn { get; set; }

        public bool? SerialOn { get; set; }

        public bool? FakeMACON { get; set; }

        public bool? FakeCRC16ON { get; set; }

        public bool? AccessLevelON { get; set; }
    }

    /// <summary>
    /// A default NullableItem has HasValue false; any assignment to Value sets it true, even when
    /// the assigned value equals default(T), e.g. setting an int to 0.
    /// </summary>
    public struct NullableItem<T>
    {
        public bool HasValue { get; private set; }
        public T Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                this.HasValue = true;
            }
        }
             
        private T m_Value;
    }
}
