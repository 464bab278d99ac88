// Stand-in for a GSM/CSD modem on a serial port: it answers the AT dialogue of the modem channel
// (AT, any init string, AT+CPIN?/AT+CPIN=, ATD, ATH) on one end of a pty pair, and after ATD it
// connects to a device emulator over TCP on 127.0.0.1 and passes bytes both ways until "+++"
// (with a guard time of silence before and after) returns it to command mode.
// Start: mono ModemStandIn.exe PTY HOST:PORT [PIN]   e.g. /tmp/ttyM1 127.0.0.1:5000 1234
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ModemStandIn
{
    public class Modem
    {
        readonly Stream line, lineOut;
        readonly string host;
        readonly int port;
        string pin;
        readonly BlockingCollection<byte> input = new BlockingCollection<byte>();
        TcpClient device;
        volatile bool stop;
        public int GuardTimeMs = 900;

        /// <param name="line">the modem's end of the serial line, to read; lineOut: to write</param>
        /// <param name="pin">SIM PIN; null: the SIM needs none</param>
        public Modem(Stream line, Stream lineOut, string host, int port, string pin)
        {
            this.line = line;
            this.lineOut = lineOut;
            this.host = host;
            this.port = port;
            this.pin = pin;
        }

        public static void Main(string[] args)
        {
            var hp = args[1].Split(':');
            // One stream each way: Mono's FileStream writes back what it read when one does both on a pty.
            using (var r = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var w = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                new Modem(r, w, hp[0], int.Parse(hp[1]), args.Length > 2 ? args[2] : null).Run();
        }

        public void Stop()
        {
            stop = true;
            input.CompleteAdding();
            Hangup();
        }

        void Send(string s)
        {
            var b = Encoding.ASCII.GetBytes(s);
            lock (lineOut)
            {
                lineOut.Write(b, 0, b.Length);
                lineOut.Flush();
            }
        }

        void Hangup()
        {
            var d = device;
            device = null;
            d?.Close();
        }

        public void Run()
        {
            new Thread(() =>
            {
                var buf = new byte[256];
                try
                {
                    int n;
                    while (!stop && (n = line.Read(buf, 0, buf.Length)) > 0)
                        for (int i = 0; i < n; i++)
                            input.Add(buf[i]);
                }
                catch (Exception) { }
                if (!input.IsAddingCompleted)
                    input.CompleteAdding();
            }) { IsBackground = true }.Start();

            var cmd = new StringBuilder();
            DateTime lastByte = DateTime.Now;
            int plus = 0;
            while (!input.IsCompleted)
            {
                byte b;
                bool got = input.TryTake(out b, 50);
                if (dataMode)
                {
                    // Data mode: "+++" between two guard times ends it; other bytes go to the device.
                    if (!got)
                    {
                        if (plus == 3 && (DateTime.Now - lastByte).TotalMilliseconds >= GuardTimeMs)
                        {
                            plus = 0;
                            dataMode = false;
                            Send("\r\nOK\r\n");
                        }
                        continue;
                    }
                    if (b == '+' && plus < 3 && (plus > 0 || (DateTime.Now - lastByte).TotalMilliseconds >= GuardTimeMs))
                    {
                        plus++;
                        lastByte = DateTime.Now;
                        continue;
                    }
                    var pending = new byte[plus + 1];
                    for (int i = 0; i < plus; i++) pending[i] = (byte)'+';
                    pending[plus] = b;
                    plus = 0;
                    lastByte = DateTime.Now;
                    try { device.GetStream().Write(pending, 0, pending.Length); } catch (Exception) { }
                    continue;
                }
                if (!got)
                    continue;
                lastByte = DateTime.Now;
                if (b == '\n')
                    continue;
                if (b != '\r')
                {
                    cmd.Append((char)b);
                    continue;
                }
                var c = cmd.ToString().Trim().ToUpperInvariant();
                cmd.Clear();
                if (c.StartsWith("AT"))
                    Send(Answer(c.Substring(2)));
            }
            Hangup();
        }

        volatile bool dataMode;

        string Answer(string c)
        {
            if (c == "+CPIN?")
                return "\r\n+CPIN: " + (pin == null ? "READY" : "SIM PIN") + "\r\n\r\nOK\r\n";
            if (c.StartsWith("+CPIN="))
            {
                if (pin != null && c.Substring(6).Trim('"') != pin)
                    return "\r\nERROR\r\n";
                pin = null;
                return "\r\nOK\r\n";
            }
            if (c.StartsWith("D"))
            {
                if (pin != null)
                    return "\r\nERROR\r\n";
                try
                {
                    device = new TcpClient(host, port);
                }
                catch (Exception)
                {
                    return "\r\nNO CARRIER\r\n";
                }
                dataMode = true;
                var d = device;
                new Thread(() => Pump(d)) { IsBackground = true }.Start();
                return "\r\nCONNECT 9600\r\n";
            }
            if (c.StartsWith("H"))
            {
                Hangup();
                return "\r\nOK\r\n";
            }
            if (c.StartsWith("O") && device != null)
            {
                dataMode = true;
                return "\r\nCONNECT 9600\r\n";
            }
            return "\r\nOK\r\n";
        }

        void Pump(TcpClient d)
        {
            var buf = new byte[1024];
            try
            {
                int n;
                while ((n = d.GetStream().Read(buf, 0, buf.Length)) > 0)
                    lock (lineOut)
                    {
                        lineOut.Write(buf, 0, n);
                        lineOut.Flush();
                    }
            }
            catch (Exception) { }
            if (device == d && !stop)
            {
                Hangup();
                dataMode = false;
                Send("\r\nNO CARRIER\r\n");
            }
        }
    }
}
