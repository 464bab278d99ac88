using System;
using NLog;
using SmartGas.Objects;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Base
{
    /// <summary>
    /// Writes schedules over rows startIdx..stopIdx, past the end of the device's table; the device
    /// must refuse them with OBJD_ERR_TBL_OUT_OF_RANGE.
    /// </summary>
    public class ScheduleOutOfRangeTest
    {
        static Logger logger = LogManager.GetCurrentClassLogger();
        readonly ushort startIdx, stopIdx;

        public ScheduleOutOfRangeTest(ushort startIdx, ushort stopIdx)
        {
            this.startIdx = startIdx;
            this.stopIdx = stopIdx;
        }

        public TestResultCode BadScheduleArrayIdxTest(SmartGasBase sG)
        {
            var table = EvmeLix.SerializerHelpers.DeepClone(sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE);
            table.PreaparePrototypeTabObjects(startIdx, stopIdx);
            Obj[] res = sG.SmartGasSender.GetResponse(table.PreaparePutRequest());
            if (res != null && res.Length > 0 && res[0].LastOperation == ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE)
                return TestResultCode.Success;
            logger.Info("Urządzenie nie zgłosiło błędu zakresu tabeli");
            return TestResultCode.Failed;
        }
    }

    /// <summary>
    /// Sets the clock to a date before 1999; the device must refuse it and keep its clock.
    /// </summary>
    public class OldDateSetTest
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        public TestResultCode OldDateTest(SmartGasBase sG)
        {
            var clock = EvmeLix.SerializerHelpers.DeepClone(sG.ObjSet.ClockObjGroup.CLOCK);
            clock.Value = new DateTime(1998, 12, 31, 12, 0, 0);
            Obj[] res = sG.SmartGasSender.GetResponse(clock.PreaparePutRequest());
            if (res != null && res.Length > 0 && res[0].LastOperation != ObjErrorCode.OBJD_OK)
                return TestResultCode.Success;
            logger.Info("Urządzenie przyjęło datę sprzed 1999 r.");
            return TestResultCode.Failed;
        }
    }

    /// <summary>
    /// Reads the clock in an encrypted packet that carries no serial number; the device must
    /// answer it.
    /// </summary>
    public class PackageLayerTest
    {
        public TestResultCode EncrytedRqstWOSerialNmbr(SmartGasBase sG)
        {
            bool serialOn = sG.PacketFact.SerialON, encryptionOn = sG.PacketFact.EncryptionON;
            try
            {
                sG.PacketFact.SerialON = false;
                sG.PacketFact.EncryptionON = true;
                Obj[] res = sG.SmartGasSender.GetResponse(sG.ObjSet.ClockObjGroup.CLOCK.PreapareGetRequest());
                return res != null && res.Length > 0 && res[0].LastOperation == ObjErrorCode.OBJD_OK ? TestResultCode.Success : TestResultCode.Failed;
            }
            finally
            {
                sG.PacketFact.SerialON = serialOn;
                sG.PacketFact.EncryptionON = encryptionOn;
            }
        }
    }
}
