// Stand-in for a GazModem-2 device (and a GazService device, start byte 0x63) on TCP 127.0.0.1.
// It keeps an address, an info plate, DP/KWDB/ZD tables, momentary indexes, values, a clock and
// the GazService settings in memory, answers reads from that state and applies writes.
// Functions (answer code = F + 0x80): 0x01 DP, 0x03 ZD, 0x05 KWDB, 0x25 momentary indexes,
// 0x0D current values (N, I over KWDB) - all (N, I); 0x06 write KWDB order, 0x0E write a DP value,
// 0x09 plate, 0x48/0x49 read/set time, 0xB0 login (user, password). With a password set, the
// writes first answer 0xB0 until a login succeeds (answer 0xE5). Unknown functions get 0x7E.
// GazService frames (0x63, answered with 0xE3 and the same code) serve GazServiceMaster.
// CRP-03 functions (0x6A, 0x68, 0x70, 0x79, the "---" tunnel close): CRP03Functions.cs; CPT-04 E
// calibration (0x6A with CPT04E set) and firmware (0x6D): CPT04EFunctions.cs.
// Start: mono GazModemEmulator.exe [port=5020] [address=1]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using EvmeLix.GazService;

namespace GazModemEmulator
{
    public class DpRow
    {
        public DpRow(string name, string unit, sbyte exp, byte extra, object value)
        {
            Name = name; Unit = unit; Exp = exp; Extra = extra; Value = value;
        }

        public string Name, Unit;
        public sbyte Exp;
        /// <summary>Bajt formatu: B7 dobowy, B6 rejestrowany, B5 zapis, B4 odczyt, B3..B0 typ</summary>
        public byte Extra;
        public object Value;
        public StatusVal Status = StatusVal.OK;
        public GMDataType Type { get { return (GMDataType)(Extra & 0x0F); } }
    }

    public partial class Emulator
    {
        public ushort Address = 1;
        public string User = "SERVICE", Password = null;
        public string[] Plate = { "EMU", "EMU-GM2", "00001", "1", "1", "FW 1.00", "BL 1.00" };
        public List<DpRow> DP = new List<DpRow>
        {
            new DpRow("Vb", "m3", 0, 0x70 | (byte)GMDataType.ULONG, 12345u),
            new DpRow("T", "'C", -2, 0x70 | (byte)GMDataType.SHORT, (short)2150),
            new DpRow("P", "kPa", 0, 0x70 | (byte)GMDataType.FLOAT, 101.3f),
            new DpRow("Nazwa", "", 0, 0x30 | (byte)GMDataType.STRING, "Stacja 1"),
            new DpRow("Alarm", "", 0, 0x10 | (byte)GMDataType.BOOL, false),
        };
        public List<ushort> KWDB = new List<ushort> { 0, 1, 2, 3, 4 };
        public List<ZDTable_Param> ZD = new List<ZDTable_Param> { new ZDTable_Param(0, 1, "*Otwarcie obudowy"), new ZDTable_Param(1, 2, "-Brak zasilania", 2), new ZDTable_Param(2, 5, "Zmiana konfiguracji", 0, 1) };
        public List<ushort> Momentary = new List<ushort> { 0, 1 };
        public TimeSpan ClockOffset = TimeSpan.Zero;
        /// <summary>Ramki odebrane (do podglądu)</summary>
        public int FramesReceived;

        // GazService state
        public ushort LabelNum = 7;
        public string Label = "GazService EMU";
        public uint Totalizer = 1000;
        public ushort OrderedPower = 25;
        public float ImpulseWeight = 0.1f;
        public byte EndingHour = 6, Digits = 8, BreakLimit = 3, EndDay = 1, AddHour = 0;
        public bool AutoDLS = true, GsmActive = true;
        public ushort GsmIdent = 1, AddNumber = 0x1234;
        public string PIN = "1234";
        public int Battery = 87;
        public uint WorkTime = 3600;
        public Dictionary<byte, Tuple<ushort, string>> Phones = new Dictionary<byte, Tuple<ushort, string>> { { 1, Tuple.Create((ushort)1, "+48100200300") } };
        public int SmsSent;

        TcpListener listener;
        readonly object lockObj = new object();
        readonly List<TcpClient> clients = new List<TcpClient>();

        public int Port { get; private set; }

