/*
 * Handles a packet's routing section, which is present when the RAD control bit is set; the
 * routing kind comes from the two-bit RLK field. Mode reads and writes those bits directly, so
 * setting it changes the control byte. For SMS, GetRaw writes an 8-byte packed phone number; for
 * either GPRS kind it writes 4 IPv4 bytes plus a 2-byte port. Init reads the same layouts back,
 * and with RLK 0 the section carries no bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Common;
using System.IO;
using EvmeLix;
using System.Net;
using System.Runtime.Remoting;
using NLog;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public class RoutingFunc : PacketFunction
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public RoutingFunc(IPacketBase packet)
            : base(packet)
        {

        }

        public string IP
        {
            get;
            set;
        }
        public ushort Port
        {
            get;
            set;
        }
        public string Phone
        {
            get;
            set;
        }
        public RLK Mode
        {
            get
            {
                return (RLK)packet.ControlByte.RLK; ;
            }
            set
            {
                packet.ControlByte.RLK = (byte)value;
            }
        }
        public byte[] RawData
        {
            get;
            set;
        }

        public override bool IsOn
        {
            get
            {
                return packet.ControlByte.RAD;
            }
            set
            {
                packet.ControlByte.RAD = value;
            }
        }

        protected override bool Init(Stream inData)
        {
            BinaryReader data = new BinaryReader(inData);

            // Assigning Mode writes the same RLK value back to the control byte, so these branches
            // leave the flags as they were.
            if (packet.ControlByte.RLK == 0)
            {
                Mode = RLK.NONE;
            }
            else if (packet.ControlByte.RAD && packet.ControlByte.RLK == 1)
            {
                Mode = RLK.SMS;
                // The 8 bytes become a 16-character uppercase hex string through
                // BitConverter.ToString with the dashes removed; for example, bytes 0x48 0x60 ...
                // give "4860...". Any F padding written by GetRaw stays in the string.
                RawData = data.ReadBytes(8);
                Phone = BitConverter.ToString(RawData).Replace("-", "");
              
            }
            else if (packet.ControlByte.RAD && packet.ControlByte.RLK == 2)
            {
                Mode = RLK.GPRS_UDP;
                IPAddress ip = new IPAddress((long)data.ReadUInt32());
                IP = ip.ToString();
                // The port is read little-endian.
                Port = data.ReadUInt16();
            }
            else if (packet.ControlByte.RAD && packet.ControlByte.RLK == 3)
            {
                Mode = RLK.GPRS_TCP;
                IPAddress ip = new IPAddress((long)data.ReadUInt32());
                IP = ip.ToString();
                Port = data.ReadUInt16();
            }
            else if (packet.ControlByte.RLK == 1)
            {
                Mode = RLK.SMS;
            }
            else if (packet.ControlByte.RLK == 2)
            {
                Mode = RLK.GPRS_UDP;
            }
            else if (packet.ControlByte.RLK == 3)
            {
                Mode = RLK.GPRS_TCP;
            }
            return true;
        }

        protected override byte[] GetRaw()
        {
            try
            {
                List<byte> buf = new List<byte>();

                if (packet.ControlByte.RAD && packet.ControlByte.RLK == 1)
                {
                    // The phone string is right-padded with F to 16 hex digits and packed into
                    // exactly 8 bytes, so "48601234" becomes "48601234FFFFFFFF". Longer strings
                    // are cut to their first 8 bytes. The padding is written back to Phone, so the
                    // property keeps the F digits afterwards.
                    byte[] te = new byte[8];
                    if (Phone == null)
                        Phone = String.Empty;
                    if (Phone.Length < 16)
                        for (int i = Phone.Length; i < 16; i++)
                            Phone += "F";
                    byte[] phoneNr = HexHelpers.GetStringToBytes(Phone);
                    Array.Copy(phoneNr, te, (phoneNr.Length > 8) ? 8 : phoneNr.Length);
                    buf.AddRange(te);
                }

                if (packet.ControlByte.RAD && packet.ControlByte.RLK == 2)
                {
                    // An IPv4 address gives 4 bytes, and the port follows in machine byte order
                    // through BitConverter, for 6 bytes in all.
                    byte[] ip = IPAddress.Parse(IP).GetAddressBytes();
                    buf.AddRange(ip);
                    buf.AddRange(BitConverter.GetBytes(Port));
                }

                if (packet.ControlByte.RAD && packet.ControlByte.RLK == 3)
                {
                    byte[] ip = IPAddress.Parse(IP).GetAddressBytes();
                    buf.AddRange(ip);
                    buf.AddRange(BitConverter.GetBytes(Port));
                }
                // With RLK 0 no branch writes anything, so the section is zero-length.
                return buf.Count <= 0 ? (new byte[0]) : (buf.ToArray());
            }
            catch (RemotingException ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
                return null;
            }
        }
        public override string ToString()
        {
            if (Mode.Equals(RLK.SMS))
            {
                return String.Format("{0} {1} ", IsOn.ToString(), Mode.ToString(), Phone);
            }
            if (Mode.Equals(RLK.GPRS_TCP))
            {
                return String.Format("{0} {1} ", IP, IsOn.ToString(), Mode.ToString(), Port.ToString());
            }
            if (Mode.Equals(RLK.GPRS_UDP) && IP != null)
            {
                return String.Format("{0} {1} ", IP.ToString(), IsOn.ToString(), Mode.ToString(), Port.ToString());
            }
            if (Mode.Equals(RLK.GPRS_UDP) && IP == null)
            {
                return String.Format("{0} {1} ", IsOn.ToString(), Mode.ToString(), Port.ToString());
            }
            return RLK.NONE.ToString();
        }
    }
}
