/*
 * Builds and sends firmware-upgrade commands over a data protocol. Every command goes through
 * FirmwareFunction, which writes a command byte, optional user and password strings and a payload
 * into one frame with a fixed function code sent to GMAddress. It accepts a reply only if the
 * reply's code and echoed command byte match. The public methods pack their arguments with
 * BitConverter's native byte order and turn the reply's result byte into a bool, a page index,
 * data or an exception. IsFW set to false offsets every command byte; the upgrade service clears
 * it while flashing the bootloader image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeLix.GazModem;
using EvmeLix;
using System.Threading;

namespace EGMTester
{
    /// <summary>
    /// Carries the result byte and the remaining bytes of an accepted reply. Callers in this file
    /// treat a result of 0 as success.
    /// </summary>
    public class FirmwareServiceAnswer
    {
        public FirmwareServiceAnswer(byte answResultCode, byte[] answSubData)
        {
            AnswerResultCode = (byte)answResultCode;
            AnswerSubData = answSubData;
        }

        public byte AnswerResultCode { get; private set; }
        public byte[] AnswerSubData { get; private set; }
    }

    /// <summary>
    /// Thrown by SendCRCCommand for result codes 0xFE and 0x03, so callers can tell these apart
    /// from the plain exceptions it throws.
    /// </summary>
    public class EncoderExeption : Exception
    {
        public EncoderExeption(string msg)
            : base(msg)
        {
        }
    }

    public class FirmwareUpdateProtocolGM : IFirmwareProtocol
    {
        private EvmeLix.IDataProtocol<EvmeLix.IFrame> gmProtocol;
        private System.Threading.ManualResetEvent stopEvent;
        /// <summary>
        /// Every frame this class sends uses this function code, and a reply is only accepted with
        /// code 0xED.
        /// </summary>
        private const byte genralFunCode = 0x6D;
        private bool isFW = true;

        public bool IsFW { get { return isFW; } set { this.isFW = value; } }
        public string User { get; set; }
        public string Password { get; set; }
        public ushort GMAddress { get; set; }

        public FirmwareUpdateProtocolGM(EvmeLix.IDataProtocol<EvmeLix.IFrame> gmProt, ushort gmAddress, string user, string pass, ManualResetEvent stopEv)
        {
            this.gmProtocol = gmProt;
            this.stopEvent = stopEv;

            User = user;
            Password = pass;
            GMAddress = gmAddress;
        }

        protected byte[] CalculateCRC16(byte[] data)
        {
            return BitConverter.GetBytes(GazModemHelpers.CalculateCRC16(data));
        }

        /// <summary>
        /// The payload is the 4-byte address followed by the 2-byte length. Returns the reply's
        /// data bytes when the result is 0, otherwise null.
        /// </summary>
        public byte[] ReadFlash(uint address, ushort len)
        {
            var ll = new List<byte>();
            ll.AddRange(BitConverter.GetBytes(address));
            ll.AddRange(BitConverter.GetBytes(len));

            FirmwareServiceAnswer resp = FirmwareFunction(eeUpgradeRetInfo.ReadFlash, ll.ToArray());

            if (resp != null && resp.AnswerResultCode == 0)
            {
                return resp.AnswerSubData.ToArray();
            }
            return null;
        }

        public bool EraseChipFlash()
        {
            // The erase-chip command carries six zero bytes as its payload.
            FirmwareServiceAnswer resp = FirmwareFunction(eeUpgradeRetInfo.EraseChip, new byte[6]);

            if (resp != null && resp.AnswerResultCode == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The payload is the address followed by the length, each 4 bytes.
        /// </summary>
        public bool SendEraseCommand(uint address, uint length)
        {
            var ll = new List<byte>();
            ll.AddRange(BitConverter.GetBytes(address));
            ll.AddRange(BitConverter.GetBytes(length));
            
            FirmwareServiceAnswer resp = FirmwareFunction(eeUpgradeRetInfo.Erase,ll.ToArray());

            if (resp != null && resp.AnswerResultCode == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new array with each byte XORed with xorValue, so applying it twice restores
        /// the data. Null or empty input gives null.
        /// </summary>
        private byte[] xorData(byte[] dataToXor, byte xorValue = 0xA1)
        {
            if (dataToXor != null && dataToXor.Length > 0)
            {
                List<byte> data = new List<byte>();
                foreach (var b in dataToXor)
                {
                    data.Add((byte)(b ^ xorValue));
                }
                return data.ToArray();
            }
            return null;
        }

        public UInt16? SendProgramCommand(UInt16 idx, UInt32 address, byte[] data, bool reqestAck)
        {
            List<byte> ll = new List<byte>();
            
            // Payload layout: a marker byte (0x3F when an acknowledgement is requested, 0x21
            // otherwise), a 2-byte page index, a 4-byte address, a 2-byte length, then the XORed
            // data. For example, a 248-byte page makes a 257-byte payload.
            ll.Add((byte)(reqestAck ? 0x3F : 0x21));

            // idx
            ll.AddRange(BitConverter.GetBytes(idx));

            // A1-A4 adres zapisu stronicy
            ll.AddRange(BitConverter.GetBytes(address));

            // B1 ile bajtów do zapisu
            ll.AddRange(BitConverter.GetBytes((UInt16)data.Length));

            // Dane z pliku uint8[N]
            ll.AddRange(this.xorData(data));

            FirmwareServiceAnswer resp;
            if (reqestAck)
            {
                // With an acknowledgement, the first word of the reply is the page index the
                // device reports, and DeviceService.SendPage compares it with idx.
                resp = FirmwareFunction(eeUpgradeRetInfo.Programing, ll.ToArray());
                if (resp != null && resp.AnswerResultCode == 0x00)
                {
                    using (IGazModemReader r = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemReader(resp.AnswerSubData, 0))
                    {
                        return r.GetWordValue();
                    }
                }
                else return null;
            }
            else
            {
                // Without an acknowledgement nothing is read back. 0 means the frame was handed to
                // the protocol, and any exception while sending is returned as 0xFFFF instead of
                // propagating.
                try
                {
                    this.FirmwareFunction(eeUpgradeRetInfo.Programing, ll.ToArray(), waitForAnswer: false);
                    return 0;
                }
                catch (Exception)
                {

                    return 0xFFFF;
                }
            }
        }

        /// <summary>
        /// Returns null when there is no reply frame, when its code is not 0xED, or when its first
        /// byte does not repeat cmd. In those cases the caller sees the same outcome as a timeout.
        /// </summary>
        protected FirmwareServiceAnswer FirmwareFunction(eeUpgradeRetInfo fun, byte[] data, bool inclAuth = false, bool waitForAnswer = true)
        {
            using (var w = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                var cmd = (byte)fun;

                // A command byte of n becomes n + 3 when IsFW is false, and the reply must echo
                // this adjusted byte.
                if (!this.IsFW)
                    cmd += (byte)0x03;

                w.WriteByte(cmd);
                
                if (inclAuth)
                {
                    // Of the calls in this class, only SendCRCCommand asks for credentials,
                    // written as zero-terminated strings before the payload.
                    w.WriteZTStrings(User, Password);
                }

                if (data != null)
                {
                    w.WriteBytes(data);
                }

                var frame = EvmeLix.Factories.FrameFactory.CreateFrame(GMAddress, FirmwareUpdateProtocolGM.genralFunCode, w.RawData);
                var answFrame = this.gmProtocol.Send(frame, waitForAnswer);

                if (answFrame != null && answFrame.Code == 0xED)
                {
                    using (var r = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemReader(answFrame.Data, 0))
                    {
                        var b = r.GetByte();

                        if (b == cmd)
                        {
                            var answ = r.GetByte();
                            // Everything after the echoed command byte and the result byte becomes
                            // the answer's sub-data.
                            var dataRet = r.GetBytes((int)(r.BaseStream.Length - r.BaseStream.Position));

                            return new FirmwareServiceAnswer(answ, dataRet);
                        }
                    }
                }
            }

            return null;
        }

        public bool SendCRCCommand(ushort crc)
        {
            // Returns true on result 0 and throws on the error codes handled below. Returns false
            // for any other result or when there is no reply.
            FirmwareServiceAnswer resp = FirmwareFunction(eeUpgradeRetInfo.CheckCRC, BitConverter.GetBytes(crc), inclAuth: true);

            if (resp != null && resp.AnswerResultCode == 0x00)
            {
                return true;
            }

            // Result 0xFF carries a detail code in the first sub-data byte. The values 0x7D, 0x7E
            // and 0x7F each throw a plain Exception, and any other value falls through to false.
            if (resp != null && resp.AnswerResultCode == 0xFF)
            {
                if (resp != null && resp.AnswerSubData != null && resp.AnswerSubData[0] == 0x7D)
                {
                    throw new Exception("Dane autoryzacyjne (użytkownik lub hasło) są nieprawidłowe");
                }
                if (resp != null && resp.AnswerSubData != null && resp.AnswerSubData[0] == 0x7E)
                {
                    throw new Exception("WRONG_COMMAND");
                }
                if (resp != null && resp.AnswerSubData != null && resp.AnswerSubData[0] == 0x7F)
                {
                    throw new Exception("ANSWER_CMD_WRONG_DATA");
                }
            }

            // 0xFE and 0x03 throw EncoderExeption instead, one with an authorization message and
            // the other with a CRC-mismatch message.
            if (resp != null && resp.AnswerResultCode == 0xFE)
            {
                throw new EncoderExeption("Dane autoryzacyjne (użytkownik lub hasło) są nieprawidłowe");
            }
            if (resp != null && resp.AnswerResultCode == 0x03)
            {
                throw new EncoderExeption("Niezgodne CRC");
            }

            return false;
        }
    }
}
