/*
 * Carries an access level and password in a packet; the section exists only while the ACC control
 * bit is set. When on, it serializes as 5 bytes: the level byte, then the 4-byte password. Init
 * reads them back in the same order.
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
    public class AccessLevelFunc : PacketFunction
    {
        public AccessLevelFunc(IPacketBase ctrlByte)
            : base(ctrlByte)
        {
        }

        public byte Level
        {
            get;
            set;
        }
        public uint Pass
        {
            get;
            set;
        }

        protected override bool Init(Stream inData)
        {
            BinaryReader data = new BinaryReader(inData);
            Level = data.ReadByte();
            Pass = data.ReadUInt32();
            return true;
        }

        protected override byte[] GetRaw()
        {
            List<byte> buf = new List<byte>();
            buf.Add(Level);
            // BitConverter writes in machine byte order, while BinaryReader.ReadUInt32 in Init
            // reads little-endian, so the two agree on little-endian hosts.
            buf.AddRange(BitConverter.GetBytes(Pass));

            return buf.ToArray();
        }
        public override bool IsOn
        {
            get
            {
                return packet.ControlByte.ACC;
            }
            set
            {
                packet.ControlByte.ACC = value;
            }
        }
        public override string ToString()
        {
            return String.Format("AccLvlIsOn: {0} LVL: {1} Pass: {2} ", IsOn.ToString(), Level.ToString(), Pass.ToString());
        }
    }
}
