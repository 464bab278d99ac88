/*
 * Concrete modem whose constructor stores the PIN, so Init enters it before configuring the modem.
 */
using EvmeLix;
using GsmLink;

namespace SmartGas.DatagramLayer.ModemSenderReceiver.SMS
{
    public class WavecommModem : Modem
    {

        public WavecommModem(IDataTransfer serialComm, string pin,string initStr=null) : base(serialComm,initStr)
        {
            Pin = pin;
        }
    }
}