        public void Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients) foreach (var c in clients) c.Close();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var c = listener.AcceptTcpClient();
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }  // stopped before the loop began
        }

        void Serve(TcpClient c)
        {
            NetworkStream s;
            try { s = c.GetStream(); }
            catch (Exception) { return; }  // closed by Stop before this thread began
            var buf = new List<byte>();
            var tmp = new byte[4096];
            bool authorized = false;
            var settings = new IProtocolSettings[] { new GazModemProtocolSettings(), new GazServiceProtocolSettings() };
            try
            {
                int n;
                while ((n = s.Read(tmp, 0, tmp.Length)) > 0)
                {
                    buf.AddRange(tmp.Take(n));
                    if (TextCommand(buf, s)) continue;
                    foreach (var st in settings)
                    {
                        foreach (var fw in GazModemHelpers.GetFramesWrapped(buf.ToArray(), st, uint.MaxValue))
                        {
                            buf.RemoveRange(0, Math.Min(buf.Count, fw.StopIdx));
                            byte[] ans;
                            lock (lockObj)
                            {
                                FramesReceived++;
                                ans = fw.Frame.StartByte == 0x63 ? GazService(fw.Frame) : GazModem(fw.Frame, ref authorized);
                            }
                            if (ans != null) s.Write(ans, 0, ans.Length);
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
            c.Close();
        }

        byte[] Reply(IFrame req, byte code, byte[] data)
        {
            return FrameFactory.CreateFrame(req.SenderAddress, code, data, Address).RawFrame;
        }

        static byte[] Write(Action<IGazModemWriter> w)
        {
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                w(wr);
                return wr.RawData;
            }
        }

        /// <summary>Odpowiedź tablicowa (N, I): nagłówek i najwyżej N elementów od I</summary>
        static byte[] Table<T>(IFrame req, IList<T> items, Action<IGazModemWriter, T> item)
        {
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(req.Data, 0);
            byte n = rd.GetByte();
            ushort i = rd.GetWordValue();
            var part = items.Skip(i).Take(n).ToList();
            return Write(w =>
            {
                w.WriteByte((byte)part.Count);
                w.WriteWordValue(i);
                foreach (var p in part) item(w, p);
            });
        }

        public byte[] GazModem(IFrame req, ref bool authorized)
        {
            if (req.ReceiverAddress != Address) return null;
            byte ok = (byte)(req.Code + 0x80);
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(req.Data, 0);
            bool needsAuth = req.Code == 0x06 || req.Code == 0x0E || req.Code == 0x49;
            if (needsAuth && Password != null && !authorized)
                return Reply(req, 0xB0, new byte[0]);
            switch (req.Code)
            {
                case 0x09:
                    return Reply(req, ok, Write(w => w.WriteZTStrings(Plate)));
                case 0x01:
                    return Reply(req, ok, Table(req, DP, (w, r) => { w.WriteZTStrings(r.Name, r.Unit); w.WriteShortInt(r.Exp); w.WriteByte(r.Extra); }));
                case 0x03:
                    return Reply(req, ok, Table(req, ZD, (w, r) => w.WriteBytes(r.Data)));
                case 0x05:
                    return Reply(req, ok, Table(req, KWDB, (w, r) => w.WriteWordValue(r)));
                case 0x25:
                    return Reply(req, ok, Table(req, Momentary, (w, r) => w.WriteWordValue(r)));
                case 0x0D:
                    return Reply(req, ok, Table(req, KWDB, (w, pos) => { w.WriteByte((byte)DP[pos].Status); w.WriteValue(DP[pos].Type, DP[pos].Value); }));
                case 0x06:
                    {
                        byte n = rd.GetByte();
                        ushort i = rd.GetWordValue();
                        for (int k = 0; k < n; k++)
                        {
                            ushort pos = rd.GetWordValue();
                            if (pos >= DP.Count) return Reply(req, ok, new byte[] { 1 });
                            if (i + k < KWDB.Count) KWDB[i + k] = pos; else KWDB.Add(pos);
                        }
                        return Reply(req, ok, new byte[] { 0 });
                    }
                case 0x0E:
                    {
                        ushort idx = rd.GetWordValue();
                        if (idx >= DP.Count || (DP[idx].Extra & 0x20) == 0) return Reply(req, ok, new byte[] { 1 });
                        DP[idx].Value = rd.GetValue(DP[idx].Type);
                        return Reply(req, ok, new byte[] { 0 });
                    }
                case 0x48:
                    return Reply(req, ok, RawDataFactory.GetData(DateTime.Now + ClockOffset, GMDateTime.FullDateTime));
                case 0x49:
                    ClockOffset = rd.GetDateTime(GMDateTime.FullDateTime).Value - DateTime.Now;
                    return Reply(req, ok, new byte[0]);
                case 0xB0:
                    authorized = rd.GetASCIIZValue() == User && rd.GetASCIIZValue() == Password;
                    return Reply(req, authorized ? (byte)0xE5 : (byte)0x7E, new byte[0]);
                default:
                    return CRP03(req) ?? Reply(req, 0x7E, new byte[0]);
            }
        }

        byte[] GazService(IFrame req)
        {
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(req.Data, 0);
            byte[] data;
            switch (req.Code)
            {
                case 0: data = Write(w => { w.WriteWordValue(LabelNum); w.WriteZTStringValue(Label); }); break;
                case 7: data = RawDataFactory.GetData(DateTime.Now + ClockOffset, GMDateTime.FullDateTime); break;
                case 9: data = new byte[] { EndingHour, BreakLimit, EndDay, AddHour, (byte)AddNumber, (byte)AddNumber, (byte)(AddNumber >> 8), (byte)(AddNumber >> 8) }; break;
                case 50: data = Write(w => { w.WriteDWordValue(Totalizer); w.WriteWordValue(OrderedPower); w.WriteShortReal(ImpulseWeight); w.WriteByte(EndingHour); w.WriteBoolean(AutoDLS); w.WriteByte(Digits); }); break;
                case 0x37:
                    {
                        byte idx = rd.GetByte();
                        Tuple<ushort, string> ph;
                        if (!Phones.TryGetValue(idx, out ph)) ph = Tuple.Create((ushort)0, "");
                        data = Write(w => { w.WriteByte(idx); w.WriteWordValue(ph.Item1); w.WriteZTStringValue(ph.Item2); });
                    }
                    break;
                case 0x38: data = Write(w => w.WriteZTStringValue(PIN)); break;
                case 0x39: data = Write(w => { w.WriteBoolean(GsmActive); w.WriteWordValue(GsmIdent); }); break;
                case 0x61: data = Write(w => { w.WriteValue(GMDataType.GMType18, Battery); w.WriteDWordValue(WorkTime); }); break;
                case 0x3B: SmsSent++; data = new byte[0]; break;
                case 209:
                    rd.GetDWordValue();
                    EndingHour = rd.GetByte(); BreakLimit = rd.GetByte(); EndDay = rd.GetByte(); AddHour = rd.GetByte();
                    var num = rd.GetBytes(4);
                    AddNumber = (ushort)(num[0] | num[2] << 8);
                    data = new byte[0];
                    break;
                case 247: Battery = 100; data = new byte[0]; break;
                case 0x9D: rd.GetBytes(4); GsmActive = rd.GetBoolean(); GsmIdent = rd.GetWordValue(); data = new byte[0]; break;
                case 0x9C: rd.GetBytes(4); PIN = rd.GetASCIIZValue(); data = new byte[0]; break;
                case 0x96:
                    rd.GetBytes(4);
                    Totalizer = rd.GetDWordValue(); OrderedPower = rd.GetWordValue(); ImpulseWeight = (float)rd.GetValue(GMDataType.FLOAT);
                    EndingHour = rd.GetByte(); AutoDLS = rd.GetBoolean(); Digits = rd.GetByte();
                    data = new byte[0];
                    break;
                case 0x9B:
                    {
                        rd.GetBytes(4);
                        byte idx = rd.GetByte();
                        Phones[idx] = Tuple.Create(rd.GetWordValue(), rd.GetASCIIZValue());
                        data = new[] { idx };
                    }
                    break;
                default: return null;
            }
            // The answer goes back to the program code with the device's serial number as sender,
            // start byte 0xE3 (outside the CRC).
            var raw = FrameFactoryGazService.CreateFrame(req.SenderAddress, req.ReceiverAddress, req.Code, data).RawFrame;
            raw[0] = 0xE3;
            return raw;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var emu = new Emulator();
            if (args.Length > 1) emu.Address = ushort.Parse(args[1]);
            emu.Start(args.Length > 0 ? int.Parse(args[0]) : 5020);
            Console.WriteLine("GazModem emulator: 127.0.0.1:{0}, address {1}", emu.Port, emu.Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
