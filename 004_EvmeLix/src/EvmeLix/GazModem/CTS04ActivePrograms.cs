/*
 * Decodes a 16-bit status word, Check, into flags: bits 0 to 12 each mark one active modem
 * program. Init fills the word from a stream. ActiveProgramsDescription names only the set flags,
 * while ToString reports all thirteen as true or false.
 */
using System.IO;
using System.Text;

using EvmeLix;

namespace EvmeLix.GazModem
{
    public class CTS04ActivePrograms
    {
        /// <summary>
        /// Each flag reads one bit of Check by index; bits 13 to 15 are not exposed.
        /// </summary>
        public bool ConfigurationReceived { get { return EvmeLix.BitHelpers.GetBit(this.Check, 0); } }
        public bool ConfigurationFTP { get { return EvmeLix.BitHelpers.GetBit(this.Check, 1); } }
        public bool ServerMode { get { return EvmeLix.BitHelpers.GetBit(this.Check, 2); } }
        public bool SendData { get { return EvmeLix.BitHelpers.GetBit(this.Check, 3); } }
        public bool ReadData { get { return EvmeLix.BitHelpers.GetBit(this.Check, 4); } }
        public bool ModemUpgrade { get { return EvmeLix.BitHelpers.GetBit(this.Check, 5); } }
        public bool SendSMS { get { return EvmeLix.BitHelpers.GetBit(this.Check, 6); } }
        public bool Opto2GSM { get { return EvmeLix.BitHelpers.GetBit(this.Check, 7); } }
        public bool Opto2RsGaz { get { return EvmeLix.BitHelpers.GetBit(this.Check, 8); } }
        public bool Service { get { return EvmeLix.BitHelpers.GetBit(this.Check, 9); } }
        public bool Synchronize { get { return EvmeLix.BitHelpers.GetBit(this.Check, 10); } }
        public bool NTP { get { return EvmeLix.BitHelpers.GetBit(this.Check, 11); } }
        public bool Test { get { return EvmeLix.BitHelpers.GetBit(this.Check, 12); } }

        /// <summary>
        /// Emits one line per set flag, with ProgramTest listed before NTP synch even though NTP is
        /// the lower bit. TrimEnd removes the final line break. For Check = 0x0009 (bits 0 and 3)
        /// the result is "Config" and "SendData" on two lines, and with no bits set it is an empty
        /// string.
        /// </summary>
        public string ActiveProgramsDescription
        {
            get
            {
                StringBuilder str = new StringBuilder();
                if (ConfigurationReceived)
                    str.AppendLine("Config");
                if (ConfigurationFTP)
                    str.AppendLine("ConfigFTP");
                if (ServerMode)
                    str.AppendLine("ServerMode");
                if (SendData)
                    str.AppendLine("SendData");
                if (ReadData)
                    str.AppendLine("ReadData");
                if (ModemUpgrade)
                    str.AppendLine("ModemUpgrade");
                if (SendSMS)
                    str.AppendLine("SendSMS");
                if (Opto2GSM)
                    str.AppendLine("Opto2Gsm");
                if (Opto2RsGaz)
                    str.AppendLine("Opto2RsGaz");
                if (Service)
                    str.AppendLine("ServiceMode");
                if (Synchronize)
                    str.AppendLine("Synchronize");
                if (Test)
                    str.AppendLine("ProgramTest");
                if (NTP)
                    str.AppendLine("NTP synch");
                return str.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// Returns an empty string if formatting throws; otherwise all thirteen flags appear in the
        /// same order as the description.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            try
            {
                str = string.Format("Config: {0}\nConfigFTP: {1}\nServerMode: {2}\nSendData: {3}\nReadData: {4}\nModemUpgrade: {5}\nSendSMS: {6}\nOpto2Gsm: {7}\nOpto2RsGaz: {8}\nServiceMode: {9}\nSynchronize: {10}\nProgramTest: {11}\nNTP synch: {12}", ConfigurationReceived, ConfigurationFTP, ServerMode, SendData, ReadData, ModemUpgrade, SendSMS, Opto2GSM, Opto2RsGaz, Service, Synchronize, Test, NTP);
            }
            catch (System.Exception ) { }
            return str;
        }

        public ushort Check { get; private set; }

        /// <summary>
        /// Reads two bytes in little-endian order; if the stream is too short, the exception is
        /// caught and Check keeps its previous value.
        /// </summary>
        public void Init(BinaryReader br)
        {
            try
            {
                this.Check = br.ReadUInt16();
            }
            catch (System.Exception ) { }
        }
    }
}
