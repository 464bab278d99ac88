using NLog;
using SmartGas.Objects;
using System;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Puts a clock value older than 1999; the meter must refuse it with an error code.
    /// </summary>
    public class OldDateSetTest
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        public TestResultCode OldDateTest(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test ustawienia daty starszej niż 1999r.");
            var clock = sG.ObjSet.ClockObjGroup.CLOCK;
            try
            {
                clock.Value = new DateTime(1998, 12, 31, 12, 0, 0);
                Obj[] res = sG.SmartGasSender.GetResponse(new IObjBase[] { clock.PreaparePutRequest() });
                if (res != null && res.Length > 0 && res[0].LastOperation != ObjErrorCode.OBJD_OK)
                {
                    logger.Info("Test zakończony sukcesem, urządzenie odrzuciło datę: {0}", res[0].LastOperation);
                    return TestResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex);
            }
            logger.Info("Test zakończony niepowodzeniem, urządzenie przyjęło datę starszą niż 1999r. lub nie odpowiedziało");
            return TestResultCode.Failed;
        }
    }
}
