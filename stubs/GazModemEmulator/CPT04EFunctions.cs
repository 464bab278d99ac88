// CPT-04 E functions of the GazModem stand-in: with CPT04E set, service function 0x6A carries the
// calibration sub-functions (protect, unprotect, check, read/write the ConstHF record behind its
// access code, system reset, erasures, defaults, battery); function 0x6D erases, programs (data
// XOR 0xA1, acknowledged or not) and checks by CRC16 the firmware (commands 0-2) or bootloader
// (3-5) image. The answers come from the state below; writes change it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;

namespace GazModemEmulator
{
    public partial class Emulator
    {
        public bool CPT04E;
        public bool CalibProtected;
        public uint ConstHF = 1000;
        public int SystemResets;
        /// <summary>Wykonane podfunkcje kasowania, domyślnych ustawień i wymiany baterii</summary>
        public List<byte> CalibActions = new List<byte>();
        public List<byte> FirmwareImage = new List<byte>(), BootloaderImage = new List<byte>();
        public int FirmwareChecks;

        byte[] Calibration(IGazModemReader rd)
        {
            string login = rd.GetASCIIZValue(), pass = rd.GetASCIIZValue();
            byte sub = rd.GetByte();
            bool logged = login == User && (Password == null || pass == Password);
            if (!logged && sub != 8)
                return new byte[] { sub, 0x02 };
            switch (sub)
            {
                case 0: CalibProtected = true; return new byte[] { sub, 0, 0 };
                case 1: CalibProtected = false; return new byte[] { sub, 0, 0 };
                case 2: return new byte[] { sub, 0, (byte)(CalibProtected ? 0 : 1) };
                case 3:
                case 4:
                    {
                        byte code = rd.GetByte();
                        if (code != 0x0C || rd.GetBytes(4).Any(b => b != 0))
                            return new byte[] { sub, 0x03 };
                        if (sub == 3)
                            return new byte[] { sub, 0, code, 2, 4, 0 }.Concat(System.BitConverter.GetBytes(ConstHF)).ToArray();
                        if (CalibProtected)
                            return new byte[] { sub, 0x03 };
                        rd.GetByte();
                        rd.GetWordValue();
                        ConstHF = rd.GetDWordValue();
                        return new byte[] { sub, 0 };
                    }
                case 5: SystemResets++; return new byte[] { sub, 0 };
                default:
                    if (sub > 13) return new byte[] { 0x7F, 0x01 };
                    CalibActions.Add(sub);
                    return new byte[] { sub, 0 };
            }
        }

        byte[] Firmware(IFrame req)
        {
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(req.Data, 0);
            byte cmd = rd.GetByte();
            bool bootloader = cmd >= 3 && cmd <= 5;
            var image = bootloader ? BootloaderImage : FirmwareImage;
            switch (bootloader ? cmd - 3 : cmd)
            {
                case 0:
                    rd.GetDWordValue();
                    rd.GetDWordValue();
                    image.Clear();
                    return Reply(req, 0xED, new byte[] { cmd, 0 });
                case 1:
                    {
                        bool ack = rd.GetByte() == 0x3F;
                        ushort idx = rd.GetWordValue();
                        uint addr = rd.GetDWordValue();
                        var data = rd.GetBytes(rd.GetWordValue()).Select(b => (byte)(b ^ 0xA1)).ToArray();
                        while (image.Count < addr + data.Length) image.Add(0xFF);
                        for (int i = 0; i < data.Length; i++) image[(int)addr + i] = data[i];
                        return ack ? Reply(req, 0xED, new byte[] { cmd, 0, (byte)idx, (byte)(idx >> 8) }) : new byte[0];
                    }
                case 2:
                    {
                        string login = rd.GetASCIIZValue(), pass = rd.GetASCIIZValue();
                        if (login != User || (Password != null && pass != Password))
                            return Reply(req, 0xED, new byte[] { cmd, 0xFE });
                        FirmwareChecks++;
                        bool crcOk = rd.GetWordValue() == GazModemHelpers.CalculateCRC16(image.ToArray());
                        return Reply(req, 0xED, new byte[] { cmd, (byte)(crcOk ? 0 : 3) });
                    }
                default:
                    return Reply(req, 0xED, new byte[] { cmd, 0xFF, 0x7E });
            }
        }
    }
}
