/*
 * Holds the packet's serial number; the section exists only while the SN control bit is set. When
 * on it takes 4 bytes. GetRaw writes it with BitConverter and Init reads it with
 * BinaryReader.ReadUInt32, and the two agree on little-endian hosts. When off, a number set by a
 * caller stays in the property but is not serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Common;
using System.IO;
using EvmeLix;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public class SNFunc : PacketFunction
    {
        public SNFunc(IPacketBase ctrlByte)
            : base (ctrlByte)
        {
        }

        /// <summary>
        /// Numer seria pakietu
        /// </summary>
        public uint SerialNumber
        {
            get;
            set;
        }

        protected override bool Init(Stream inData)
        {
            BinaryReader data = new BinaryReader(inData);
            SerialNumber = data.ReadUInt32();
            return true;
        }

        protected override byte[] GetRaw()
        {
            List<byte> buf = new List<byte>();
            buf.AddRange(BitConverter.GetBytes(SerialNumber));

            return buf.ToArray();
        }

        /// <summary>
        /// IsOn writes straight to the owning packet's control byte, so toggling it here is the
        /// same as setting ControlByte.SN.
        /// </summary>
        public override bool IsOn
        {
            get
            {
                return packet.ControlByte.SN;
            }
            set
            {
                packet.ControlByte.SN = value;
            }
        }

        public override string ToString()
        {
            return String.Format("SNIsOn: {0} SerialNr: {1} ", IsOn.ToString(), SerialNumber.ToString());
        }
    }
}
