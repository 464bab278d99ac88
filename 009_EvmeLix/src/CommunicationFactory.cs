using System.Net.Sockets;
using System.Threading;

namespace EvmeLix.Factories
{
    /// <summary>
    /// Rodzaj połączenia internetowego
    /// </summary>
    public enum InternetConnectionType
    {
        TCP,
        UDP
    }

    /// <summary>
    /// Tworzy kanały komunikacyjne po sieci
    /// </summary>
    public static class CommunicationFactory
    {
        /// <summary>
        /// Klient TCP lub UDP do podanego adresu
        /// </summary>
        public static ICommunication CreateCommunication(string ip, int port, InternetConnectionType type, ManualResetEvent stopEv)
        {
            if (type == InternetConnectionType.TCP)
                return new TcpClientComm(ip, port, stopEv);
            return new UdpClientComm(ip, port, stopEv);
        }

        /// <summary>
        /// Kanał na gnieździe przyjętym przez serwer
        /// </summary>
        public static ICommunication CreateCommunication(Socket socket, ManualResetEvent stopEv)
        {
            return new SocketComm(socket, stopEv);
        }

        /// <summary>
        /// Kanał na gnieździe przyjętym od modemu CTS04 (Close rozłącza gniazdo)
        /// </summary>
        public static ICommunication CreateCommunicationCTS04(Socket socket, ManualResetEvent stopEv)
        {
            return new SocketCommCTS04(socket, stopEv);
        }

        /// <summary>
        /// Kanał podglądający transmisję innego kanału
        /// </summary>
        public static ICommunication CreateCommunicationDebug(ICommunication comm, int msInterval = 1, bool clearOnOpen = true)
        {
            return new CommunicationDebug(comm, msInterval, clearOnOpen);
        }
    }
}
