using NLog;
using SmartGas.Objects;
using System;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Packet layer checks. The test's configuration (encryption, serial) is applied by
    /// TestModel before the call.
    /// </summary>
    public class PackageLayerTest
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads CLOCK with the packet settings in force, without the serial number in the header;
        /// passes when the meter answers the object without an error.
        /// </summary>
        public TestResultCode EncrytedRqstWOSerialNmbr(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test odczytu obiektu CLOCK bez numeru seryjnego");
            bool serialOn = sG.PacketFact.SerialON;
            try
            {
                sG.PacketFact.SerialON = false;
                Obj[] res = sG.SmartGasSender.GetResponse(new IObjBase[] { sG.ObjSet.ClockObjGroup.CLOCK.PreapareGetRequest() });
                if (res != null && res.Length > 0 && res[0].LastOperation == ObjErrorCode.OBJD_OK)
                {
                    logger.Info("Test zakończony sukcesem");
                    return TestResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex);
            }
            finally
            {
                sG.PacketFact.SerialON = serialOn;
            }
            logger.Info("Test zakończony niepowodzeniem, brak poprawnej odpowiedzi");
            return TestResultCode.Failed;
        }
    }
}
