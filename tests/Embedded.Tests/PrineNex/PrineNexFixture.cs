using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CmbEmulator;
using GalmeBex;

namespace Embedded.Tests.PrineNex
{
    /// <summary>The CMB-03 stand-in on free ports and a fresh main window, for one test.</summary>
    public class PrineNexFixture : IDisposable
    {
        public readonly Emulator Emu;
        public readonly int Port, ModemPort;
        public readonly Form1 Form;

        public PrineNexFixture()
        {
            Port = freePort();
            ModemPort = freePort();
            Emu = new Emulator(Port, ModemPort);
            Form = new Form1();
        }

        static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public T C<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>Chooses a mode on the connecting tab as a user does, and connects as user 1.</summary>
        public void Connect(string mode, string pass = "1234")
        {
            C<RadioButton>(mode).Checked = true;
            C<TextBox>("tbIP").Text = "127.0.0.1";
            C<NumericUpDown>("nudIPPort").Value = Port;
            C<ComboBox>("cbUser").SelectedItem = "1";
            C<TextBox>("tbPass").Text = pass;
            Form.Connect();
        }

        public void Dispose()
        {
            try { Form.Disconnect(); } catch { }
            Form.Dispose();
            Emu.Stop();
        }

        /// <summary>Top-level X window names of the display (xwininfo).</summary>
        public static string Windows()
        {
            var p = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s;
        }

        public static bool WaitWindow(string quotedName, int ms)
        {
            for (int i = 0; i < ms / 200; i++, Thread.Sleep(200))
                if (Windows().Contains(quotedName)) return true;
            return false;
        }
    }
}
