using System;

namespace EvmeLix.Factories
{
    /// <summary>
    /// Tworzy czytniki, nadajniki i analizatory transmisji
    /// </summary>
    public static class CommunicationAnalyzerFactory
    {
        /// <summary>
        /// Czytnik zbierający dane z kanału co <paramref name="msInterval"/> ms
        /// </summary>
        public static ICommunicationReader GetReader(ICommunication comm, bool openAndCloseConn, int msInterval)
        {
            return new CommunicationReader(comm, openAndCloseConn, TimeSpan.FromMilliseconds(msInterval));
        }

        /// <summary>
        /// Nadajnik wysyłający co <paramref name="writeFreq"/> dane zwrócone przez <paramref name="dataToWrite"/>
        /// </summary>
        public static ICommunicationWriter GetWriter(ICommunication comm, Func<byte[]> dataToWrite, TimeSpan writeFreq)
        {
            return new CommunicationWriter(comm, dataToWrite, writeFreq);
        }

        /// <summary>
        /// Analizator porównujący dane wysłane z odebranymi (echo)
        /// </summary>
        public static ICommunicationAnalyzer GetAnalyzer(ICommunicationWriter writer, ICommunicationReader reader)
        {
            return new CommunicationAnalyzer(writer, reader);
        }
    }
}
