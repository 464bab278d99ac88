/*
 * Runs protocol-level checks on a device link by sending one fixed payload, split into datagrams
 * by the device's factory, and watching for a reply. The valid-header check expects an answer. The
 * two bad-header checks raise the first datagram's Details CRC16 or DataLength by 5 and pass only
 * if nothing arrives before the wait ends. Every check resets the inherited result and waitEvent,
 * attaches a receive handler just before the last send, waits on the device stop event or
 * waitEvent up to timeout, and then detaches the handler. Because these fields are shared, checks
 * on one instance must run one after another.
 */
using System;
using System.Threading;
using SmartGas.Tests;
using EvmeLix;
using SmartGas;
using NLog;

using SmartGas;
using EvmeLix;
using SmartGas.Objects;
using SmartGas.DatagramLayer.Datagrams;
using SmartGasSender;


namespace SmartGas.WinForms.HelpersUC.Base
{
    public class DDLEN_DDCRCTest:SmartGas.Tests.DatagramTests.DatagramTestBase
    {
        public DDLEN_DDCRCTest()
            : base()
        {

        }

        /// <summary>
        /// Runs the CRC check first and then the length check, each with its own send and wait.
        /// Only two Success results give Success. An Aborted from either one, for example on an SMS
        /// channel, is reported as Failed.
        /// </summary>
        public TestResultCode DDLEN_DDCRC_BAD(SmartGasBase _sg)
        {
            var DDCRC_ok = DDCRC_BAD(_sg);

            var DDLEN_ok = DDLEN_BAD(_sg);

            if (DDCRC_ok == TestResultCode.Success && DDLEN_ok == TestResultCode.Success)
                return TestResultCode.Success;
            else
                return TestResultCode.Failed;


        }

        /// <summary>
        /// Handler for the negative checks. Any datagram that arrives while it is attached means
        /// the device answered a corrupted message. The result therefore becomes Failed, and
        /// waitEvent ends the wait early instead of letting it run to the timeout.
        /// </summary>
        protected virtual void ResponseBad(object sender, DatagramArgs e)
        {
            result = TestResultCode.Failed;
            waitEvent.Set();
        }

        public TestResultCode DDLEN_DDCRC_OK(SmartGasBase _sg)
        {
            TestModel.logger.Info("Rozpoczęto test z poprawnym DDLEN i DDCRC");
            // Starts as Failed, so the outcome stays Failed unless the base class's Response
            // handler changes it before the wait ends.
            result = TestResultCode.Failed;
            waitEvent.Reset();

            // The SMS channel cannot carry this check, so it returns Aborted before anything is
            // sent or subscribed.
            if (_sg.FactoryDtg.DatagramCreationPolicy.Equals(DatagramCreationPolicy.SMS))
            {
                TestModel.logger.Warn("Test Przerwany - Nie można przeprowadzić testu kanałem SMS'owym");
                return TestResultCode.Aborted;
            }

            // Create Datagram!
            IDatagram[] dtgs = _sg.FactoryDtg.PreapareDatagrams(HexHelpers.GetStringToBytes("82D300860400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004003E30"));

            // Reads the first datagram, so the factory must return at least one. Without a Details
            // header there is nothing to verify, and the check aborts.
            if (dtgs[0].Header.Details == null)
            {
                TestModel.logger.Warn("Test Przerwany - Nie otrzymano nagłówka Details (IE_D - DD)");
                return TestResultCode.Aborted;
            }

            for (int i = 0; i < dtgs.Length; i++)
            {
                var dt = dtgs[i];
                // The handler is attached only before the final datagram goes out, so it is
                // already in place before a reply to the complete message can arrive.
                if (i == dtgs.Length - 1)
                    _sg.DatagramReceiver.DatagramReceived += Response;

                _sg.DatagramSender.Send(dt);


            }


            // Returns when the device stop event or waitEvent is signalled, or after timeout. The
            // return value is ignored, and the outcome is read from result.
            WaitHandle.WaitAny(new WaitHandle[] { 
                _sg.StopEvent,
                waitEvent
            }, timeout);

            // The handler must be detached because the receiver outlives this call. A handler left
            // attached would keep writing result during later checks.
            _sg.DatagramReceiver.DatagramReceived -= Response;


            if (result != TestResultCode.Success)
                TestModel.logger.Info("Test zakończony niepowodzeniem, nie otrzymano odpowiedzi z urządzenia");

            return result;

        }

