/*
 * Narrows a shared MultiInfoDatagramReceiver to datagrams from one phone number and re-raises them
 * as its own DatagramReceived. Subscribing in the constructor also lets the shared receiver start
 * fetching, since it reads from the gateway only while it has a handler.
 */
using SmartGas.DatagramLayer.Datagrams;
using System;

namespace CyroLia.MultiInfoSMS
{
    public class MultiInfoSingleReceiver : IDatagramReceiver, IDisposable
    {
        protected MultiInfoDatagramReceiver multiInfoReceiver;

        // Numer telefonu na ktorym pracujemy
        public string PhoneNbr { get; private set; }

        // Tworzy datagram odbiornika
        public MultiInfoSingleReceiver(MultiInfoDatagramReceiver miReceiver, string phoneNbr)
        {
            multiInfoReceiver = miReceiver;
            PhoneNbr = phoneNbr;
            miReceiver.DatagramReceived += MiReceiver_DatagramReceived;
        }

        public event EventHandler<DatagramArgs> DatagramReceived;

        public void Dispose()
        {
            multiInfoReceiver.DatagramReceived -= MiReceiver_DatagramReceived;
        }

        private void MiReceiver_DatagramReceived(object sender, DatagramSMSArgs e)
        {
            // Exact string match: a number written with and without a leading + does not match.
            // The sender passed on is the shared receiver.
            if (e.PhoneNbr == PhoneNbr)
                if (DatagramReceived != null)
                    DatagramReceived(sender, e);
        }

        public override string ToString()
        {
            return $"PhoneNr: {PhoneNbr} MultiInfo: {multiInfoReceiver}";
        }
    }
}
