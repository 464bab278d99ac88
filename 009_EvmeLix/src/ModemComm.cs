using System;
using System.Text;
using System.Threading;
using EvmeLix.Model;
using NLog;

namespace EvmeLix.SerialPort
{
    /// <summary>
    /// Połączenie przez modem na porcie szeregowym: Open inicjalizuje modem (AT, łańcuch
    /// inicjalizacyjny, PIN), wybiera numer (poza trybem ręcznym) i czeka na CONNECT; Close
    /// wraca do trybu komend (+++) i rozłącza (ATH).
    /// </summary>
    internal class ModemComm : SerialPortComm
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        readonly ModemSettings modem;
        bool connected;

        public int CommandTimeout { get; set; } = 3000;
        public int ConnectTimeout { get; set; } = 60000;
        /// <summary>Cisza przed i po "+++" (S12 modemu).</summary>
        public int GuardTime { get; set; } = 1100;

        public ModemComm(SerialPortSettings cfg, ModemSettings modemSettings, ManualResetEvent stopEvent)
            : base(cfg, stopEvent)
        {
            modem = modemSettings;
        }

        public override bool Open()
        {
            if (!base.Open())
                return false;
            try
            {
                if (Command("AT", CommandTimeout, "OK") == null)
                    throw new Exception("Modem nie odpowiada");
                if (!string.IsNullOrEmpty(modem.InitializationString) && Command(modem.InitializationString, CommandTimeout, "OK") == null)
                    throw new Exception("Błąd inicjalizacji modemu");
                if (!string.IsNullOrEmpty(modem.PIN))
                {
                    string pinState = Command("AT+CPIN?", CommandTimeout, "OK");
                    if (pinState != null && pinState.Contains("SIM PIN") && Command("AT+CPIN=" + modem.PIN, CommandTimeout, "OK") == null)
                        throw new Exception("Błędny PIN");
                }
                if (!modem.ManualMode)
                {
                    string answer = Command("ATD" + modem.PhoneNumber, ConnectTimeout, "CONNECT");
                    if (answer == null || !answer.Contains("CONNECT"))
                        throw new Exception("Brak połączenia z " + modem.PhoneNumber + ": " + answer);
                    connected = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                base.Close();
                return false;
            }
        }

        public override void Close()
        {
            try
            {
                if (IsOpen)
                {
                    if (connected)
                    {
                        Thread.Sleep(GuardTime);
                        Write(Encoding.ASCII.GetBytes("+++"));
                        Thread.Sleep(GuardTime);
                    }
                    Command("ATH", CommandTimeout, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            connected = false;
            base.Close();
        }

        /// <summary>
        /// Wysyła komendę AT i czeka na jedną z odpowiedzi (lub ERROR, NO CARRIER, BUSY...).
        /// Zwraca całą odpowiedź, null gdy upłynął czas lub przyszedł błąd.
        /// </summary>
        string Command(string cmd, int timeout, string okToken)
        {
            Read();
            Write(Encoding.ASCII.GetBytes(cmd + "\r"));
            StringBuilder sb = new StringBuilder();
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            string[] errors = { "ERROR", "NO CARRIER", "BUSY", "NO DIALTONE", "NO ANSWER" };
            while (DateTime.Now < end && !(stopEv != null && stopEv.WaitOne(0, false)))
            {
                sb.Append(Encoding.ASCII.GetString(Read()));
                string s = sb.ToString();
                if (s.Contains(okToken) && s.EndsWith("\n"))
                    return s;
                foreach (var e in errors)
                    if (s.Contains(e + "\r"))
                        return okToken == "CONNECT" ? s : null;
                Thread.Sleep(10);
            }
            return null;
        }
    }
}
