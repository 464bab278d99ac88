// Stand-in for a GSM/CSD modem on a serial port: it answers the AT dialogue of the modem channel
// (AT, any init string, AT+CPIN?/AT+CPIN=, ATD, ATH) on one end of a pty pair, and after ATD it
// connects to a device emulator over TCP on 127.0.0.1 and passes bytes both ways until "+++"
// (with a guard time of silence before and after) returns it to command mode.
// With a Number it also takes SMS in PDU mode: AT+CMGS=n, the "> " prompt, then the PDU up to
// Ctrl+Z goes into the SMS network (Network.cs); an SMS for its number is kept in its memory and
// announced with +CMTI, AT+CMGR=i reads it, AT+CMGD=i (or =1,4: all) deletes it.
// Trace, when set, records the dialogue as the device's debug port prints it.
// Start: mono ModemStandIn.exe PTY HOST:PORT [PIN]   e.g. /tmp/ttyM1 127.0.0.1:5000 1234
//        mono ModemStandIn.exe sms PTY=NUMBER...      SMS-only modems on ptys, in one network
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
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
            if (args[0] == "sms")
            {
                args.Skip(1).Select(StartSms).ToList().ForEach(t => t.Join());
                return;
            }
            var hp = args[1].Split(':');
            // One stream each way: Mono's FileStream writes back what it read when one does both on a pty.
            using (var r = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var w = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                new Modem(r, w, hp[0], int.Parse(hp[1]), args.Length > 2 ? args[2] : null).Run();
        }

        string number;
        /// <summary>Its number in the SMS network (none: it takes no SMS)</summary>
        public string Number
        {
            get { return number; }
            set
            {
                number = value;
                Network.Join(value, Deliver);
            }
        }

        readonly SortedDictionary<int, string> smsMemory = new SortedDictionary<int, string>();
        /// <summary>The PDU being typed after AT+CMGS, until Ctrl+Z</summary>
        StringBuilder pdu;

        void Deliver(Sms sms)
        {
            int idx;
            lock (smsMemory)
            {
                idx = Enumerable.Range(1, 255).First(i => !smsMemory.ContainsKey(i));
                smsMemory[idx] = Network.DeliverPdu(sms);
            }
            Send("\r\n+CMTI: \"SM\"," + idx + "\r\n");
        }

        /// <summary>An SMS modem on a pty, from "PTY=NUMBER"; returns its running thread</summary>
        public static Thread StartSms(string ptyAndNumber)
        {
            var pn = ptyAndNumber.Split('=');
            var r = new FileStream(pn[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            var w = new FileStream(pn[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            var t = new Thread(new Modem(r, w, null, 0, null) { Number = pn[1] }.Run);
            t.Start();
            return t;
        }

        public void Stop()
        {
            if (number != null)
                Network.Leave(number);
            stop = true;
            input.CompleteAdding();
            Hangup();
        }

        /// <summary>
        /// When set, gets the dialogue as a device's debug port prints it: "\n[->G]" before what
        /// the device sent to the modem, "\n[G->]" before the modem's answers.
        /// </summary>
        public Stream Trace;

        void Log(string prefix, string text)
        {
            var t = Trace;
            if (t == null)
                return;
            var b = Encoding.ASCII.GetBytes(prefix + text);
            lock (t)
                t.Write(b, 0, b.Length);
        }

        void Send(string s)
        {
            var b = Encoding.ASCII.GetBytes(s);
            Log("\n[G->]", s);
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
                if (pdu != null)
                {
                    // Ctrl+Z sends the PDU, Esc drops it.
                    if (b == 26)
                    {
                        Log("\n[->G]", pdu + "\u001a");
                        var sms = Network.ReadSubmit(number, pdu.ToString());
                        Send(Network.Send(sms) ? "\r\n+CMGS: 1\r\n\r\nOK\r\n" : "\r\n+CMS ERROR: 500\r\n");
                        pdu = null;
                    }
                    else if (b == 27)
                        pdu = null;
                    else if (b > ' ')
                        pdu.Append((char)b);
                    continue;
                }
                if (b == '\n')
                    continue;
                if (b != '\r')
                {
                    cmd.Append((char)b);
                    continue;
                }
                Log("\n[->G]", cmd + "\r");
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
            if (c.StartsWith("+CMGS=") && number != null)
            {
                pdu = new StringBuilder();
                return "\r\n> ";
            }
            if (c.StartsWith("+CMGR="))
            {
                string stored;
                lock (smsMemory)
                    if (!smsMemory.TryGetValue(int.Parse(c.Substring(6)), out stored))
                        return "\r\n+CMS ERROR: 321\r\n";
                return "\r\n+CMGR: 0,," + (stored.Length / 2 - 8) + "\r\n" + stored + "\r\n\r\nOK\r\n";
            }
            if (c.StartsWith("+CMGD="))
            {
                var a = c.Substring(6).Split(',');
                lock (smsMemory)
                    if (a.Length > 1 && a[1] == "4")
                        smsMemory.Clear();
                    else
                        smsMemory.Remove(int.Parse(a[0]));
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
