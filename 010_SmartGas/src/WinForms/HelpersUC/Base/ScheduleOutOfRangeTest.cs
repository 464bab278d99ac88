using NLog;
using SmartGas.Objects;
using System;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Reads the schedule table over the index range given to the constructor; the meter must
    /// answer OBJD_ERR_TBL_OUT_OF_RANGE.
    /// </summary>
    public class ScheduleOutOfRangeTest
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();
        private readonly ushort startIdx, stopIdx;

        public ScheduleOutOfRangeTest(ushort startIdx, ushort stopIdx)
        {
            this.startIdx = startIdx;
            this.stopIdx = stopIdx;
        }

        public TestResultCode BadScheduleArrayIdxTest(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test odczytu harmonogramów spoza zakresu {0}-{1}", startIdx, stopIdx);
            var table = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
            table.Selections = null;
            table.Selections = new TableOption[] { new TBL_ACC_IDX(startIdx, stopIdx) };
            try
            {
                Obj[] res = sG.SmartGasSender.GetResponse(new IObjBase[] { table.PreapareGetRequest() });
                if (res != null && res.Length > 0 && res[0].LastOperation == ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE)
                {
                    logger.Info("Test zakończony sukcesem");
                    return TestResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex);
            }
            logger.Info("Test zakończony niepowodzeniem, urządzenie nie zwróciło OBJD_ERR_TBL_OUT_OF_RANGE");
            return TestResultCode.Failed;
        }
    }
}
