using System;
using System.IO.Ports;

namespace EvmeLix
{
    /// <summary>
    /// Ustawienia portu szeregowego: to, co podaje SerialPortSettingsUC.GetPortConfig() i co
    /// zwraca GetConfig() kanału szeregowego.
    /// </summary>
    [Serializable]
    public class SerialPortSettings
    {
        public string PortName { get; set; } = "COM1";
        public int Baud { get; set; } = 9600;
        public Parity Parity { get; set; } = Parity.None;
        public int DataBits { get; set; } = 8;
        public StopBits StopBits { get; set; } = StopBits.One;
        public bool DTR { get; set; }
        public bool RTS { get; set; }
        public int ReadTimeout { get; set; } = 5000;
        public int WriteTimeout { get; set; } = 5000;
        public bool ProtectPort { get; set; }
        public Handshake Handshake { get; set; } = Handshake.None;

        public override string ToString()
        {
            return string.Format("{0} {1} {2}{3}{4}", PortName, Baud, DataBits, Parity.ToString()[0], (int)StopBits);
        }
    }
}
