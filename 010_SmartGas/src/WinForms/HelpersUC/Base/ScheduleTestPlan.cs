/*
 * Provides a chain of schedule-table checks against a device, each a method taking SmartGasBase
 * and returning a TestResultCode, in the shape test steps can wrap. The methods share state
 * through fields: ReadTest snapshots the first table it reads into firstSchedules, reads update
 * lastGetAnswer, and puts record the sent table in putRequestAnswer. Call order matters, because
 * most methods read firstSchedules.Selections and so need an earlier successful read.
 * SelectiveReadTest replaces that snapshot with a single-row, two-column read, which
 * SelectiveSetupTest and VerifySelectiveReadTest then rely on.
 */
using SmartGas;
using SmartGas.Objects;
using SmartGas.Schedules;
using System.Collections.Generic;
using System;
using System.Linq;
using EvmeLix;
namespace SmartGas.WinForms.HelpersUC.Base
{
    public class ScheduleTestPlan
    {
        /// <summary>
        /// Requests the table with only an index range of 0..65535 and no column selection. Returns
        /// the raw response, or an empty array if sending throws. lastGetAnswer is updated only
        /// when the first element is an ObjTabFixed; otherwise it keeps the previous answer.
        /// </summary>
        public Obj[] ReadScheduleWOColumns(SmartGasBase sG)
        {
            logger.Info("Odczyt wszystkich harmonogramów bez definiowania kolumn");
            Obj[] res = new Obj[0];
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = null;
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = new TableOption[]
            {
                new TBL_ACC_IDX(0, 65535)
            };
            try
            {
                res = sG.SmartGasSender.GetResponse(new IObjBase[] { sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreapareGetRequest() });
                if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                {
                    lastGetAnswer = res[0] as ObjTabFixed;
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex);
            }
            return res;
        }

        /// <summary>
        /// Because of firstRead, only the first successful call captures the snapshot. Later calls
        /// leave firstSchedules untouched, so ReadTest2 and SetOriginalData still compare against
        /// or restore the original table. The deep clone keeps the snapshot independent of later
        /// changes to the response object.
        /// </summary>
        public TestResultCode ReadTest(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test odczytu harmonogramów");
            var res = ReadScheduleWOColumns(sG);

            if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
            {
                var objTab = res[0] as ObjTabFixed;
                if (firstRead)
                {
                    firstRead = false;
                    firstSchedules = EvmeLix.SerializerHelpers.DeepClone(objTab);
                }
                logger.Info("Test zakończony sukcesem");
                return TestResultCode.Success;
            }
            logger.Info("Test zakończony niepowodzeniem, nie otrzymano odpowiedzi lub odpowiedź jest niepoprawna");
            return TestResultCode.Failed;
        }

        /// <summary>
        /// Passes when the snapshot's selections contain an index range ending at 65535, the stop
        /// index that ReadScheduleWOColumns requested.
        /// </summary>
        public TestResultCode VerifyTest1(SmartGasBase arg)
        {
            logger.Info("Rozpoczęto test weryfikacji otrzymanych danych");
            var tableOpions = firstSchedules.Selections;
            if (tableOpions != null)
            {
                var lS = new TableOptions(tableOpions);
                if (lS.Index != null && lS.Index.StopIdx == 65535)
                {
                    logger.Info("Test zakończony sukcesem");
                    return TestResultCode.Success;
                }
            }
            logger.Info("Test zakończony niepowodzeniem, brak selekcji lub nie poprawne indeksy");
            return TestResultCode.Failed;
        }