        TestResultCode DDCRC_BAD(SmartGasBase _sg)
        {
            TestModel.logger.Info("Rozpoczęto test z błędnym DDCRC");
            // Starts as Success, because silence until the timeout is the passing outcome. Only
            // ResponseBad turns it into Failed.
            result = TestResultCode.Success;
            waitEvent.Reset();

            if (_sg.FactoryDtg.DatagramCreationPolicy.Equals(DatagramCreationPolicy.SMS))
            {
                TestModel.logger.Warn("Test Przerwany - Nie można przeprowadzić testu kanałem SMS'owym");
                return TestResultCode.Aborted;
            }

            // Create Datagram!
            IDatagram[] dtgs = _sg.FactoryDtg.PreapareDatagrams(HexHelpers.GetStringToBytes("82D300860400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004003E30"));

            if (dtgs[0].Header.Details == null)
            {
                TestModel.logger.Warn("Test Przerwany - Nie otrzymano nagłówka Details (IE_D - DD)");
                return TestResultCode.Aborted;
            }

            // Changes only the first datagram's CRC field, e.g. a stored 0x1000 becomes 0x1005. A
            // device that checks the CRC is expected to discard the message and send nothing.
            dtgs[0].Header.Details.CRC16 += 5;


            for (int i = 0; i < dtgs.Length; i++)
            {
                var dt = dtgs[i];
                if (i == dtgs.Length - 1)
                    _sg.DatagramReceiver.DatagramReceived += ResponseBad;

                _sg.DatagramSender.Send(dt);
            }


            WaitHandle.WaitAny(new WaitHandle[] { 
                _sg.StopEvent,
                waitEvent
            }, timeout);

            _sg.DatagramReceiver.DatagramReceived -= ResponseBad;



            if (result != TestResultCode.Success)
                TestModel.logger.Info("Test zakończony niepowodzeniem, otrzymano odpowiedź z urządzenia");


            return result;
        }

        TestResultCode DDLEN_BAD(SmartGasBase _sg)
        {
            TestModel.logger.Info("Rozpoczęto test z błędnym DDLEN");
            result = TestResultCode.Success;
            waitEvent.Reset();

            if (_sg.FactoryDtg.DatagramCreationPolicy.Equals(DatagramCreationPolicy.SMS))
            {
                TestModel.logger.Warn("Test Przerwany - Nie można przeprowadzić testu kanałem SMS'owym");
                return TestResultCode.Aborted;
            }

            // Create Datagram!
            IDatagram[] dtgs = _sg.FactoryDtg.PreapareDatagrams(HexHelpers.GetStringToBytes("82D300860400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004000400040004003E30"));

            if (dtgs[0].Header.Details == null)
            {
                TestModel.logger.Warn("Test Przerwany - Nie otrzymano nagłówka Details (IE_D - DD)");
                return TestResultCode.Aborted;
            }

            // Same scheme as the CRC check, but the declared data length is raised by 5, e.g. 100
            // becomes 105. It then differs from the value the factory prepared for the bytes being
            // sent.
            dtgs[0].Header.Details.DataLength += 5;

            for (int i = 0; i < dtgs.Length; i++)
            {
                var dt = dtgs[i];
                if (i == dtgs.Length - 1)
                    _sg.DatagramReceiver.DatagramReceived += ResponseBad;

                _sg.DatagramSender.Send(dt);
            }


            WaitHandle.WaitAny(new WaitHandle[] { 
                _sg.StopEvent,
                waitEvent
            }, timeout);

            // Detached for the same reason as in the valid-header check, so a late reply cannot
            // fail a later check.
            _sg.DatagramReceiver.DatagramReceived -= ResponseBad;


            if (result != TestResultCode.Success)
                TestModel.logger.Info("Test zakończony niepowodzeniem, otrzymano odpowiedź z urządzenia");

            return result;
        }


    }
}
