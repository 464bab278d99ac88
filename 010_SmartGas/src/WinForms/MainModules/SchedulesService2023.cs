/*
 * Reads and writes schedule rows as ScheduleModel2023 items without keeping them. GetSchedules
 * asks for a range and builds models from the answer. Send turns the caller's models into put
 * requests and resets their change state when every answer is OK. Both work on per-call clones of
 * one template table, itself a clone of the shared schedule table taken at construction.
 * PreparePutReqests chooses between one request per changed model and one request per run of
 * consecutive indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Objects;
using SmartGas.Schedules;
using EvmeLix;
using System.IO;
using NLog;

namespace SmartGas.WinForms.MainModules
{
    public class SchedulesService2023
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private SmartGasBase sG;
        /// <summary>
        /// Template for every request; it is cloned per call and never sent or reassigned, though
        /// Send calls SaveValueState2 on it.
        /// </summary>
        private ObjTabFixed schedulesTab;

        public SchedulesService2023(SmartGasBase sb)
        {
            sG = sb;

            schedulesTab =  SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);

            foreach (var sched in schedulesTab.ObjSaved)
            {
                foreach (var obj in sched)
                {
                    obj.SaveValueState2();
                }
            }

            schedulesTab.SaveValueState2();
        }

        /// <summary>
        /// Returns null for a null or unchanged model. Otherwise it builds one row at the model's
        /// own index, carrying only the changed cells and their ids.
        /// </summary>
        private IObjBase PreparePutReqest(ScheduleModel2023 schedule)
        {
            IObjBase rv = null;
            if (schedule != null && schedule.HasChanged)
            {
                ObjTabFixed schedulesToSend = SerializerHelpers.DeepClone<ObjTabFixed>(schedulesTab);
                var changedObjects = schedule.AllObjs.Where(d => { return d.HasChanged; }).ToArray();

                schedulesToSend.PreaparePrototypeTabObjects(schedule.Index, schedule.Index, changedObjects.Select(z => z.Id).ToArray());

                schedulesToSend.ObjSaved[0] = changedObjects;

                rv = schedulesToSend.PreaparePutRequest();
            }
            return rv;
        }

        /// <summary>
        /// In full mode, the models are sorted by Index and split into runs of consecutive indexes,
        /// with one put request per run; indexes 1, 2, 3, 6, 7 give runs 1..3 and 6..7. The column
        /// ids for a run come from its last model. An empty array gives no runs and an empty
        /// result.
        /// </summary>
        private IObjBase[] PreparePutReqests(ScheduleModel2023[] schedules, bool sendOnlyChangedElements = true)
        {
            List<IObjBase> schedReqests = new List<IObjBase>();
            if (sendOnlyChangedElements)
            {
                foreach (var sched in schedules)
                {
                    IObjBase schedReq = PreparePutReqest(sched);

                    if (schedReq != null)
                    {
                        schedReqests.Add(schedReq);
                    }
                }
            }
            else
            {
                ObjTabFixed schedulesToSend = SerializerHelpers.DeepClone<ObjTabFixed>(schedulesTab);
                ScheduleModel2023[] orderedscheds = schedules
                    .OrderBy(d => { return d.Index; }).ToArray();

                //sklejamy po odpowiednie indexy - wysyłka zakresów
                int startIdx = 0;
                List<Obj[]> objs = null;

                for (int i = 0; i < orderedscheds.Length; i++)
                {
                    //jeśli to pierwsze skanie to wszystko jeszcze mamy przed sobą:)
                    if (objs == null)
                    {
                        objs = new List<Obj[]>();
                        startIdx = orderedscheds[i].Index;
                        objs.Add(orderedscheds[i].AllObjs);
                    }
                    else if (orderedscheds[i].Index == (orderedscheds[i - 1].Index + 1))
                    {
                        objs.Add(orderedscheds[i].AllObjs);
                    }
                    else // to znaczy że musimy wysłać dotychczasowe elementy i ustalic nowy początek
                    {
                        schedulesToSend.PreaparePrototypeTabObjects((ushort)startIdx, (ushort)orderedscheds[i - 1].Index,
                            orderedscheds[i - 1].AllObjs.Select(w => { return w.Id; }).ToArray());
                        schedulesToSend.ObjSaved = objs;

                        // The same clone is reshaped for each run. objs is replaced rather than
                        // cleared because the list was just handed over as ObjSaved.
                        schedReqests.Add(schedulesToSend.PreaparePutRequest());
                        objs = new List<Obj[]>();
                        startIdx = orderedscheds[i].Index;
                        objs.Add(orderedscheds[i].AllObjs);
                    }
                }
                //wysyłka ostatnich elementów
                if (objs != null)
                {
                    schedulesToSend.PreaparePrototypeTabObjects((ushort)startIdx, (ushort)orderedscheds.Last().Index,
                        orderedscheds.Last().AllObjs.Select(w => { return w.Id; }).ToArray());
                    schedulesToSend.ObjSaved = objs;
                    schedReqests.Add(schedulesToSend.PreaparePutRequest());
                    objs = null;
                }
            }
            if (schedReqests.Count <= 0)
            {
                return new IObjBase[] { };
            }
            return schedReqests.ToArray();
        }

        /// <summary>
        /// A selection is added only when a bound differs from the default 0..65535, so the default
        /// call asks for the whole table. The answer is accepted only if the first object is a
        /// fixed table with the template's Id and LastOperation 0; models are then numbered from
        /// the returned start index. Otherwise the result is null, while answerCode still carries
        /// the raw answer.
        /// </summary>
        public ScheduleModel2023[] GetSchedules(out Obj[] answerCode, ushort idxFrom = 0, ushort idxTo = ushort.MaxValue)
        {
            ScheduleModel2023[] schedsarr = null;
            ObjTabFixed schedulesToSend = SerializerHelpers.DeepClone<ObjTabFixed>(schedulesTab);
            Obj[] rv = new Obj[0];

            schedulesToSend.Selections = null;
            if (idxFrom != 0 || idxTo != ushort.MaxValue)
            {
                schedulesToSend.Selections = new TableOption[]
                {
                    new TBL_ACC_IDX(idxFrom, idxTo)
                };
            }

            //pobranie harmonogramow
            rv = sG.SmartGasSender.GetResponse(new IObjBase[] { schedulesToSend.PreapareGetRequest() });

            //przelozenie na liste
            if (rv != null && rv.Length > 0 && rv[0] is ObjTabFixed &&
                rv[0].Id == schedulesToSend.Id &&
                ((ushort)rv[0].LastOperation) == 0)
            {
                ushort startId = 0;
                int stopId = schedulesToSend.ObjSaved.Count - 1; ;

                var selections = ((rv[0] as ObjTabFixed).Selections);
                if (selections != null)
                {
                    TableOptions table = new TableOptions(selections);
                    if (table.Index != null)
                    {
                        startId = table.Index.StartIdx;
                        stopId = table.Index.StopIdx;
                    }
                }

                schedsarr = new ScheduleModel2023[(rv[0] as ObjTabFixed).ObjSaved.Count];
                // The row counter is an int; the index handed to each model is a byte, as its
                // constructor takes it.
                for (int i = 0; i < schedsarr.Length; i++)
                {
                    schedsarr[i] = new ScheduleModel2023((byte)startId, (rv[0] as ObjTabFixed).ObjSaved[i]);
                    startId++;
                }
            }

            answerCode = rv;
            return schedsarr;
        }

        /// <summary>
        /// Returns true only when requests were built and every answer is OBJD_OK. On any other
        /// outcome answerCode is set to null, even if answers came back.
        /// </summary>
        public bool Send(out Obj[] answerCode, ScheduleModel2023[] schedules, bool sendOnlyChangedElements = true)
        {
            IObjBase[] schedReqests = PreparePutReqests(schedules, sendOnlyChangedElements);

            if (schedReqests != null && schedReqests.Length > 0)
            {
                Obj[] answear = sG.SmartGasSender.GetResponse(schedReqests);
                answerCode = answear;
                if (answear != null)
                {
                    if (answear.All(z => { return z.LastOperation == ObjErrorCode.OBJD_OK; }))
                    {
                        ///najlepiej aby te obiekty byly oznaczone jako SaveValueState2, tak aby wyczyscic ich stan do innych wartosci
                        foreach (var sched in schedules)
                        {
                            foreach (var obj in sched.AllObjs)
                            {
                                obj.SaveValueState2();
                            }
                        }

                        schedulesTab.SaveValueState2();
                        return true;
                    }
                }
            }
            answerCode = null;
            return false;
        }

        public ScheduleModel2023[] ReadFromFile(Stream file)
        {
            return null;
        }

        public bool SaveToFile(ScheduleModel2023[] schedules, Stream file)
        {
            return true;
        }

    }
}
