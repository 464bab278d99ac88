// CRP-03 functions of the GazModem stand-in: service function 0x6A (measurement tunnel, upgrade
// flash erase/state/write, restarts, data erase, user rights per DP, LF-encoder licence, battery
// level, language flash), the old CRP-03's 0x68 tunnel, 0x70 flash erase/state and 0x79 service
// action, and the "---" text that closes the tunnel (answered "OK"); after a restart it prints
// BootText, as the bootloader does. The answers come from the state below; writes change it.
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using EvmeLix;
using EvmeLix.Factories;

namespace GazModemEmulator
{
    public partial class Emulator
    {
        /// <summary>Stan pamięci programu: 0 gotowa, 1 zajęta, 2 błąd</summary>
        public byte FlashState;
        public SortedDictionary<uint, byte[]> Flash = new SortedDictionary<uint, byte[]>();
        public SortedDictionary<uint, byte[]> LangFlash = new SortedDictionary<uint, byte[]>();
        public bool LangFlashReady, TunnelOpen;
        public int Restarts, Resets;
        public List<ushort> ServiceActions = new List<ushort>();
        /// <summary>Uprawnienia użytkowników do zapisu kolejnych parametrów DP</summary>
        public List<ushort> Rights = new List<ushort> { 0x000F, 0x0003, 0x0001 };
        public ulong LFLicense;
        public byte BatteryPercent = 50;
        public string BootText = "BOOT=1.00\r\nAPP=OK\r\n";

        static byte[] Service(byte fun, byte result, params byte[] data)
        {
            return new[] { fun, result }.Concat(data).ToArray();
        }

        byte[] CRP03(IFrame req)
        {
            byte ok = (byte)(req.Code + 0x80);
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(req.Data, 0);
            switch (req.Code)
            {
                case 0x68:
                    TunnelOpen = true;
                    return Reply(req, ok, new byte[0]);
                case 0x70:
                    if (rd.GetByte() == 0)
                    {
                        Flash.Clear();
                        FlashState = 0;
                    }
                    return Reply(req, ok, new[] { FlashState });
                case 0x79:
                    ServiceActions.Add(rd.GetWordValue());
                    return Reply(req, ok, new byte[0]);
                case 0x6D:
                    return Firmware(req);
                case 0x6A:
                    {
                        if (CPT04E) return Reply(req, ok, Calibration(rd));
                        string login = rd.GetASCIIZValue(), pass = rd.GetASCIIZValue();
                        byte fun = rd.GetByte();
                        bool logged = login == User && (Password == null || pass == Password);
                        if (!logged && fun != 0x09)
                            return Reply(req, ok, Service(fun, 0x02));
                        var ans = Reply(req, ok, ServiceFunction(fun, rd));
                        // After a restart the bootloader prints its state as "KEY=value" lines.
                        return fun == 0x01 ? ans.Concat(Encoding.ASCII.GetBytes(BootText)).ToArray() : ans;
                    }
                default:
                    return null;
            }
        }

        byte[] ServiceFunction(byte fun, IGazModemReader rd)
        {
            switch (fun)
            {
                case 0x00:
                    TunnelOpen = true;
                    return Service(fun, 0);
                case 0x01:
                    Restarts++;
                    return Service(fun, 0);
                case 0x02:
                    Flash.Clear();
                    FlashState = 0;
                    return Service(fun, 0, FlashState);
                case 0x03:
                    return Service(fun, 0, FlashState);
                case 0x04:
                    {
                        ushort len = rd.GetWordValue();
                        uint addr = rd.GetDWordValue();
                        Flash[addr] = rd.GetBytes(len);
                        return Service(fun, 0);
                    }
                case 0x05:
                    Resets++;
                    return Service(fun, 0);
                case 0x06:
                    {
                        ushort action = rd.GetWordValue();
                        if (action > 9) return Service(fun, 0x04);
                        ServiceActions.Add(action);
                        if (action == 8) BatteryPercent = 100;
                        return Service(fun, 0);
                    }
                case 0x09:
                    {
                        byte n = rd.GetByte();
                        ushort i = rd.GetWordValue();
                        var part = Rights.Skip(i).Take(n).ToList();
                        using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
                        {
                            wr.WriteByte((byte)part.Count);
                            wr.WriteWordValue(i);
                            foreach (var r in part) wr.WriteWordValue(r);
                            return Service(fun, 0, wr.RawData);
                        }
                    }
                case 0x0A:
                    LFLicense = rd.GetValue(GMDataType.ULONGLONG) is ulong l ? l : 0;
                    return Service(fun, 0);
                case 0x0B:
                    {
                        byte lvl = rd.GetByte();
                        if (lvl > 100) return Service(fun, 0x04);
                        BatteryPercent = lvl;
                        return Service(fun, 0);
                    }
                case 0xFF:
                    {
                        byte sub = rd.GetByte();
                        if (sub == 0) { LangFlash.Clear(); LangFlashReady = false; }
                        else if (sub == 2)
                        {
                            ushort len = rd.GetWordValue();
                            uint addr = rd.GetDWordValue();
                            LangFlash[addr] = rd.GetBytes(len);
                        }
                        else if (sub == 3) LangFlashReady = true;
                        else return Service(fun, 0x04);
                        return Service(fun, 0);
                    }
                default:
                    return Service(0x7F, 0x01);
            }
        }

        /// <summary>
        /// "---" closes the measurement tunnel; the answer is "OK" and a zero byte.
        /// </summary>
        bool TextCommand(List<byte> buf, NetworkStream s)
        {
            if (buf.Count < 3 || buf[0] != '-' || buf[1] != '-' || buf[2] != '-')
                return false;
            buf.RemoveRange(0, buf.Count >= 4 && buf[3] == 0 ? 4 : 3);
            TunnelOpen = false;
            var ans = Encoding.ASCII.GetBytes("OK\0");
            s.Write(ans, 0, ans.Length);
            return true;
        }
    }
}
