// Stand-in for a CRS04 gas meter: runs the project's own meter simulator
// (SmartGasReceiver.SlaveDevice) on TCP 127.0.0.1 and/or on a serial line (a pty), speaking the
// SmartGas stream datagrams, and/or by SMS through a GSM modem on a serial line (--sms: the
// project's own WavecommModem and ModemDatagramReceiver/Sender; it answers the number that wrote).
//   SmartGasMeter [--tcp PORT] [--pty PATH] [--sms PATH] [--data DAYS] [--bts FILE] [--serial N] [--key HEX32] [--iv LAST] [--pass LEVEL:PASSWORD]...
// --pass fills the meter's password table and turns its access control on; --data fills its alarms,
// events and archives for the last DAYS days with the project's SlaveDataCreator. --iv sets the last
// accepted IV (WPP_IV_IN) and turns the IV check on: an encrypted request whose IV is not above it
// is refused (answered, unencrypted, with WPP_IV_IN). --bts gives the GSM cells around the meter (a
// table as stubs/BTSLocator/cells.csv): its operator scan (up to 4 operators of up to 5 cells) and,
// from the first row, the serving cell. Its clock (CLOCK) runs on from whatever it was set to.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using SmartGas;
using SmartGas.DatagramLayer;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.DatagramLayer.ModemSenderReceiver.SMS;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGasMaster;
using SmartGasReceiver;

