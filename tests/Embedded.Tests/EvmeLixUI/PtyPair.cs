using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Embedded.Tests.EvmeLixUI
{
    /// <summary>
    /// Two linked ptys made by socat (/tmp/evx-*-a and -b): a serial line to a stand-in on the other end.
    /// Opening a pty as SerialPort needs the LD_PRELOAD shim that test.sh sets.
    /// </summary>
    sealed class PtyPair : IDisposable
    {
        readonly Process socat;
        public readonly string A, B;

        public PtyPair()
        {
            var id = Guid.NewGuid().ToString("N").Substring(0, 8);
            A = "/tmp/evx-" + id + "-a";
            B = "/tmp/evx-" + id + "-b";
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={A} pty,raw,echo=0,link={B}") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(A) && File.Exists(B)); i++) Thread.Sleep(50);
            // socat may still be setting the line up when the links appear.
            Process.Start("stty", $"-F {B} raw -echo").WaitForExit();
        }

        /// <summary>The far end, as a device stand-in opens it: one stream to read, one to write
        /// (Mono's FileStream writes back what it read when one stream does both on a pty).</summary>
        public FileStream OpenB(FileAccess access)
        {
            return new FileStream(B, FileMode.Open, access, FileShare.ReadWrite, 1);
        }

        public void Dispose()
        {
            try { socat.Kill(); socat.WaitForExit(2000); } catch (Exception) { }
        }
    }

    static class Peers
    {
        /// <summary>A device emulator on 127.0.0.1 that echoes what one client sends; log gets each
        /// chunk and "&lt;closed&gt;" when the client goes.</summary>
        public static TcpListener EchoServer(List<string> log)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            new Thread(() =>
            {
                try
                {
                    using (var c = l.AcceptTcpClient())
                    {
                        var s = c.GetStream();
                        var buf = new byte[256];
                        int n;
                        while ((n = s.Read(buf, 0, buf.Length)) > 0)
                        {
                            lock (log) log.Add(Encoding.ASCII.GetString(buf, 0, n));
                            s.Write(buf, 0, n);
                        }
                    }
                    lock (log) log.Add("<closed>");
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return l;
        }

    }
}
