/*
 * Holds one serial port configuration using the System.IO.Ports types for parity, stop bits and
 * handshake. The constructor copies its eleven arguments into matching public properties, which
 * stay settable afterwards.
 */
using System;
using System.IO.Ports;
namespace SmartGas
{
    public class PortSettings
    {
        //- 端口名 PortName ; 波特率 Baud; 校验 Parity ; 数据bits DataBits ; 停止位 StopBits ; 数据终端 DTR ; 请求发送 RTS ; 读取超时 ReadTimeout ; WriteTimeout 写入超时 ; 端口保护 ProtectPort ; 通信模式 Handshake ; 
        public PortSettings(string portName,
            int baud,
            Parity parity,
            int dataBits,
            StopBits stopBits,
            bool dTR,
            bool rTS,
            int readTimeout,
            int writeTimeout,
            bool protectPort,
            Handshake handshake)
        {
            // Each value is stored exactly as given, with no range or null checks, so a null port
            // name or a zero baud rate is kept unchanged.
            this.PortName = portName;
            this.Baud = baud;
            this.Parity = parity;
            this.DataBits = dataBits;
            this.StopBits = stopBits;
            this.DTR = dTR;
            this.RTS = rTS;
            this.ReadTimeout = readTimeout;
            this.WriteTimeout = writeTimeout;
            this.ProtectPort = protectPort;
            this.Handshake = handshake;
        }
        public String PortName { get; set; }
        public int Baud { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        /// <summary>
        /// DTR and RTS are independent flags kept apart from Handshake, and nothing in this class
        /// makes them consistent with each other.
        /// </summary>
        public bool DTR { get; set; }
        public bool RTS { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public bool ProtectPort { get; set; }
        public Handshake Handshake { get; set; }
    }
}
