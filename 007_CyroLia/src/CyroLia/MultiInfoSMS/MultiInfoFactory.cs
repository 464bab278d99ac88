using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;

using System;
using System.Security.Cryptography.X509Certificates;

using NLog;

using SmartGas.DatagramLayer.Datagrams;

// Ustawianie polaczenia do multiinfo
namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// Builds a receiver and sender pair that share one web service client and its client
    /// certificate.
    /// </summary>
    public static class MultiInfoFactory
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Tworzy obiekty polaczenia SMSowego
        /// </summary>
        /// <param name="phone">Numer telefonu na ktory nadaje i odbiera</param>
        /// <param name="login">Login serwisu na multiinfo</param>
        /// <param name="pass">Haslo serwisu na multiinfo</param>
        /// <param name="serviceID">ID serwisu na multiinfo</param>
        /// <param name="certP12data">P12 cert as byte</param>
        /// <param name="passToCert">Haslo do certyfikatu</param>
        /// <param name="deleteSMS">Usuwanie odebranych SMSow z magazynu</param>
        /// <param name="onlySender">true jezeli nie ustawiac odbiorcy sms</param>
        /// <returns>Krotka z polaczeniem do serwera w multiInfo, Datagram Odbiornik i Datagram NAdajnik</returns>
        public static Tuple<IDatagramReceiver, IDatagramSender> CreateCommunication(string phone, string login,
            string pass, int serviceID, byte[] certP12data, string passToCert, bool deleteSMS, bool onlySender)
        {
            // Utworz obiekt polaczenia do multiinfo
            var miInfo = new HttpSoapApi50WebService();
            // Ustaw certyfikat polaczenia
            // Loaded in the constructor: Mono has no Import on a certificate already made.
            // PersistKeySet stores the imported private key in the key store instead of keeping it
            // only for the lifetime of this object.
            var cert = new X509Certificate2(certP12data, passToCert, X509KeyStorageFlags.PersistKeySet);
            miInfo.ClientCertificates.Add(cert);
            // With onlySender the receiver stays null. Callers must check Item1 before using it.
            IDatagramReceiver datagramReceiver = null;
            if (!onlySender)
            {
                // Constructing the receiver starts its polling thread at once.
                datagramReceiver = new MultiInfoReceiver(miInfo, login, pass, serviceID, phone, deleteSMS);
                logger.Info("Ustawiono polaczenie z odbiornikiem datagramow");
            }
            var datagramSender = new MultiInfoSender(miInfo, login, pass, serviceID, phone);
            logger.Info("Ustawiono polacznie z nadajnikiem datagramow");
            // Item1 is the receiver, which may be null. Item2 is always the sender.
            return new Tuple<IDatagramReceiver, IDatagramSender>(datagramReceiver, datagramSender);
        }
    }
}