        /// <summary>
        /// Reuses the snapshot's index range, resets every row currently held in
        /// SCHEDULE_TABLE.ObjSaved, and sends the table back with a put request.
        /// </summary>
        public TestResultCode CleanupTest(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test czyszczenia harmonogramów");
            var tableOpions = firstSchedules.Selections;
            if (tableOpions != null)
            {
                var tbl_s = new TableOptions(tableOpions);
                if (tbl_s.Index != null)
                {
                    var data = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
                    Obj[] res = new Obj[0];

                    data.Selections = null;
                    data.Selections = new TableOption[]
                    {
                new TBL_ACC_IDX(tbl_s.Index.StartIdx, tbl_s.Index.StopIdx)
                    };

                    for (int i = 0; i < data.ObjSaved.Count; i++)
                    {

                        // The row number is StartIdx plus the loop position, cast to byte: with
                        // StartIdx 0 the third row gets number 2, and numbers above 255 wrap
                        // around.
                        var n = new ScheduleModel((byte)(tbl_s.Index.StartIdx + i), data.ObjSaved[i]);
                        n.Reset();
                    }

                    try
                    {
                        res = sG.SmartGasSender.GetResponse(new IObjBase[]
                            {
                        sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreaparePutRequest(),
                            });
                        if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                        {
                            logger.Info("Test zakończony sukcesem");
                            return TestResultCode.Success;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(NLog.LogLevel.Error, ex);
                    }

                }
            }
            logger.Info("Test zakończony niepowodzeniem, brak selekcji lub nie poprawne indeksy");
            return TestResultCode.Failed;
        }

        /// <summary>
        /// State carried between test methods: firstSchedules is the reference snapshot,
        /// lastGetAnswer the latest successful read, and putRequestAnswer the table from the last
        /// accepted put.
        /// </summary>
        ObjTabFixed firstSchedules = null;
        ObjTabFixed lastGetAnswer = null;
        ObjTabFixed putRequestAnswer = null;
        private bool firstRead = true;
        /// <summary>
        /// Static, so every instance writes to the same logger.
        /// </summary>
        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Writes a distinct time into each row, advancing one minute per row from 9:10, sets each
        /// row's Command, and sends the table with a put request.
        /// </summary>
        public TestResultCode SetupComplexScheduleTest(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test ustawienia złożonych harmonogramów");
            var tableOpions = firstSchedules.Selections;
            if (tableOpions != null)
            {
                var tbl_s = new TableOptions(tableOpions);
                if (tbl_s.Index != null)
                {
                    var data = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
                    Obj[] res = new Obj[0];

                    data.Selections = null;
                    data.Selections = new TableOption[]
                    {
                new TBL_ACC_IDX(tbl_s.Index.StartIdx, tbl_s.Index.StopIdx)
                    };

                    byte hour = 9;
                    byte minute = 10;
                    for (int i = 0; i < data.ObjSaved.Count; i++)
                    {

                        var n = new ScheduleModel((byte)(tbl_s.Index.StartIdx + i), data.ObjSaved[i])
                        {
                            IsLocalTime = true
                        };
                        // Rollover happens before assignment: row 49 gets 9:59, minute then
                        // reaches 60, and row 50 gets 10:00.
                        if (minute > 59)
                        {
                            hour++;
                            if (hour > 24)
                            {
                                hour = 0;
                            }
                            minute = 0;
                        }
                        n.Hour = hour;
                        n.Minute = minute;
                        n.Command = "0511";
                        minute++;
                    }

                    try
                    {
                        logger.Info("Wysłanie harmonogramów");
                        res = sG.SmartGasSender.GetResponse(new IObjBase[]
                            {
                        sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreaparePutRequest(),
                            });
                        if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                        {
                            // Stores the sent table object rather than the response, so
                            // VerifyTest2 can compare a read with what was written.
                            putRequestAnswer = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
                            logger.Info("Test zakończony sukcesem");
                            return TestResultCode.Success;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(NLog.LogLevel.Error, ex);
                    }
                }
            }
            logger.Info("Test nie powiódł się");
            return TestResultCode.Failed;
        }

        public TestResultCode VerifyTest2(SmartGasBase sG)
        {
            logger.Info("Rozpoczęto test weryfikujący");
            // Both fields must be set, and the two tables' ValueStr strings must be equal.
            if (lastGetAnswer != null && putRequestAnswer != null && lastGetAnswer.ValueStr.Equals(putRequestAnswer.ValueStr))
            {
                logger.Info("Test zakończony sukcesem");
                return TestResultCode.Success;
            }
            logger.Info("Test nie powiódł się, nie otrzymano odpowiedzi na zlecenie get lub put, albo otrzymany harmonogram nie jest zgodny z harmonogramem wysłanym");
            return TestResultCode.Failed;
        }

        /// <summary>
        /// Restores both the selection and the rows captured by ReadTest and puts them back; on
        /// success, putRequestAnswer refers to the restored table.
        /// </summary>
        public TestResultCode SetOriginalData(SmartGasBase sG)
        {
            try
            {
                logger.Info("Rozpoczęto przywracanie oryginalnego harmonogramu");
                sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = firstSchedules.Selections;
                sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.ObjSaved = firstSchedules.ObjSaved;
                var res = sG.SmartGasSender.GetResponse(new IObjBase[]
                            {
                            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreaparePutRequest(),
                            });
                if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                {
                    putRequestAnswer = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
                    logger.Info("Test zakończony sukcesem");
                    return TestResultCode.Success;
                }
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex);
            }
            logger.Info("Test zakończony nie powodzeniem, nie udało się przywrócić oryginalnych danych");
            return TestResultCode.Failed;
        }

        /// <summary>
        /// Reads the whole table again and passes when its text equals the snapshot's. If the read
        /// fails, lastGetAnswer keeps its previous value, and that older value is what gets
        /// compared.
        /// </summary>
        public TestResultCode ReadTest2(SmartGasBase sG)
        {
            ReadScheduleWOColumns(sG);

            if (firstSchedules.ValueStr.Equals(lastGetAnswer.ValueStr))
            {
                return TestResultCode.Success;
            }

            return TestResultCode.Failed;
        }

        /// <summary>
        /// Limits the request to row 5 and to the two given columns, in the given order. Returns
        /// the response, or an empty array when sending throws.
        /// </summary>
        public Obj[] ReadScheduleWithColumns(SmartGasBase sG, ushort col1, ushort col2)
        {
            Obj[] res = new Obj[0];

            var cols = new ushort[] { col1, col2 };
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = null;
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = new TableOption[]
            {
                new TBL_ACC_IDX(5, 5),
                new TBL_ACC_COLS(cols)
            };
            try
            {
                res = sG.SmartGasSender.GetResponse(new IObjBase[] { sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreapareGetRequest() });
                if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                {
                    lastGetAnswer = res[0] as ObjTabFixed;
                }
                return res;
            }
            catch (Exception ex)
            {
                logger.Log(NLog.LogLevel.Error, ex);
            }
            return res;
        }

        /// <summary>
        /// Clears the snapshot first so that the column-restricted answer from this read becomes
        /// firstSchedules, which the later selective steps inspect. A failed read leaves
        /// firstSchedules null.
        /// </summary>
        public TestResultCode SelectiveReadTest(SmartGasBase sG)
        {
            firstSchedules = null;
            var res = ReadScheduleWithColumns(sG, sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id, sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id);

            if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
            {
                if (firstSchedules == null)
                {
                    firstSchedules = res[0] as ObjTabFixed;
                }
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }

        public TestResultCode VerifySelectiveReadTest(SmartGasBase sG)
        {
            var tableOrder = firstSchedules.Selections;
            if (tableOrder != null)
            {
                // The selection with code 3 is treated as the column list. The check passes only
                // if it names exactly the year and hour columns, in either order.
                if (tableOrder.Select(s => s.Code).Contains((byte)3))
                {
                    var first = tableOrder.Where(s => s.Code == 3).First() as TBL_ACC_COLS;
                    if (first.Columns.Count() == 2)
                    {
                        if (first.Columns.Contains(sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id) &&
                            first.Columns.Contains(sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id))
                        {
                            return TestResultCode.Success;
                        }
                    }
                }
            }
            return TestResultCode.Failed;
        }

        /// <summary>
        /// Uses the index selection from SelectiveReadTest's answer only as a precondition. The put
        /// targets row 5 with the hour and year columns, and a freshly created ObjSaved holds one
        /// row with hour 22 and year 19.
        /// </summary>
        public TestResultCode SelectiveSetupTest(SmartGasBase sG)
        {
            var tableOpions = firstSchedules.Selections;
            if (tableOpions != null)
            {
                var tbl_s = new TableOptions(tableOpions);
                if (tbl_s.Index != null)
                {
                    var data = sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE;
                    Obj[] res = new Obj[0];

                    ushort[] cols = new ushort[] { sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id, sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id };
                    data.Selections = null;
                    data.Selections = new TableOption[]
                    {
                    new TBL_ACC_IDX(5, 5),
                    new TBL_ACC_COLS(cols)
                    };
                    var listTo = new List<Obj[]>();
                    data.ObjSaved = listTo;

                    sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Value = 19;
                    sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Value = 22;
                    data.ObjSaved.Add(new Obj[]
                    {
                        sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR,
                        sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR
                    });

                    try
                    {
                        res = sG.SmartGasSender.GetResponse(new IObjBase[]
                            {
                        sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreaparePutRequest(),
                            });
                        if (res != null && res.Length > 0 && res[0] is ObjTabFixed)
                        {
                            return TestResultCode.Success;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(NLog.LogLevel.Error, ex);
                    }
                }
            }
            return TestResultCode.Failed;
        }

        public TestResultCode VerifySelectiveReadTestInOrder(SmartGasBase sG)
        {
            var res = ReadScheduleWithColumns(sG, sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id, sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id);

            // Values are looked up by Id in ObjToSave, so the check does not depend on column
            // order; "19" and "22" are the values SelectiveSetupTest wrote.
            if (lastGetAnswer.ObjToSave.Where(w => w.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id).FirstOrDefault().ValueStr == "19"
                && lastGetAnswer.ObjToSave.Where(w => w.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id).FirstOrDefault().ValueStr == "22")
            {
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }

        public TestResultCode VerifySelectiveReadTestInChangedOrder(SmartGasBase sG)
        {
            // Same check as VerifySelectiveReadTestInOrder, but with the hour column requested
            // first, so both request orders are covered.
            var res = ReadScheduleWithColumns(sG, sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id, sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id);

            if (lastGetAnswer.ObjToSave.Where(w => w.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_YEAR.Id).FirstOrDefault().ValueStr == "19"
                && lastGetAnswer.ObjToSave.Where(w => w.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_HOUR.Id).FirstOrDefault().ValueStr == "22")
            {
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }

        /// <summary>
        /// The return value of SetOriginalData is not used. The outcome is judged from
        /// putRequestAnswer, which holds the table from the last successful put, and from its
        /// LastOperation being 0.
        /// </summary>
        public TestResultCode BringBackScheduleTest(SmartGasBase sG)
        {
            SetOriginalData(sG);
            if (putRequestAnswer != null && putRequestAnswer.LastOperation == 0)
            {
                return TestResultCode.Success;
            }
            return TestResultCode.Failed;
        }
    }
}
