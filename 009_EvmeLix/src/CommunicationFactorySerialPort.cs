using System.Threading;
using EvmeLix.Model;
using EvmeLix.SerialPort;

namespace EvmeLix.Factories
{
    /// <summary>
    /// Tworzy kanały na porcie szeregowym: zwykły i przez modem.
    /// </summary>
    public static class CommunicationFactorySerialPort
    {
        public static ICommunication CreateCommunication(SerialPortSettings portCfg, ManualResetEvent stopEv = null)
        {
            return new SerialPortComm(portCfg, stopEv);
        }

        public static ICommunication CreateCommunication(SerialPortSettings portCfg, ModemSettings modem, ManualResetEvent stopEv)
        {
            return new ModemComm(portCfg, modem, stopEv);
        }
    }
}
