/*
 * Logs the start of the test, then passes a fixed two-byte payload to the inherited SendData and
 * returns that call's result as the test outcome. Everything past the payload is handled by
 * SendData.
 */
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
    public class UnidatagramTest : SmartGas.Tests.DatagramTests.DatagramTestBase
    {
        public UnidatagramTest(SmartGasBase sBase, int id, string name, string desc, TestConfiguration config = null)
            : base(sBase, id, name, desc, config)
        {
        }

        protected override TestResultCode Start()
        {
            TestModel.logger.Info("Rozpoczęcie Testu odczytu obiektu jako unidatagram");


            var data = HexHelpers.GetStringToBytes("040c");
            return SendData(data);
        }
    }
}
