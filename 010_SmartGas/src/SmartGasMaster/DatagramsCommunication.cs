/*
 * Bundles the communication channel with the datagram receiver, sender and creation policy that
 * belong to one connection, and adds no behaviour of its own. The constructor sets all four values
 * once, and after that they can only be read.
 */
using SmartGas;
using EvmeLix;

namespace SmartGasMaster
{
    public class DatagramsCommunication
    {
        public DatagramsCommunication(ICommunication com, SmartGas.DatagramLayer.Datagrams.IDatagramReceiver dtgRec, SmartGas.DatagramLayer.Datagrams.IDatagramSender dtgSnd, SmartGas.DatagramLayer.Datagrams.DatagramCreationPolicy dtgCreationPolicy)
        {
            this.Comm = com;
            this.DatagramReceiver = dtgRec;
            this.DatagramSender = dtgSnd;
            this.DatagramCreationPolicy = dtgCreationPolicy;
        }

        public ICommunication Comm
        {
            get;
            private set;
        }

        public SmartGas.DatagramLayer.Datagrams.IDatagramSender DatagramSender
        {
            get;
            private set;
        }

        public SmartGas.DatagramLayer.Datagrams.IDatagramReceiver DatagramReceiver
        {
            get;
            private set;
        }

        public SmartGas.DatagramLayer.Datagrams.DatagramCreationPolicy DatagramCreationPolicy
        {
            get;
            private set;
        }
    }
}
