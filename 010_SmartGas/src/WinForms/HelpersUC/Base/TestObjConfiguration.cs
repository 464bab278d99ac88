using System;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Raw packet and datagram bytes and object settings a test can send.
    /// </summary>
    public class TestObjConfiguration
    {
        public byte[] PacketToSend { get; set; }

        public byte[][] DatagramsToSend { get; set; }

        public Tuple<ushort, string>[] SendObjConfig { get; }

        public Tuple<ushort, Tuple<ushort, string>> GetObjValue { get; }
    }
}
