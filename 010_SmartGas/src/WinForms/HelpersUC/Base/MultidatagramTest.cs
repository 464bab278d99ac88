/*
 * Defines a test that sends one fixed byte sequence through the datagram test base and reports the
 * outcome of that send.
 */
using EvmeLix;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Objects;
using SmartGas.Tests.DatagramTests;

namespace SmartGas.WinForms.HelpersUC.Base
{
    // testuje dostarczenie pojedynczego obiektu w postaciu wielodatagramu
    // z uruchomionym RR i multidatagram = ON
    public class MultidatagramTest : DatagramTestBase
    {
        public MultidatagramTest(SmartGasBase sBase, int id, string name, string desc, TestConfiguration config = null)
            : base(sBase, id, name, desc, config)
        {
        }

        protected override TestResultCode Start()
        {
            logger.Info("Rozpoczęcie Testu odczytu obiektu jako multidatagram");

            // The hex string is turned into bytes and passed unchanged to SendData, whose return
            // value becomes the test result.
            byte[] ret = HexHelpers.GetStringToBytes("040c");
            return SendData(ret);
        }
    }
}
