/*
 * Holds connection settings as plain get/set properties, grouped by link type: SMS, GSM, TCP, GPRS
 * UDP, BT, GPRS and two optical serial ports. It has no behaviour of its own beyond storing
 * values.
 */
using SmartGas;

namespace SmartGasMaster
{
    public class ConnectionConfig
    {
        public ConnectionConfig() : base() { }

        #region Radio
        public int SelectedTabPage { get; set; }

        #region SMS
        public string TxtInit { get; set; }
        public string Phone { get; set; }
        public string Pin { get; set; }
        public bool IsOnlySender { get; set; }
        public bool DeleteSms { get; set; }
        #endregion

        #region GSM
        public string GCertPass { get; set; }
        public string GCertPath { get; set; }
        public string GPass { get; set; }
        public string GPhone { get; set; }
        public string GLogin { get; set; }
        #endregion

        #region TCP
        public bool TcpChecked { get; set; }
        public string Port { get; set; }
        public string IP { get; set; }
        #endregion

        #region GPRSUDP
        public bool GPRSUDPChecked { get; set; }

        #endregion

        #region BT
        /// <summary>
        /// BT is typed with BTDevP, declared outside this class.
        /// </summary>
        public BTDevP BT { get; set; }
        #endregion

        #region GPRS
        public decimal GprsPort { get; set; }
        #endregion

        #endregion

        #region Optical
        /// <summary>
        /// There are two separate serial port settings objects, each held on its own.
        /// </summary>
        public PortSettings SerialPortSettings1 { get; set; }
        public PortSettings SerialPortSettings2 { get; set; }
        #endregion
    }
}
