/*
 * Sends the same hex data as two packets, split with datagram sizes 40 and 30, and interleaves
 * their datagrams. The test passes once two replies arrive before the timeout.
 */
using NLog;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;
using SmartGas.WinForms.HelpersUC.Base;
using System.Threading;

namespace SmartGas.Tests.DatagramTests
{
    class NrRefTest : DatagramTestBase
    {
        /// <summary>
        /// Counts replies in this run; Start resets it, and the timeout inherited from the base
        /// class is 10 seconds.
        /// </summary>
        int obtainedResponse = 0;
        string data = "040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c"
                        + "040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c"
                        + "040c";
     
        public NrRefTest(SmartGasBase sg, int id, string name, string desc, TestConfiguration config = null)
           : base(sg, id, name, desc, config)
        {
        }      
                
        protected override void Response(object sender, DatagramArgs e)
        {
            obtainedResponse++;
            logger.Info("Otrzymano odpowiedź na pakiet");
            if (obtainedResponse == 2)
            {
                logger.Info("Test zakończony sukcesem, otrzymano oba pakiety");
                result = TestResultCode.Success;
                waitEvent.Set();
            }
        }

        /// <summary>
        /// MaxDatagramSize is set on the shared factory before each split, so each split uses the
        /// size passed with it; Start leaves the factory at 30.
        /// </summary>
        private IDatagram[] PrepareDatagrams(string rawData, ushort MTU)
        {
            _sg.FactoryDtg.MaxDatagramSize = MTU;
            byte[] testBytes =EvmeLix.HexHelpers.GetStringToBytes(rawData);

            IPacket packet = _sg.PacketFact.Create(testBytes);
            return _sg.FactoryDtg.PreapareDatagrams(packet.GetBinary());
        }

        protected override TestResultCode Start()
        {
            logger.Info("Rozpoczęcie Testu nr Ref");
            obtainedResponse = 0;
            result = TestResultCode.Failed;
            // The size-40 split must give at least three datagrams and the size-30 split at least
            // four, since indices up to [0][2] and [1][3] are sent below.
            IDatagram[][] dtgs = new[] { PrepareDatagrams(data, 40) , PrepareDatagrams(data, 30)  };

            logger.Info("Rozpoczęto wysyłanie pierwszego pakietu");
            _sg.DatagramSender.Send(dtgs[0][0]);
            _sg.DatagramSender.Send(dtgs[0][1]);

            logger.Info("Rozpoczęto wysyłanie drugiego pakietu");
            _sg.DatagramSender.Send(dtgs[1][0]);
            _sg.DatagramSender.Send(dtgs[1][1]);
            _sg.DatagramSender.Send(dtgs[1][2]);
            // Response is attached only before each packet's last datagram goes out, so earlier
            // events are not counted; reaching two replies passes the test.
            _sg.DatagramReceiver.DatagramReceived += Response;

            _sg.DatagramSender.Send(dtgs[0][2]);
            _sg.DatagramSender.Send(dtgs[1][3]);

            WaitHandle.WaitAny(new[] { _sg.StopEvent, waitEvent }, timeout);
            _sg.DatagramReceiver.DatagramReceived -= Response;

            // A failed run is logged as one reply or none, depending on the count.
            if (result == TestResultCode.Failed)
            {
                if (obtainedResponse > 0)
                {
                    logger.Info("Test zakończony niepowodzeniem, otrzymano odpowiedź na tylko jeden pakiet");
                }
                else
                {
                    logger.Info("Nie otrzymano odpowiedzi na wysłane pakiety");
                }
            }
            return result;
        }
    }
}
