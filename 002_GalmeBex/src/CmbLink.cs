using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GalmeBex
{
    /// <summary>
    /// Ramka CMB-03: StartValue, komenda dopełniona zerami do 6 bajtów, dane, suma kontrolna
    /// (suma bajtów komendy i danych jako 6 cyfr dziesiętnych) i StopValue. Odczyt: komenda bez
    /// danych, odpowiedź: ta sama komenda z danymi. Zapis: komenda z danymi, odpowiedź: komenda
    /// bez danych. Odmowa: komenda "ERR". Tej samej klasy używa symulator urządzenia.
    /// </summary>
    public static class CmbFrame
    {
        public const string Error = "ERR";

        public static byte[] Encode(string command, byte[] data)
        {
            byte[] frame = new byte[Frame.DataPositionStart + data.Length + Frame.crcLength + 1];
            frame[0] = Frame.StartValue;
            for (int i = 0; i < command.Length && i < Frame.commandLength; i++)
                frame[1 + i] = (byte)command[i];
            Array.Copy(data, 0, frame, Frame.DataPositionStart, data.Length);
            Array.Copy(checksum(frame, 1, Frame.commandLength + data.Length), 0, frame, Frame.DataPositionStart + data.Length, Frame.crcLength);
            frame[frame.Length - 1] = Frame.StopValue;
            return frame;
        }

        /// <summary>
        /// Szuka całej ramki na początku bufora. Zwraca liczbę zużytych bajtów (0: za mało danych;
        /// bajty przed znacznikiem początku są pomijane).
        /// </summary>
        public static int Decode(byte[] buf, int count, out string command, out byte[] data)
        {
            command = null; data = null;
            int s = Array.IndexOf(buf, Frame.StartValue, 0, count);
            if (s < 0) return count;
            for (int e = s + Frame.DataPositionStart + Frame.crcLength; e < count; e++)
            {
                if (buf[e] != Frame.StopValue) continue;
                int len = e - Frame.crcLength - s - 1;
                byte[] crc = checksum(buf, s + 1, len);
                bool ok = true;
                for (int i = 0; i < Frame.crcLength && ok; i++) ok = buf[e - Frame.crcLength + i] == crc[i];
                if (!ok) continue;
                command = Encoding.ASCII.GetString(buf, s + 1, Frame.commandLength).TrimEnd('\0');
                data = new byte[len - Frame.commandLength];
                Array.Copy(buf, s + Frame.DataPositionStart, data, 0, data.Length);
                return e + 1;
            }
            return s;
        }

        private static byte[] checksum(byte[] buf, int offset, int length)
        {
            long sum = 0;
            for (int i = 0; i < length; i++) sum += buf[offset + i];
            return Encoding.ASCII.GetBytes((sum % 1000000).ToString("D6"));
        }
    }

    /// <summary>
    /// Połączenie z CMB-03: port szeregowy (lokalnie lub przez modem AT) albo GPRS TCP/UDP,
    /// zapytanie i odpowiedź z limitem czasu i powtórzeniami.
    /// </summary>
    public class CmbLink
    {
        private SerialPort port;
        private TcpClient tcp;
        private UdpClient udp;
        private bool modem;
        private byte[] rx = new byte[64 * 1024];
        private int rxCount;

        public int TimeOut = 3000;
        public int Retries = 2;
        /// <summary>Każdy wysłany (true) i odebrany (false) blok bajtów, dla podglądu transmisji.</summary>
        public event Action<bool, byte[]> Transmit;

        public bool IsOpen
        {
            get { return port != null || tcp != null || udp != null; }
        }

        public void OpenSerial(string portName, int baudRate, bool rts, bool dtr)
        {
            port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            port.ReadTimeout = 100;
            try
            {
                port.Open();
                port.RtsEnable = rts;
                port.DtrEnable = dtr;
            }
            catch
            {
                port = null;
                throw;
            }
        }

        /// <summary>Modem AT na otwartym porcie: ciąg inicjujący, ATD numer, czekanie na CONNECT.</summary>
        public void Dial(string initString, string number)
        {
            if (AtCommand(initString, TimeOut).IndexOf("OK") < 0)
                throw new Exception(lng.MessageBoxText.Errors.ModemNotResponse);
            string answer = AtCommand("ATD" + number, 60000, "CONNECT", "NO CARRIER", "BUSY", "NO ANSWER", "ERROR");
            if (answer.IndexOf("CONNECT") < 0)
                throw new Exception(lng.MessageBoxText.Errors.ModemNumberNotConnect);
            modem = true;
        }

        public string AtCommand(string command, int timeOut, params string[] ends)
        {
            if (ends.Length == 0) ends = new string[] { "OK", "ERROR" };
            rxCount = 0;
            write(Encoding.ASCII.GetBytes(command + "\r"));
            DateTime end = DateTime.Now.AddMilliseconds(timeOut);
            while (DateTime.Now < end)
            {
                read();
                string s = Encoding.ASCII.GetString(rx, 0, rxCount);
                foreach (string e in ends)
                    if (s.IndexOf(e) >= 0) return s;
            }
            return Encoding.ASCII.GetString(rx, 0, rxCount);
        }

        public void OpenTcp(IPAddress ip, int portNr)
        {
            tcp = new TcpClient();
            try
            {
                tcp.Connect(ip, portNr);
            }
            catch
            {
                tcp = null;
                throw;
            }
        }

        public void OpenUdp(IPAddress ip, int portNr)
        {
            udp = new UdpClient();
            udp.Connect(ip, portNr);
        }

        public void Close()
        {
            try
            {
                if (port != null && modem)
                {
                    Thread.Sleep(1000);
                    write(Encoding.ASCII.GetBytes("+++"));
                    Thread.Sleep(1000);
                    AtCommand("ATH", 2000);
                }
            }
            catch { }
            modem = false;
            if (port != null) port.Close();
            if (tcp != null) tcp.Close();
            if (udp != null) udp.Close();
            port = null; tcp = null; udp = null;
        }

        /// <summary>
        /// Wysyła ramkę i czeka na odpowiedź z oczekiwaną komendą. "ERR" kończy się wyjątkiem
        /// NoAccess, brak odpowiedzi po powtórzeniach wyjątkiem TransmitTimeout.
        /// </summary>
        public byte[] Request(string command, byte[] data, string replyCommand)
        {
            byte[] frame = CmbFrame.Encode(command, data);
            for (int attempt = 0; attempt <= Retries; attempt++)
            {
                rxCount = 0;
                if (tcp != null || udp != null) Thread.Sleep(AdvancedSetting.delayTCP);
                write(frame);
                DateTime end = DateTime.Now.AddMilliseconds(TimeOut);
                while (DateTime.Now < end)
                {
                    read();
                    string cmd; byte[] reply;
                    int used = CmbFrame.Decode(rx, rxCount, out cmd, out reply);
                    Array.Copy(rx, used, rx, 0, rxCount - used);
                    rxCount -= used;
                    if (cmd == replyCommand) return reply;
                    if (cmd == CmbFrame.Error) throw new Exception(lng.MessageBoxText.Errors.NoAccess + " (" + command + ")");
                }
            }
            throw new Exception(lng.MessageBoxText.Errors.TransmitTimeout + " (" + command + ")");
        }

        public byte[] Request(string command, byte[] data)
        {
            return Request(command, data, command);
        }

        private void write(byte[] data)
        {
            if (Transmit != null) Transmit(true, data);
            if (port != null) port.Write(data, 0, data.Length);
            else if (tcp != null) tcp.GetStream().Write(data, 0, data.Length);
            else if (udp != null) udp.Send(data, data.Length);
            else throw new Exception(lng.MessageBoxText.Errors.NoConnect);
        }

        private void read()
        {
            int n = 0;
            if (port != null)
            {
                try { n = port.Read(rx, rxCount, rx.Length - rxCount); }
                catch (TimeoutException) { }
            }
            else if (tcp != null && tcp.Client.Poll(100000, SelectMode.SelectRead))
            {
                n = tcp.GetStream().Read(rx, rxCount, rx.Length - rxCount);
                if (n == 0) throw new Exception(lng.MessageBoxText.Errors.ConnectionLost);
            }
            else if (udp != null && udp.Client.Poll(100000, SelectMode.SelectRead))
            {
                IPEndPoint from = null;
                byte[] d = udp.Receive(ref from);
                n = Math.Min(d.Length, rx.Length - rxCount);
                Array.Copy(d, 0, rx, rxCount, n);
            }
            if (n > 0 && Transmit != null)
            {
                byte[] d = new byte[n];
                Array.Copy(rx, rxCount, d, 0, n);
                Transmit(false, d);
            }
            rxCount += n;
        }
    }
}