namespace SmartGasMeter
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (Environment.GetEnvironmentVariable("SMARTGASMETER_LOG") != null)
            {
                var cfg = new NLog.Config.LoggingConfiguration();
                cfg.AddRuleForAllLevels(new NLog.Targets.ConsoleTarget());
                NLog.LogManager.Configuration = cfg;
            }
            int port = 0, days = 0;
            uint? serial = null;
            string pty = null, sms = null, bts = null;
            var slave = new SlaveDevice(2000) { PrivateKey = "00000000000000000000000000000000" };
            var set = slave.Device.ObjSet;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--tcp": port = int.Parse(value); break;
                    case "--data": days = int.Parse(value); break;
                    case "--pty": pty = value; break;
                    case "--sms": sms = value; break;
                    case "--serial": serial = uint.Parse(value); break;
                    case "--bts": bts = value; break;
                    case "--key": slave.PrivateKey = value; break;
                    case "--iv":
                        set.ProtocolParamsGroup.WPP_IV_IN.Value = uint.Parse(value);
                        slave.CheckIV = true;
                        break;
                    case "--pass":
                        string[] lp = value.Split(':');
                        ((ObjVal<uint>)set.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE.ObjSaved[int.Parse(lp[0]) - 1][0]).Value = uint.Parse(lp[1]);
                        set.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY.Value = true;
                        break;
                    default: Console.Error.WriteLine("nieznana opcja " + args[i]); return 2;
                }
            }
            if (days > 0)
            {
                var creator = new SmartGasSlave.SlaveDataCreator(set);
                var now = DateTime.Now;
                // Hourly records from midnight, latched daily at 6:00 (the gas day's start).
                creator.GenerateGeneralInfo();
                creator.GenerateAlarms(now.AddDays(-days), now, 20);
                creator.GenerateEvents(now.AddDays(-days), now, 20);
                creator.GenerateFakeArchiveData(DateTime.Today.AddDays(-days), now, 6, 1, 60, null);
                set.ClockObjGroup.CLOCK.Value = now;
            }
            // After the data, whose general information holds a serving cell of its own.
            if (bts != null)
                SetCells((CRS04ObjSet)set, bts);
            if (serial.HasValue)
                set.InfoObjGroup.SERIAL_NBR.Value = serial.Value;
            // The request is read with the meter's key and serial number before any answer.
            slave.Device.PacketFact.PrivateKey = SmartGasHelpers.GetPrivateKey(slave.PrivateKey);
            slave.Device.PacketFact.Serial = set.InfoObjGroup.SERIAL_NBR.Value;
            // Each line has a simulator of its own over the one object set, so that they answer at
            // the same time (made before the set takes the upgrade's validator below, which the
            // simulator's copy of the set cannot copy).
            var ptySlave = pty != null ? SameMeter(slave) : null;
            var smsSlave = sms != null ? SameMeter(slave) : null;

            // The magnetic sensor (AK09970N) reads the field of a magnet turning beside it, so a GET
            // of its output gives a new sample each time (status, then Z, Y, X counts of 1.1 µT).
            var sensor = ((CRS04ObjSet)set).CRS04TempGroup.AK09970N_HandleStructOutput;
            var fieldTimer = new Timer(_ =>
            {
                double t = Environment.TickCount / 1000.0;
                var raw = new byte[8];
                BitConverter.GetBytes((short)(800 * Math.Cos(t))).CopyTo(raw, 2);
                BitConverter.GetBytes((short)(600 * Math.Sin(t))).CopyTo(raw, 4);
                BitConverter.GetBytes((short)(1500 * Math.Sin(t / 3) + 200)).CopyTo(raw, 6);
                sensor.Value = new AK09970N_HandleStructOutput(raw);
            }, null, 0, 50);

            // The upgrade object checks its frames with the meter's flash (a validator is set only
            // where the object is made, so it is put in place here).
            typeof(ObjVal<byte[]>).GetProperty("Validation").SetValue(((CRS04ObjSet)set).CRS04TempGroup.FirmwareUpgrade2, new FirmwareFlash());

            // The meter's clock runs: each second it moves on by the time gone by, from whatever it
            // was set to.
            var clock = set.ClockObjGroup.CLOCK;
            var ticked = DateTime.Now;
            var clockTimer = new Timer(_ =>
            {
                var now = DateTime.Now;
                clock.Value += now - ticked;
                ticked = now;
            }, null, 1000, 1000);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            if (pty != null)
                new Thread(() => ServeSerial(ptySlave, pty, stop)) { IsBackground = true }.Start();
            if (sms != null)
                new Thread(() => ServeSms(smsSlave, sms, stop)) { IsBackground = true }.Start();
            if (port > 0)
                new Thread(() => ServeTcp(slave, port, stop)) { IsBackground = true }.Start();
            Console.WriteLine("SmartGasMeter: numer fabryczny {0}, TCP {1}, linia {2}", set.InfoObjGroup.SERIAL_NBR.Value, port, pty ?? "-");
            stop.WaitOne();
            clockTimer.Dispose();   // held to here: a timer nothing refers to may be collected, and the clock would stop
            slave.Device.Disconnect();
            return 0;
        }

        static SlaveDevice SameMeter(SlaveDevice slave)
        {
            var other = new SlaveDevice(2000, slave.Device.ObjSet) { PrivateKey = slave.PrivateKey, CheckIV = slave.CheckIV };
            other.Device.PacketFact.PrivateKey = slave.Device.PacketFact.PrivateKey;
            other.Device.PacketFact.Serial = slave.Device.PacketFact.Serial;
            return other;
        }

        static void SetCells(CRS04ObjSet set, string table)
        {
            var rows = File.ReadAllLines(table).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split(';')).ToArray();
            var ops = rows.GroupBy(r => r[0]).Take(4).Select(g =>
            {
                var op = new ScanOperator { OperatorNbr = uint.Parse(g.Key), OperatorName = g.First()[1], Status = (OperatorStatus)ushort.Parse(g.First()[2]) };
                int n = 0;
                foreach (var r in g.Take(op.BTSInfo.Length))
                {
                    var v = r.Skip(3).Take(5).Select(ushort.Parse).ToArray();
                    op.BTSInfo[n] = new BTSInfo((ushort)(++n), v[0], v[1], v[2], v[3], v[4]);
                }
                return op;
            }).ToArray();
            set.CRS04TempGroup.ScanOperators.Value = ops;
            set.ModemObjGroup.GSM_NETWORK_CODE.Value = rows[0][0];
            set.ModemObjGroup.GSM_BTS_LAC.Value = uint.Parse(rows[0][3]);
            set.ModemObjGroup.GSM_BTS_CELL_ID.Value = uint.Parse(rows[0][4]);
        }

        static void Serve(SlaveDevice slave, ICommunication comm, ManualResetEvent stop)
        {
            slave.Device.Connect(new DatagramsCommunication(comm, new DatagramReceiverStream(comm), new DatagramSenderStream(comm), DatagramCreationPolicy.Stream));
            while (comm.IsOpen && !stop.WaitOne(200))
            {
            }
            slave.Device.Disconnect();
        }

        static void ServeSms(SlaveDevice slave, string path, ManualResetEvent stop)
        {
            var comm = CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = path }, stop), 1, false);
            var modem = new WavecommModem(comm, null);
            var sender = new ModemDatagramSender(modem, "", TimeSpan.Zero);
            // Attached before the receiver's handler, so the answer goes to the number that wrote.
            modem.SMSReceived += (s, e) => sender.DestionationNumber = e.SMS.Sender;
            slave.Device.Connect(new DatagramsCommunication(comm, new ModemDatagramReceiver(modem), sender, DatagramCreationPolicy.SMS));
            stop.WaitOne();
            slave.Device.Disconnect();
        }

        static void ServeTcp(SlaveDevice slave, int port, ManualResetEvent stop)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            while (!stop.WaitOne(0))
            {
                Socket socket = listener.AcceptSocket();
                Serve(slave, CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication(socket, stop), 1, false), stop);
            }
        }

        static void ServeSerial(SlaveDevice slave, string path, ManualResetEvent stop)
        {
            do
                Serve(slave, CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = path, Baud = 115200 }, stop), 1, false), stop);
            while (!stop.WaitOne(500));
        }
    }
}
