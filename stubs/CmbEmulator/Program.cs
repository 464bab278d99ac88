// Stand-in for the CMB-03 device and the phone line to it: serves CmbDevice over TCP and UDP on
// 127.0.0.1 (GPRS), over an AT-modem front on TCP (dial-up CSD), and, when socat is there, over
// two ptys bridged to those ports: /tmp/ttyCMB0 (local cable) and /tmp/ttyMODEM0 (local modem).
// Usage: mono CmbEmulator.exe [port (4001; UDP the same)] [modemPort (4002)]
//        mono CmbEmulator.exe fvc VERSION FILE   (writes a firmware file, see CmbDevice.MakeFirmware)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GalmeBex;

namespace CmbEmulator
{
    public class Emulator
    {
        public readonly CmbDevice Device = new CmbDevice();
        private TcpListener tcp, modem;
        private UdpClient udp;
        private readonly List<Process> socats = new List<Process>();
        private volatile bool running = true;

        public Emulator(int port, int modemPort)
        {
            tcp = new TcpListener(IPAddress.Loopback, port);
            modem = new TcpListener(IPAddress.Loopback, modemPort);
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            tcp.Start();
            modem.Start();
            thread(() => accept(tcp, false));
            thread(() => accept(modem, true));
            thread(udpLoop);
        }

        private static void thread(ThreadStart start)
        {
            new Thread(start) { IsBackground = true }.Start();
        }

        /// <summary>Keeps a pty at ptyPath bridged to a TCP port (socat ends when the pty closes).</summary>
        public void BridgePty(string ptyPath, int port)
        {
            thread(() =>
            {
                while (running)
                {
                    Process p = Process.Start(new ProcessStartInfo("socat",
                        "pty,link=" + ptyPath + ",raw,echo=0,wait-slave tcp:127.0.0.1:" + port) { UseShellExecute = false });
                    lock (socats) socats.Add(p);
                    p.WaitForExit();
                    lock (socats) socats.Remove(p);
                }
            });
            for (int i = 0; i < 50 && !System.IO.File.Exists(ptyPath); i++) Thread.Sleep(100);
        }

        public void Stop()
        {
            running = false;
            tcp.Stop();
            modem.Stop();
            udp.Close();
            lock (socats)
                foreach (Process p in socats)
                    try { p.Kill(); } catch { }
        }

        private void accept(TcpListener listener, bool atFront)
        {
            while (running)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch { return; }
                thread(() => serve(c, atFront));
            }
        }

        private void serve(TcpClient c, bool atFront)
        {
            Session s = new Session();
            NetworkStream ns = c.GetStream();
            byte[] buf = new byte[64 * 1024];
            int count = 0;
            bool online = !atFront;
            try
            {
                while (running)
                {
                    int n = ns.Read(buf, count, buf.Length - count);
                    if (n <= 0) break;
                    count += n;
                    if (!online)
                    {
                        // modem command mode: one AT command a line
                        string line = Encoding.ASCII.GetString(buf, 0, count);
                        int cr = line.IndexOf('\r');
                        if (cr < 0) continue;
                        count = 0;
                        string at = line.Substring(0, cr).Trim().ToUpper();
                        if (at.StartsWith("ATD"))
                        {
                            online = true;
                            s = new Session();
                            send(ns, "\r\nCONNECT 9600\r\n");
                        }
                        else send(ns, at.StartsWith("AT") ? "\r\nOK\r\n" : "\r\nERROR\r\n");
                        continue;
                    }
                    if (atFront && Encoding.ASCII.GetString(buf, 0, count).EndsWith("+++"))
                    {
                        online = false;
                        count = 0;
                        send(ns, "\r\nOK\r\n");
                        continue;
                    }
                    string cmd; byte[] data;
                    int used;
                    while ((used = CmbFrame.Decode(buf, count, out cmd, out data)) > 0)
                    {
                        Array.Copy(buf, used, buf, 0, count - used);
                        count -= used;
                        if (cmd == null) continue;
                        byte[] reply = Device.Handle(s, cmd, data);
                        ns.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch { }
            c.Close();
        }

        private static void send(NetworkStream ns, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            ns.Write(b, 0, b.Length);
        }

        private void udpLoop()
        {
            Dictionary<string, Session> sessions = new Dictionary<string, Session>();
            while (running)
            {
                IPEndPoint from = null;
                byte[] d;
                try { d = udp.Receive(ref from); }
                catch (SocketException) { if (running) continue; return; }
                catch (ObjectDisposedException) { return; }
                Session s;
                if (!sessions.TryGetValue(from.ToString(), out s)) sessions[from.ToString()] = s = new Session();
                string cmd; byte[] data;
                if (CmbFrame.Decode(d, d.Length, out cmd, out data) > 0 && cmd != null)
                {
                    byte[] reply = Device.Handle(s, cmd, data);
                    udp.Send(reply, reply.Length, from);
                }
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "fvc")
            {
                System.IO.File.WriteAllBytes(args[2], CmbDevice.MakeFirmware(args[1]));
                return;
            }
            int port = args.Length > 0 ? int.Parse(args[0]) : 4001;
            int modemPort = args.Length > 1 ? int.Parse(args[1]) : 4002;
            Emulator e = new Emulator(port, modemPort);
            e.BridgePty("/tmp/ttyCMB0", port);
            e.BridgePty("/tmp/ttyMODEM0", modemPort);
            Console.WriteLine("CMB-03 stand-in: TCP/UDP 127.0.0.1:" + port + ", AT modem TCP " + modemPort +
                ", ptys /tmp/ttyCMB0 (cable) and /tmp/ttyMODEM0 (modem); users 1/1234, 2/2222");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
