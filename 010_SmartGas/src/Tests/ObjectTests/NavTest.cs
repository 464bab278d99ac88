/*
 * Runs get, set and verify checks on the LATITUDE and LONGITUDE objects through the sender. The
 * get and set checks pass when the first returned object's LastOperation is zero, and they log any
 * exception as a failure. The verify check reuses the get and then needs both values to be zero,
 * which is what NavSetTest writes.
 */
using NLog;
using SmartGas.WinForms.HelpersUC.Base;
using System;


namespace SmartGas.Tests.ObjectTests
{
    class NavTest
    {
        protected static Logger logger = LogManager.GetCurrentClassLogger();

        public TestResultCode NavGetTest(SmartGasBase sG)
        {
            try
            {
                Objects.Obj[] obj = sG.SmartGasSender.GetResponse(new[]
                {
                    sG.ObjSet.InfoObjGroup.LATITUDE.PreapareGetRequest(),
                    sG.ObjSet.InfoObjGroup.LONGITUDE.PreapareGetRequest()
                });

                if (obj != null && obj.Length > 0)
                {
                    // Only the first returned object is checked; the second object's LastOperation
                    // is not looked at.
                    if ((ushort)obj[0].LastOperation == 0)
                    {
                        return TestResultCode.Success;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from the request are logged at Error level and turn into Failed
                // instead of propagating.
                logger.Log(LogLevel.Error, e);
            }

            return TestResultCode.Failed;
        }

        public TestResultCode NavSetTest(SmartGasBase sG)
        {
            Objects.Obj[] obj = new Objects.Obj[0];
            try
            {
                sG.ObjSet.InfoObjGroup.LATITUDE.Value = 0;
                sG.ObjSet.InfoObjGroup.LONGITUDE.Value = 0;

                obj = sG.SmartGasSender.GetResponse(new[] {
                    sG.ObjSet.InfoObjGroup.LATITUDE.PreaparePutRequest(),
                    sG.ObjSet.InfoObjGroup.LONGITUDE.PreaparePutRequest()
               });

                if (obj != null && obj.Length > 0)
                {
                    if ((ushort)obj[0].LastOperation == 0)
                    {
                        return TestResultCode.Success;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e);
            }

            return TestResultCode.Failed;
        }

        public TestResultCode NavVerifyTest(SmartGasBase sG)
        {
            // A failed get fails the check; otherwise the check relies on the get having refreshed
            // LATITUDE and LONGITUDE values.
            if (NavGetTest(sG) != TestResultCode.Success)
            {
                return TestResultCode.Failed;
            }
            // A location of exactly 0 and 0 passes; any nonzero coordinate fails, e.g. 0 and 1.
            if (sG.ObjSet.InfoObjGroup.LATITUDE.Value == 0 && sG.ObjSet.InfoObjGroup.LONGITUDE.Value == 0)
            {
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }
    }
}
