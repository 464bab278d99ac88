/*
 * Defines one parsed response holding status-bit strings, plus a frame type and a validator that
 * both use start byte 0x63.
 */
using System;
using System.Text;

namespace EvmeLix
{
    public class MomentaryStatusBitInfo : GazModemResponseData
    {
        public MomentaryStatusBitInfo(byte[] data)
            : base(data, null)
        { }

        /// <summary>
        /// The fields are read from the reader in this order: a count byte, a start-index byte,
        /// then the ASCIIZ strings.
        /// </summary>
        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            this.Num = gmRd.GetByte();
            this.BitIdx = gmRd.GetByte();
            this.StatusBitsInfo = gmRd.GetASCIIZValues();
        }

        public String[] StatusBitsInfo
        {
            get;
            private set;
        }

        public Byte Num
        {
            get;
            private set;
        }

        public Byte BitIdx
        {
            get;
            private set;
        }

        /// <summary>
        /// Writes one line for each index from BitIdx up to Num - 1, each followed by its string.
        /// For example, BitIdx 2 and Num 5 print indexes 2, 3 and 4. StatusBitsInfo is indexed by
        /// the absolute index, so it needs at least Num entries.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = this.BitIdx; i < this.Num; i++)
            {
                sb.AppendFormat("{0} {1}\n", i.ToString(), this.StatusBitsInfo[i]);
            }

            return sb.ToString();
        }
    }

    class FrameToSendGazService : FrameToSend
    {
        public override byte StartByte
        {
            get { return 0x63; }
        }

        public FrameToSendGazService(UInt16 serial, UInt16 programCode, Byte F, Byte[] data)
            : base(serial, programCode, F, data)
        { }

       
    }

    class FrameValidatorGazService : GazModemFrameValidator
    {
        public override bool CheckStartByte(IFrame frameToValidate)
        {
            // Accepts both 0xE3 and 0x63 as start bytes; 0x63 is the one FrameToSendGazService
            // sends.
            return frameToValidate.StartByte == 0xE3 || frameToValidate.StartByte == 0x63;
        }
    }
}
