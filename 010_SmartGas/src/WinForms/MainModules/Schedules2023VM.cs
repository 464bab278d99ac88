/*
 * Holds an editable copy of the shared schedule table for a view. From and To choose the index
 * range that Get asks for, and the SchedulesTab setter turns the copy's saved rows into
 * ScheduleModel2023 items and raises Schedules changes. Send writes either the whole copy or only
 * changed cells row by row, and resets change state on a fully OK answer. ReadFromFile and
 * ChangeScheduleIndex read a .crs04 or CSV file into a second clone of the shared table; the first
 * pastes its values into the loaded rows, while the second only compares index ranges.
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
    public class Schedules2023VM : NotificationBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private SmartGasBase sG;

        /// <summary>
        /// The working copy. Send, ReadFromFile, ChangeScheduleIndex and SaveToFile use this field
        /// directly, and only the SchedulesTab setter rebuilds Schedules from it.
        /// </summary>
        private ObjTabFixed schedulesTab;

        protected ObjTabFixed SchedulesTab
        {
            get { return schedulesTab; }
            // Each saved row becomes one model numbered from the table's index selection start, or
            // from 0 without one, so a table starting at 3 with four rows gives models 3, 4, 5 and
            // 6. The index is cast to byte for the model constructor. Null gives an empty array.
            private set
            {
                this.schedulesTab = value;
                if (value == null)
                {
                    this.Schedules = new ScheduleModel2023[0];
                }
                else
                {
                    m_Schedules = new ScheduleModel2023[value.ObjSaved.Count];
                    ushort startIdx = 0;
                    if (value.Selections != null && value.Selections.Length > 0)
                    {
                        TableOptions table = new TableOptions(value.Selections);
                        if (table.Index != null)
                        {
                            startIdx = table.Index.StartIdx;
                        }
                    }

                    for (int i = 0; i < m_Schedules.Length; i++)
                    {
                        m_Schedules[i] = new ScheduleModel2023((byte)startIdx, value.ObjSaved[i]);
                        startIdx++;
                    }
                }
                // Raised once at the end for both branches; the non-null branch fills m_Schedules
                // directly, so this is its only notification.
                OnPropertyChanged(nameof(Schedules));
            }
        }

        /// <summary>
        /// Starts at ushort.MaxValue, which PrepareObject replaces with 8 as the prototype's stop
        /// index.
        /// </summary>
        private ushort m_To = ushort.MaxValue;

        public ushort To
        {
            get
            {
                return m_To;
            }

            set
            {
                m_To = value;
                OnPropertyChanged(nameof(To));
            }
        }

        private ushort m_From =0;

        public ushort From
        {
            get
            {
                return m_From;
            }

            set
            {
                m_From = value;
                OnPropertyChanged(nameof(From));
            }
        }

        /// <summary>
        /// The range selection is set on the shared table itself, not on the working copy, before
        /// its get request is built. When the first answer is a fixed table, its returned index
        /// range overwrites From and To. The working copy is then replaced by a fresh clone of the
        /// shared table, which rebuilds Schedules.
        /// </summary>
        public Obj[] Get()
        {
            Obj[] rv = new  Obj[0];
            (sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE.Selections = null;
            (sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE.Selections = new TableOption[]
            {
                new TBL_ACC_IDX(this.From,this.To)
            };
            rv = sG.SmartGasSender.GetResponse(new IObjBase[] { (sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE.PreapareGetRequest() });
            if (rv != null && rv.Length > 0 && rv[0] is ObjTabFixed)
            {
                var selections = ((rv[0] as ObjTabFixed).Selections);
                if (selections != null)
                {
                    TableOptions table = new TableOptions(selections);
                    if (table.Index != null)
                    {
                        From = table.Index.StartIdx;
                        To = table.Index.StopIdx;
                    }
                }
                SchedulesTab = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);

            }
            return rv;
        }

        private ScheduleModel2023[] m_Schedules;

        public ScheduleModel2023[] Schedules
        {
            get
            {
                return m_Schedules;
            }
            private set
            {
                this.m_Schedules = value;
                OnPropertyChanged(nameof(this.Schedules));
            }
        }

        public bool SendAlwaysAll
        {
            get; set;
        }

        public Obj[] Send()
        {
            IObjBase[] schedReqests = null;

            // With SendAlwaysAll off, only rows with changed cells are sent, one request each;
            // with it on, the whole working copy goes in one put request.
            if (!SendAlwaysAll)
            {
                schedReqests = PreapareObjPutReqests(schedulesTab.ObjSaved);
            }
            else
            {
                schedReqests = new IObjBase[] { schedulesTab.PreaparePutRequest() };
            }
            if (schedReqests != null && schedReqests.Length > 0)
            {
                Obj[] answear = sG.SmartGasSender.GetResponse(schedReqests);

                if (answear != null)
                {
                    // Change state is reset only when every answer is OBJD_OK; a partial failure
                    // leaves every cell as it was. A null answer is returned as is.
                    if (answear.All(z => { return z.LastOperation == ObjErrorCode.OBJD_OK; }))
                    {
                        ///najlepiej aby te obiekty byly oznaczone jako SaveValueState2, tak aby wyczyscic ich stan do innych wartosci
                        foreach (var sched in schedulesTab.ObjSaved)
                        {
                            foreach (var obj in sched)
                            {
                                obj.SaveValueState2();
                            }
                        }
                        schedulesTab.SaveValueState2();
                    }
                }
                return answear;
            }

            // Reached when there is nothing to send, including when no row has a changed cell.
            throw new ExceptionNoDataToSend();
        }

        /// <summary>
        /// Applies each schedule-table request from the file to a clone of the shared table and
        /// returns at the first one that executes OK. File and loaded ranges default to 0..rows-1
        /// unless an index selection gives them; a loaded stop of 65535 becomes rows plus start.
        /// The out values are the union: loaded 0..7 and file 2..10 give 0 and 10, and the result
        /// is true because the file reaches past 7. With no such request, the outputs are 0 and
        /// 65535 and the result is false.
        /// </summary>
        public bool ChangeScheduleIndex(string fname, out int startIdx, out int stopIdx)
        {
            IObjBase[] arr = null;

            if (Path.GetExtension(fname.ToLower()) == @".crs04")
            {
                Crs04FileService loader = new Crs04FileService();
                arr = CRS04ConfigFile.GetReqests(loader.Read(fname).Data, sG.ObjSet);
            }
            else
            {

                arr = new SmartGasSender.RequestLoaderCSV(sG.ObjSet).LoadRequests(fname);
            }

            if (arr != null && arr.Length > 0)
            {
                ObjTabFixed newSchedules = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);
                foreach (var t in arr)
                {
                    if (t.Header.Id == (sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE.Id)
                    {
                        if ((ushort)newSchedules.ExecuteResponse(t, true) == (ushort)ObjErrorCode.OBJD_OK)
                        {
                            ushort startIdxW = 0;
                            ushort stopIdxW = (ushort)(newSchedules.ObjSaved.Count - 1);
                            TableOptions table = new TableOptions(newSchedules.Selections);
                            if (table.Index != null)
                            {
                                startIdxW = table.Index.StartIdx;
                                stopIdxW = table.Index.StopIdx;
                            }

                            ushort startIdxRo = 0;
                            ushort stopIdxRo = (ushort)(schedulesTab.ObjSaved.Count - 1);
                            TableOptions table2 = new TableOptions(schedulesTab.Selections);
                            if (table2.Index != null)
                            {
                                startIdxRo = table2.Index.StartIdx;
                                stopIdxRo = table2.Index.StopIdx;
                            }
                            if (stopIdxRo == 65535)
                                stopIdxRo = (ushort)(schedulesTab.ObjSaved.Count + startIdxRo);

                            startIdx = Math.Min(startIdxRo, startIdxW);
                            stopIdx = Math.Max(stopIdxRo, stopIdxW);

                            if (startIdxW < startIdxRo || stopIdxW > stopIdxRo)
                            {
                                return true; //to sprawdzenie tylko inforamcyjne czy sa roznice miedzy zakresami
                            }
                            return false;
                        }
                    }
                }


            }
            startIdx = 0;
            stopIdx = ushort.MaxValue;
            return false;
        }

        /// <summary>
        /// Builds one put request per row with any changed cell, reusing one clone of the shared
        /// table. Each pass clears the clone's selection and rows, makes a one-row prototype at the
        /// row's device index, and puts the row in. The device index is the row position plus the
        /// working copy's start, so with start 4 a change in row 2 is sent for index 6. A fully
        /// changed row passes no id list; a partly changed row passes only the changed ids and
        /// cells.
        /// </summary>
        private IObjBase[] PreapareObjPutReqests(List<Obj[]> objSaved)
        {
            List<IObjBase> requsts = new List<IObjBase>();

            ObjTabFixed schedulesToSend = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);
            ushort startIdxRo = 0;
            if (this.schedulesTab.Selections != null && this.schedulesTab.Selections.Length > 0)
            {
                TableOptions table2 = new TableOptions(this.schedulesTab.Selections);
                if (table2.Index != null)
                {
                    startIdxRo = table2.Index.StartIdx;
                }
            }

            for (ushort i = 0; i < objSaved.Count; i++)
            {
                schedulesToSend.Selections = null;
                schedulesToSend.ObjSaved.Clear();
                if (objSaved[i].All(z => { return z.HasChanged; })) // wystarczy wyslac wtedy zakres
                {
                    schedulesToSend.PreaparePrototypeTabObjects((ushort)(i + startIdxRo), (ushort)(i + startIdxRo), null);
                    schedulesToSend.ObjSaved[0] = objSaved[i];
                }
                else if (objSaved[i].Any(z => { return z.HasChanged; }))
                {
                    schedulesToSend.PreaparePrototypeTabObjects(
                        (ushort)(i + startIdxRo), (ushort)(i + startIdxRo),
                        objSaved[i].Where(z => { return z.HasChanged; }).Select(z => { return z.Id; }).ToArray());
                    schedulesToSend.ObjSaved[0] = objSaved[i].Where(z => { return z.HasChanged; }).ToArray();
                }
                else
                {
                    //opcja nie się nie zmienia
                    continue;
                }

                requsts.Add(schedulesToSend.PreaparePutRequest());
            }


            if (requsts.Count <= 0)
            {
                return new IObjBase[] { };
            }
            return requsts.ToArray();
        }
        public void ReadFromFile(string fileName)
        {
            IObjBase[] arr = null;
            if (Path.GetExtension(fileName.ToLower()) == @".crs04")
            {
                Crs04FileService loader = new Crs04FileService();
                arr = CRS04ConfigFile.GetReqests(loader.Read(fileName).Data, sG.ObjSet);
            }
            else
            {

                arr = new SmartGasSender.RequestLoaderCSV(sG.ObjSet).LoadRequests(fileName);
            }

            if (arr != null && arr.Length > 0)
            {
                ObjTabFixed newSchedules = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);
                foreach (var t in arr)
                {
                    if (t.Header.Id == (sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE.Id)
                    {
                        if ((ushort)newSchedules.ExecuteResponse(t, true) == (ushort)ObjErrorCode.OBJD_OK)
                        {
                            ushort startIdxW = 0;
                            ushort stopIdxW = (ushort)(newSchedules.ObjSaved.Count - 1);
                            TableOptions table = new TableOptions(newSchedules.Selections);
                            if (table.Index != null)
                            {
                                startIdxW = table.Index.StartIdx;
                                stopIdxW = table.Index.StopIdx;
                            }

                            ushort startIdxRo = 0;
                            ushort stopIdxRo = (ushort)(schedulesTab.ObjSaved.Count - 1);
                            TableOptions table2 = new TableOptions(schedulesTab.Selections);
                            if (table2.Index != null)
                            {
                                startIdxRo = table2.Index.StartIdx;
                                stopIdxRo = table2.Index.StopIdx;
                            }

                            // File index i maps to working row i - startIdxRo and file row i -
                            // startIdxW, so with loaded start 2 and file start 4, index 5 copies
                            // file row 1 into working row 3.
                            for (int i = startIdxW; i <= stopIdxW; i++)
                            {
                                // Skips file indexes outside the loaded rows, so a file running
                                // past the range is cut off and not appended.
                                if (stopIdxRo - i < 0 || i - startIdxRo < 0 ||  schedulesTab.ObjSaved.Count <= i - startIdxRo) continue;

                                // The column count comes from ObjToSave, and values are copied
                                // cell by cell through RawValue. The table is flagged
                                // ForceHasChanged once any cell is copied.
                                for (int j = 0; j < schedulesTab.ObjToSave.Length; j++)
                                {
                                    schedulesTab.ObjSaved[i - startIdxRo][j].RawValue = newSchedules.ObjSaved[i - startIdxW][j].RawValue;
                                    schedulesTab.ForceHasChanged = true;
                                }
                            }
                        }

                    }
                }


            }
            // Reassigned even when nothing was read, which rebuilds Schedules from the working
            // copy.
            this.SchedulesTab = schedulesTab;
        }

        /// <summary>
        /// Replaces the working copy with a fresh clone shaped as a prototype from From to To, or
        /// to 8 while To is still ushort.MaxValue, then rebuilds Schedules. Unlike the constructor,
        /// it does not call SaveValueState2.
        /// </summary>
        public void PrepareObject()
        {
            schedulesTab = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);
            schedulesTab.PreaparePrototypeTabObjects(this.From, this.To == ushort.MaxValue ? (ushort)8 : this.To, null);
            this.SchedulesTab = schedulesTab;
        }

        /// <summary>
        /// Writes the working copy as it stands, including unsent edits, through SaveObjToCsv.
        /// </summary>
        public void SaveToFile(string fileName)
        {

            SmartGas.WinForms.UI.Master.SaveObjToCsv sv = new WinForms.UI.Master.SaveObjToCsv();
            sv.SaveComplexObj(schedulesTab, fileName);
        }
        /// <summary>
        /// Clones the shared table and calls SaveValueState2 on every cell and on the table, the
        /// same reset Send applies after a fully OK answer. Only then does the setter build
        /// Schedules.
        /// </summary>
        public Schedules2023VM(SmartGasBase sg)
        {
            this.sG = sg;
            schedulesTab = SerializerHelpers.DeepClone<ObjTabFixed>((sG.ObjSet as CRS04ObjSet).CRS04Temp2Group.SCHEDULE_TABLE);

            foreach (var sched in schedulesTab.ObjSaved)
            {
                foreach (var obj in sched)
                {
                    obj.SaveValueState2();
                }
            }

            schedulesTab.SaveValueState2();
            SchedulesTab = schedulesTab;
        }
    }
}
