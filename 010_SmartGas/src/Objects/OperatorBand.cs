/*
 * Represents a 4-byte slot: an operator code as up to six hex digits packed into 3 bytes, padded
 * with F, followed by one band byte. A slot whose bytes are all 0xFF counts as empty. IsActive is
 * computed from GetBinary on each read, so it depends on Operator and Band rather than on a stored
 * flag. InitBinary and GetBinary use the same layout.
 */
using SmartGas.Common;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartGas.Objects
{
    [Serializable]
    public class OperatorBand : IBinary
    {
        public OperatorBand()
        {
            // Starts the slot empty: the all-F operator digits trim to an empty Operator, and Band
            // becomes the value 0xFF.
            byte[] emptyNibles = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
            InitBinary(new MemoryStream(emptyNibles));
        }

        public override string ToString()
        {
            if (!IsActive) return "Brak";
            return Operator.ToString() + " " + Band.ToString();
        }

        /// <summary>
        /// Ustawia aktywność miejsca w tablicy
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Active when any encoded byte differs from 0xFF; each read re-encodes the slot.
                return !GetBinary().All(z => z == 0xFF);
            }
            set
            {
                // Setting true on an empty slot resets it to all-zero bytes; setting true on an
                // active slot, or setting false, changes nothing.
                if (value && !IsActive)
                {
                    byte[] zeroNibles = new byte[] { 0x00, 0x00, 0x00, 0x00 };
                    InitBinary(new MemoryStream(zeroNibles));
                }
            }
        }

        public string Operator { get; set; }
        public GSMOperatorBand Band { get; set; }

        private void setHigh(ref byte b, byte val)
        {
            // Keeps the low nibble and puts the low 4 bits of val into the high nibble; for
            // example b = 0x3A and val = 5 give 0x5A.
            b = (byte)((b & ~0xF0) | ((val << 4) & 0xF0));
        }

        private byte swapNibbles(byte x)
        {
            // Exchanges the two nibbles, so 0x12 becomes 0x21.
            return (byte)((((x) & 0x0F) << 4) | ((x & 0xF0) >> 4));
        }

        private byte high(byte b)
        {
            return (byte)((b & 0xF0) >> 4);
        }

        private void setLow(ref byte b, byte val)
        {
            // Keeps the high nibble and ORs val into the low one, so val must already fit in 4
            // bits or it overwrites high bits.
            b = (byte)((b & 0xF0) | (val));
        }

        private byte low(byte b)
        {
            return (byte)(b & 0x0F);
        }

        public bool InitBinary(Stream inData)
        {
            var binReader = new BinaryReader(inData);

            var Operator96bits = EvmeLix.HexHelpers.GetBytesToString(binReader.ReadBytes(3));
            // Removes trailing F or f padding digits, so for example "26006F" becomes Operator
            // "26006".
            var operatorTrim = Operator96bits.TrimEnd(new char[] { 'F', 'f' });
            Operator = operatorTrim;

            Band = (GSMOperatorBand)binReader.ReadByte();
            return true;
        }

        public byte[] GetBinary()
        {
            var ret = new List<byte>();
            var oper = Operator.Trim();
            // Pads the operator to six hex digits with F, giving 3 bytes; an operator longer than
            // six characters produces more bytes than the slot layout.
            while (oper.Length < 6)
            {
                oper += "F";
            }
            ret.AddRange(EvmeLix.HexHelpers.GetStringToBytes(oper));
            ret.Add((byte)Band);
            return ret.ToArray();
        }
    }
}
