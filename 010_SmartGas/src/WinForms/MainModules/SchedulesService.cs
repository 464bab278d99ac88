/*
 * Reads and writes the device's schedule table as ScheduleModel rows. It keeps its own clone of
 * the object set's schedule table as a template for every request. GetSchedules builds a get
 * request for an index range and turns the returned rows into models. Send turns models into put
 * requests, either one per changed schedule or one per run of consecutive indexes, and sends them.
 * Send records the current values as saved only when every answer is OBJD_OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using SmartGas.Objects;
using SmartGas.Schedules;
using NLog;
using System.IO;
using SmartGas.WinForms.UI.Master;


namespace SmartGas.WinForms.MainModules
{
    public class SchedulesService
    {
        private SmartGasBase sG;
        /// <summary>
        /// Template that is cloned again for each request, so building one request does not alter
        /// the selections or rows of another.
        /// </summary>
        private ObjTabFixed schedulesTab;

        static Logger logger = LogManager.GetCurrentClassLogger();

        public SchedulesService(SmartGasBase sb)
        {
            sG = sb;
            // Works on a DeepClone of the object set's table. The SaveValueState2 calls on every
            // cell and on the table match what Send repeats after a successful write.
            schedulesTab = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();

            foreach (var order in schedulesTab.ObjSaved)
            {
                foreach (var obj in order)
                {
                    obj.SaveValueState2();
                }
            }
            schedulesTab.SaveValueState2();

        }

        IObjBase PreparePutReqest(ScheduleModel schedule)
        {
            // Null means no request: the schedule is null or reports no change, and
            // PreparePutReqests drops such entries.
            IObjBase result = null;

            if (schedule != null && schedule.HasChanged)
            {
                ObjTabFixed clone = (ObjTabFixed)schedulesTab.DeepClone();
                var changedObjs = schedule.AllObjs.Where(d=>d.HasChanged).ToArray();
                // Builds a one-row prototype at the schedule's own index holding only the changed
                // columns, then fills row 0 with those objects. For example, a schedule at index 3
                // with two changed cells yields a put for row 3..3 with just those two cells.
                clone.PreaparePrototypeTabObjects(schedule.Index, schedule.Index, changedObjs.Select((z) => { return z.Id; }).ToArray());

                clone.ObjSaved[0] = changedObjs;
                result = clone.PreaparePutRequest();
            }

            return result;
        }

        IObjBase[] PreparePutReqests(ScheduleModel[] schedules, bool sendOnlyChangedElements = true)
        {
            List<IObjBase> result = new List<IObjBase>();

            if (sendOnlyChangedElements)
            {
                foreach (var sch in schedules)
                {
                    IObjBase toadd = PreparePutReqest(sch);
                    if (toadd != null)
                        result.Add(toadd);
                }
            }
            else
            {
                ObjTabFixed clone = (ObjTabFixed)schedulesTab.DeepClone();
                //Posortowanie tablic
                ScheduleModel[] allSorted = schedules.OrderBy((d) => { return d.Index; }).ToArray();
                // Sorted schedules are split into runs of consecutive indexes, and each run is
                // sent as one range request. For example, indexes 0,1,2,5,6 give requests for 0..2
                // and 5..6. A repeated index, as in 2,2, is not previous+1, so it starts a new
                // run.
                int startIdx = 0;
                List<Obj[]> objs = null;
                for (int i = 0; i < allSorted.Length; i++)
                {
                    if (objs == null)
                    {
                        
                        objs = new List<Obj[]>();
                        startIdx = allSorted[i].Index;
                        objs.Add(allSorted[i].AllObjs);
                    }
                    else if (allSorted[i].Index == allSorted[i - 1].Index + 1)
                        objs.Add(allSorted[i].AllObjs);
                    else
                    {
                        // Closes the previous run when a gap appears. The column ids come from the
                        // run's last schedule, so every schedule in a run is sent with that one
                        // column list.
                        clone.PreaparePrototypeTabObjects((ushort)startIdx, allSorted[i - 1].Index,
                            allSorted[i - 1].AllObjs.Select((w)=>{return w.Id;}).ToArray()) ;
                        clone.ObjSaved = objs;
                        result.Add(clone.PreaparePutRequest());
                        objs = new List<Obj[]>();
                        startIdx = allSorted[i].Index;
                        objs.Add(allSorted[i].AllObjs);
                    }
                }

                // Flushes the final run. objs is still null only when schedules is empty, which
                // produces no request.
                if (objs != null)
                {
                    clone.PreaparePrototypeTabObjects((ushort)startIdx, allSorted.Last().Index,
                        allSorted.Last().AllObjs.Select((w) => { return w.Id; }).ToArray());
                    clone.ObjSaved = objs;
                    result.Add(clone.PreaparePutRequest());
                    objs = null;
                }

            }

            // Callers get an empty array rather than null when nothing was prepared.
            if (result.Count > 0)
                return result.ToArray();
            else
                return new IObjBase[] { };

        }

        /// <summary>
        /// Pobieranie Harmonogramów z tablicy od ... do ...
        /// </summary>
        public ScheduleModel[] GetSchedules(out Obj[] answerCode, ushort idxFrom = 0, ushort idxTo = 65535)
        {
            ScheduleModel[] result = null;



            ObjTabFixed clone = (ObjTabFixed)schedulesTab.DeepClone();
            Obj[] objs = new Obj[] { };


            clone.Selections = null;
            // The full 0..65535 range is the default and is requested without any selection. Any
            // narrower range adds an index selection.
            if (idxFrom != 0 || idxTo != 65535)
            {
                clone.Selections = new TableOption[] { new TBL_ACC_IDX(idxFrom, idxTo) };
            }

            objs = sG.SmartGasSender.GetResponse(new IObjBase[] { clone.PreapareGetRequest() });

            // The answer is accepted only if the first one is a table with the requested id and an
            // OBJD_OK status. Otherwise the method returns null.
            if (objs != null && objs.Length > 0 && objs[0] is ObjTabFixed && objs[0].Id == clone.Id && objs[0].LastOperation == ObjErrorCode.OBJD_OK)
            {
                ushort startIdx = 0;

                // Rows are numbered from the answer's own index selection, falling back to 0 when
                // it has none.
                TableOption[] selections = ((ObjTabFixed)objs[0]).Selections;
                if (selections != null)
                {
                    var options = new TableOptions(selections);
                    if (options.Index != null)
                    {
                        
                        startIdx = options.Index.StartIdx;

                    }
                }
     
                result = new ScheduleModel[((ObjTabFixed)objs[0]).ObjSaved.Count];

                // A byte start index means that a row index above 255 wraps around.
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new ScheduleModel((byte)startIdx, ((ObjTabFixed)objs[0]).ObjSaved[i]);
                    startIdx++;
                }
            }
            // The raw answers go back to the caller whether or not they were accepted, so a
            // failure can be inspected.
            answerCode = objs;
            return result;
        }

        public bool  Send(out Obj[] answerCode, ScheduleModel[] schedules, bool sendOnlyChangedElements = true)
        {

            IObjBase[] toSend = PreparePutReqests(schedules, sendOnlyChangedElements);
            // When there is nothing to send, for example because no schedule changed, the method
            // returns false with a null answerCode.
            if (toSend != null && toSend.Length > 0)
            {
                Obj[] answers = sG.SmartGasSender.GetResponse(toSend);
                answerCode = answers;
                if (answers != null)
                {
                    // All is also true for an empty answer array, which counts as success here.
                    if (answers.All((z) => { return z.LastOperation == ObjErrorCode.OBJD_OK; }))
                    {
                        //Sukces!!
                        foreach (ScheduleModel sch in schedules)
                        {
                            // Every schedule passed in is re-baselined, including ones that were
                            // not part of any request.
                            foreach (var o in sch.AllObjs)
                                o.SaveValueState2();
                        }
                        schedulesTab.SaveValueState2();

                        return true;

                    }
                        
                }
            }
            // Also reached when answers came back but not all were OK, so answerCode is null in
            // every failing case.
            answerCode = null;
            return false;
        }

        public ScheduleModel[] ReadFromFile(Stream file)
        {
            return null;
        }

        public bool SaveToFile(ScheduleModel[] schedules, Stream file)
        {
            return true;
        }




    }
}
