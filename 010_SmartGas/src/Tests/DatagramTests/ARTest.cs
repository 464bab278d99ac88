/*
 * Sends a test packet split into multidatagrams, with the last one flagged AR and one datagram
 * left out, and judges the reply by its DTG number. Start runs one of two send variants, then
 * waits for a reply, for StopEvent or for 30 seconds. Response is attached just before the final
 * send and detached after the wait. DatagramTestBase holds the shared send-and-wait steps for
 * other datagram tests.
 */
using NLog;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;
using SmartGas.WinForms.HelpersUC.Base;
using System;
using System.Linq;
using System.Threading;

namespace SmartGas.Tests.DatagramTests
{
    class ARTest : TestModel
    {
        TimeSpan timeout = TimeSpan.FromSeconds(30.0);
        ManualResetEvent waitEvent = new ManualResetEvent(false);
        bool _useTest1;
        bool gotResponse = false;
        TestResultCode result;
        /// <summary>
        /// DTG number the reply must carry: 1 when Test1 runs, 3 otherwise.
        /// </summary>
        int expectedDtgNr = 1;

        public ARTest(SmartGasBase sBase, int id, string name, string desc,bool useTest1, TestConfiguration config = null) : base(sBase, id, name, desc, config)
        {
            _useTest1 = useTest1;
            if (useTest1)
            {
                expectedDtgNr = 1;
            }
            else
            {
                expectedDtgNr = 3;
            }
        }

        /// <summary>
        /// Any reply sets gotResponse, but the result passes only when the reply has a DTG header
        /// whose NR equals expectedDtgNr. waitEvent is set either way, which ends the wait in
        /// Start.
        /// </summary>
        protected void Response(object sender, DatagramArgs e)
        {
            gotResponse = true;
            if (e.Datagram.Header.DTG != null && e.Datagram.Header.DTG.NR == expectedDtgNr)
            {
                logger.Info("Test zakończony sukcesem");
                result = TestResultCode.Success;
            }
            else
            {
                logger.Info("Test zakończony niepowodzeniem, nie otrzymano DTG lub numer DTG nie zgadza się");
                result = TestResultCode.Failed;
            }
            waitEvent.Set();
        }
        
        /// <summary>
        /// Sends index 0, then index 2 to the end, so index 1 is never sent; Response is attached
        /// only before the last send, so events raised earlier are not judged.
        /// </summary>
        public void Test1(IDatagram[] datagrams)
        {
            logger.Info("Rozpoczęcie testu AR, wysyłając datagramy 1,3,4,5");
            _sg.DatagramSender.Send(datagrams[0]);

            for (int i = 2; i < datagrams.Length; i++)
            {
                if (i == datagrams.Length-1)
                {
                    _sg.DatagramReceiver.DatagramReceived += Response;
                }
                _sg.DatagramSender.Send(datagrams[i]);
            }
        }
        /// <summary>
        /// Sends indices 0, 1, 2 and 4, leaving out 3, so the packet needs at least five datagrams
        /// or datagrams[4] throws IndexOutOfRangeException.
        /// </summary>
        private void Test2(IDatagram[] datagrams)
        {
            logger.Info("Rozpoczęcie testu AR, wysyłając datagramy 1,2,3,5");
            _sg.DatagramSender.Send(datagrams[0]);
            _sg.DatagramSender.Send(datagrams[1]);
            _sg.DatagramSender.Send(datagrams[2]);

            _sg.DatagramReceiver.DatagramReceived += Response;
            _sg.DatagramSender.Send(datagrams[4]);
        }
        protected override TestResultCode Start()
        {
            gotResponse = false;
            result = TestResultCode.Failed;
            waitEvent.Reset();
            _sg.FactoryDtg.OnlyMultidatagrams = true;
            byte[] testBytes =
                EvmeLix.HexHelpers.GetStringToBytes(
                    "040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c"
                        + "040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c040c"
                        + "040c040c040c040c040c040c040c040c040c040c");
            IPacket packet = _sg.PacketFact.Create(testBytes);
            IDatagram[] dtgs = _sg.FactoryDtg.PreapareDatagrams(packet.GetBinary());
            // The last datagram from the split is flagged AR; Test1 always sends it last, while
            // Test2 sends index 4.
            dtgs.Last().Header.DTG.AR = true;
            if (_useTest1)
            {
                Test1(dtgs);
            }
            else
            {
                Test2(dtgs);
            }

            // Returns on stop, on a reply or after 30 seconds. The handler is then detached so it
            // does not fire in later tests, and a failed result with gotResponse still false is
            // logged as no reply.
            WaitHandle.WaitAny(new[] { _sg.StopEvent, waitEvent }, timeout);
            _sg.DatagramReceiver.DatagramReceived -= Response;
            if (result == TestResultCode.Failed && !gotResponse)
            {
                logger.Info("Test zakończony niepowodzeniem, nie otrzymano odpowiedzi z urządzenia");
            }

            return result;
        }
    }

    /// <summary>
    /// Base for datagram tests: SendData splits raw bytes into datagrams, sends them all with
    /// Response attached before the last one, waits up to 10 seconds and returns result. Start
    /// fails unless a subclass overrides it.
    /// </summary>
    public class DatagramTestBase : TestModel
    {
        protected TestResultCode result;
        protected TimeSpan timeout = TimeSpan.FromSeconds(10.0);
        protected ManualResetEvent waitEvent = new ManualResetEvent(false);
        public DatagramTestBase(SmartGasBase sg, int id, string name, string desc, TestConfiguration config = null)
            : base (sg, id, name, desc, config)
        {

        }

        public DatagramTestBase()
        {

        }
        /// <summary>
        /// Passes on a reply that is not a multidatagram, or on a multidatagram whose DTG NR equals
        /// TC, e.g. NR 3 of TC 3; earlier multidatagram parts are ignored and the wait goes on.
        /// </summary>
        protected virtual void Response(object sender, DatagramArgs e)
        {
            //Gdy pochodzi z multidatagramu
            if (e.Datagram.Header.IsMultidatagram && e.Datagram.Header.DTG != null)
            {
                //Gdy ostatni DTG
                if (e.Datagram.Header.DTG.NR == e.Datagram.Header.DTG.TC)
                {
                    logger.Info("Test zakończony sukcesem");

                    result = TestResultCode.Success;
                    waitEvent.Set();
                }
            }
            else
            {
                //tutaj nie sprawdzamy urządzeń z firmwarem 1.X
                logger.Info("Test zakończony sukcesem");
                result = TestResultCode.Success;
                waitEvent.Set();
            }
        }

        protected virtual TestResultCode SendData(byte[] rawRataToSend)
        {
            waitEvent.Reset();
            result = TestResultCode.Failed;
            IPacket packet = _sg.PacketFact.Create(rawRataToSend);

            var dtgs = _sg.FactoryDtg.PreapareDatagrams(packet.GetBinary());
            for (int i = 0; i < dtgs.Length; i++)
            {
                IDatagram dtg = dtgs[i];
                if (i == dtgs.Length - 1)
                {
                    _sg.DatagramReceiver.DatagramReceived += Response;
                }
                _sg.DatagramSender.Send(dtg);
            }
            WaitHandle.WaitAny(new[] { _sg.StopEvent, waitEvent }, timeout);
            _sg.DatagramReceiver.DatagramReceived -= Response;

            return result;
        }
        protected override TestResultCode Start()
        {
            return TestResultCode.Failed;
        }

    }
}
