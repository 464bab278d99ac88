/*
 * View model over the device's schedule table. It keeps a working clone of the object set's
 * schedule table in schedulesTab and mirrors it as ScheduleModel rows in Schedules. Every
 * replacement of the table goes through the private SchedulesTab setter, which rebuilds the rows
 * and raises the change notification. Get reads the From..To range from the device, and Send
 * writes either the changed cells or the whole table. ReadFromFile merges rows from a .crs04 or
 * CSV file, and ChangeScheduleIndex compares a file's range with the loaded one. Send records
 * saved values only after every answer is OBJD_OK.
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
    public class SchedulesVM : NotificationBase
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        private SmartGasBase sG;
        private ObjTabFixed schedulesTab;
        /// <summary>
        /// 65535 together with From 0 is the unbounded default. PrepareObject and
        /// ChangeScheduleIndex treat a stop of 65535 specially.
        /// </summary>
        private ushort m_To = 65535;


        private ushort m_From = 0;

        public Obj[] Get()
        {
            Obj[] result = new Obj[] { };


            // Sets the range on the object set's shared table, not on a clone, and always sends an
            // index selection, even for the default 0..65535.
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections = null;
            sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Selections =
                new TableOption[] { new TBL_ACC_IDX(this.From, this.To) };
            result = sG.SmartGasSender.GetResponse(new IObjBase[] { 
                sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.PreapareGetRequest() });


            // Unlike SchedulesService.GetSchedules, only the type of the first answer is checked
            // here, not its id or status.
            if (result != null && result.Length > 0 && result[0] is ObjTabFixed)
            {
                TableOption[] selections = ((ObjTabFixed)result[0]).Selections;
                if (selections != null)
                {
                    var options = new TableOptions(selections);
                    if (options.Index != null)
                    {
                        // From and To take the range the device reported, so the bound properties
                        // show what was actually returned.
                        this.From = options.Index.StartIdx;
                        this.To = options.Index.StopIdx;

                    }
                }


                // The working table becomes a fresh clone of the shared table, not result[0]. The
                // rows are then rebuilt through SchedulesTab.
                this.SchedulesTab = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();
            }

            return result;
        }


        public ScheduleModel[] Schedules
        {
            get { return m_Schedules; }
            private set
            {
                m_Schedules = value;
                OnPropertyChanged("Schedules");
            }
        }

        /// <summary>
        /// When true, Send writes the whole working table in one request instead of only the
        /// changed cells.
        /// </summary>
        public bool SendAlwaysAll
        {
            get;
            set;
        }

        public Obj[] Send()
        {
            IObjBase[] toSend = null;
            if (!SendAlwaysAll)
            {
                // Changed-only mode may prepare no request at all, which ends in the exception
                // below.
                toSend = PreapareObjPutReqests(schedulesTab.ObjSaved);

            }
            else
            {
                toSend = new IObjBase[] { schedulesTab.PreaparePutRequest() };
            }

            if (toSend != null && toSend.Length > 0)
            {
                Obj[] answers = sG.SmartGasSender.GetResponse(toSend);

                //jeżeli wszytkie odpowiedzii to OBJD_OK...
                if (answers != null)
                {
                    // Saved state is recorded only when every answer is OBJD_OK. On any other
                    // status the answers are still returned so the caller can inspect them, but
                    // nothing is re-baselined.
                    if (answers.All((z) => { return z.LastOperation == ObjErrorCode.OBJD_OK; }))
                    {
                        //Sukces!!
                        foreach (Obj[] rows in schedulesTab.ObjSaved)
                        {
                            foreach (Obj obj in rows)
                            {
                                obj.SaveValueState2();
                            }
                        }
                        schedulesTab.SaveValueState2();
                    }
                }
                return answers; ;

            }
            else
                throw new ExceptionNoDataToSend();
        }

        /// <summary>
        /// Loads a .crs04 or CSV file and compares the range of its first schedule-table request
        /// that applies cleanly with the range currently loaded. startIdx and stopIdx receive the
        /// union of both ranges. The method returns true when the file reaches below or above the
        /// loaded range. When no request is usable, the outputs are 0 and 65535 and the result is
        /// false.
        /// </summary>
        public bool ChangeScheduleIndex(string fname, out int startIdx, out int stopIdx)
        {
            IObjBase[] reqs = null;

            //Sprzwdzenie rozszerzenia pliku...
            if (Path.GetExtension(fname.ToLower()) == ".crs04")
            {
                //Odczytać crs04!

                EvmeLix.Crs04FileService crs = new EvmeLix.Crs04FileService();
                byte[] data = crs.Read(fname).Data;

                reqs = EvmeLix.CRS04ConfigFile.GetReqests(data, sG.ObjSet);
            }
            else
            {
                //Jeśli csv to załadować jako csv
                SmartGasSender.IRequestLoader rqLoader = new SmartGasSender.RequestLoaderCSV(sG.ObjSet);
                reqs = rqLoader.LoadRequests(fname);
            }

            //Znajduję pierwszy odpowiedni (ten z Idx harmonogramów)
            if (reqs != null && reqs.Length > 0)
            {
                // The file's request is applied to a separate clone, so the check leaves the
                // working table untouched.
                ObjTabFixed table = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();

                foreach (var req in reqs)
                {
                    // Only requests addressed to the schedule table are considered. One whose
                    // ExecuteResponse is not OBJD_OK is skipped, and the first one that succeeds
                    // decides the result.
                    if (req.Header.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Id)
                    {
                        //Sprawdzenie błedu
                        if ((ushort)table.ExecuteResponse(req, true) == (ushort)ObjErrorCode.OBJD_OK)
                        {

                            // range1 is the file's range: its index selection, or 0..row count-1
                            // when it has none. With zero rows, the ushort cast of -1 gives 65535.
                            ushort range1_from = 0;
                            ushort range1_to = (ushort)(table.ObjSaved.Count - 1);
                            TableOptions options = new TableOptions(table.Selections);

                            if (options.Index != null)
                            {
                                range1_from = options.Index.StartIdx;
                                range1_to = options.Index.StopIdx;

                            }

                            // range2 is the loaded range, taken the same way from the working
                            // table.
                            ushort range2_from = 0;
                            ushort range2_to = (ushort)(schedulesTab.ObjSaved.Count - 1);
                            options = new TableOptions(schedulesTab.Selections);

                            if (options.Index != null)
                            {
                                range2_from = options.Index.StartIdx;
                                range2_to = options.Index.StopIdx;
                            }

                            //Brak określonego indexu na końcu, oznacza ilość objektów w tabeli
                            if (range2_to == 65535)
                            {
                                // An open stop of 65535 becomes row count plus start. For example,
                                // 9 rows loaded from 0 give 9.
                                range2_to = (ushort)(schedulesTab.ObjSaved.Count + range2_from);
                            }

                            // Example: file 2..10 against loaded 0..7 gives startIdx 0 and stopIdx
                            // 10, and returns true because 10 exceeds 7. A file range of 3..5
                            // inside 0..7 gives 0..7 and false.
                            startIdx = Math.Min(range2_from, range1_from);
                            stopIdx = Math.Max(range2_to, range1_to);


                            if (range1_from < range2_from || range1_to > range2_to)
                            {
                                //Zmieniaj indexy
                                return true;
                            }
                            return false;

                        }

                    }
                }

            }
            // No file request matched, so the unbounded default range is reported.
            startIdx = 0;
            stopIdx = 65535;

            return false;

        }

        /// <summary>
        /// Builds one put per working row that has changes, addressed at the row position plus the
        /// start index of the working table's selection. A fully changed row is sent with a null id
        /// list and the whole row, a partly changed row with only its changed cells, and an
        /// unchanged row is skipped. For example, start 4 with one changed cell in row 2 gives a
        /// put for index 6 with that single cell.
        /// </summary>
        IObjBase[] PreapareObjPutReqests(List<Obj[]> objSaved)
        {
            var result = new List<IObjBase>();

            var refClone = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();
            ushort startIdx = 0;

            if(schedulesTab.Selections != null && schedulesTab.Selections.Length > 0)
            {
                TableOptions options = new TableOptions(schedulesTab.Selections);
                if(options.Index != null)
                    startIdx = options.Index.StartIdx;

            }
            


            for (ushort i = 0; i < objSaved.Count; i++)
            {
                // The same clone serves every row, so its selections and rows are reset before
                // each prototype. Each request is prepared before the next reset.
                refClone.Selections = null;
                refClone.ObjSaved.Clear();

                var changedToSendAll = objSaved[i].All((z) => { return z.HasChanged; });
                var changedToSend = objSaved[i].Any((z) => { return z.HasChanged; });


                if (changedToSendAll)
                {
                    refClone.PreaparePrototypeTabObjects((ushort)(i + startIdx), (ushort)(i+startIdx), null);
                    // Relies on the prototype providing a row 0 for the object array to replace.
                    refClone.ObjSaved[0] = objSaved[i];
                }
                else if (changedToSend)
                {
                    refClone.PreaparePrototypeTabObjects((ushort)(i + startIdx), (ushort)(i+startIdx), 
                        objSaved[i].Where((z)=>{return z.HasChanged;}).Select((z)=>{return z.Id;}).ToArray());
                    refClone.ObjSaved[0] = objSaved[i].Where((z) => { return z.HasChanged; }).ToArray();                
                }
                else continue;

                result.Add(refClone.PreaparePutRequest());

                               
            }

            // Returns an empty array, never null, so Send's length check decides whether to throw.
            if (result.Count > 0)
                return result.ToArray();
            else
                return new IObjBase[] { };
        }

        /// <summary>
        /// Merges rows from a .crs04 or CSV file into the working table by device index, processing
        /// every schedule-table request that applies with OBJD_OK. For each index in the file's
        /// range that lies inside the loaded range and row count, every cell's RawValue is copied
        /// across. For example, a file covering 3..5 and loaded rows 2..5 put file row 0 into
        /// working row 1 and file row 1 into working row 2. The table is then reassigned so
        /// Schedules is rebuilt, even when nothing was loaded.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            IObjBase[] reqs = null;

            //Sprzwdzenie rozszerzenia pliku...
            if (Path.GetExtension(fileName.ToLower()) == ".crs04")
            {
                //Odczytać crs04!

                EvmeLix.Crs04FileService crs = new EvmeLix.Crs04FileService();
                byte[] data = crs.Read(fileName).Data;

                reqs = EvmeLix.CRS04ConfigFile.GetReqests(data, sG.ObjSet);
            }
            else
            {
                //Jeśli csv to załadować jako csv
                SmartGasSender.IRequestLoader rqLoader = new SmartGasSender.RequestLoaderCSV(sG.ObjSet);
                reqs = rqLoader.LoadRequests(fileName);
            }

            //Przetwarzam odpowiednie (te z Idx harmonogramów)
            if (reqs != null && reqs.Length > 0)
            {
                ObjTabFixed table = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();

                foreach (var req in reqs)
                {
                    if (req.Header.Id == sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.Id)
                    {
                        //Sprawdzenie błedu
                        if ((ushort)table.ExecuteResponse(req, true) == (ushort)ObjErrorCode.OBJD_OK)
                        {

                            ushort range1_from = 0;
                            ushort range1_to = (ushort)(table.ObjSaved.Count - 1);
                            TableOptions options = new TableOptions(table.Selections);

                            if (options.Index != null)
                            {
                                range1_from = options.Index.StartIdx;
                                range1_to = options.Index.StopIdx;

                            }

                            ushort range2_from = 0;
                            ushort range2_to = (ushort)(schedulesTab.ObjSaved.Count - 1);
                            options = new TableOptions(schedulesTab.Selections);

                            if (options.Index != null)
                            {
                                range2_from = options.Index.StartIdx;
                                range2_to = options.Index.StopIdx;
                            }

                            //Iterowanie od wspólnego startu
                            for (int i = range1_from; i <= range1_to; i++)
                            {

                                // Skips each file index that falls outside the loaded
                                // range or past the loaded rows.
                                if (range2_to - i < 0 || i - range2_from < 0 || schedulesTab.ObjSaved.Count <= i-range2_from)
                                {
                                    continue;
                                }

                                // The column count comes from the working table's ObjToSave, so
                                // each file row must have at least that many cells.
                                for (int j = 0; j < schedulesTab.ObjToSave.Length; j++)
                                {

                                    schedulesTab.ObjSaved[i - range2_from][j].RawValue = table.ObjSaved[i - range1_from][j].RawValue;

                                    schedulesTab.ForceHasChanged = true;
                                }


                            }

                        }

                    }
                }

            }
            this.SchedulesTab = schedulesTab;
        }

        public void PrepareObject()
        {
            schedulesTab = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();
            // Discards the working rows and builds new prototype rows starting at From. The
            // unbounded To of 65535 is replaced by 8 as the stop index. Unlike the constructor, no
            // saved state is recorded here.
            schedulesTab.PreaparePrototypeTabObjects(this.From, this.To == 65535 ? (ushort)8 : this.To, null);
            this.SchedulesTab = schedulesTab;
        }

        public void SaveToFile(string fileName)
        {
            SaveObjToCsv saveHelper = new SaveObjToCsv();
            // Writes the working clone, including edits not yet sent, not what the device holds.
            saveHelper.SaveComplexObj(schedulesTab, fileName);


        }

        public SchedulesVM(SmartGasBase sg)
        {
            sG = sg;
            // Starts the same way as SchedulesService: it clones the object set's table and
            // records saved state on every cell and on the table. Afterwards the models are built
            // through SchedulesTab.
            schedulesTab = (ObjTabFixed)sG.ObjSet.ScheduleObjGroup.SCHEDULE_TABLE.DeepClone();

            foreach (var order in schedulesTab.ObjSaved)
            {
                foreach (var obj in order)
                {
                    obj.SaveValueState2();
                }
            }
            schedulesTab.SaveValueState2();
            this.SchedulesTab = schedulesTab;
        }



        private ScheduleModel[] m_Schedules;

        /// <summary>
        /// Setting this property is the one place that rebuilds Schedules from a table.
        /// </summary>
        protected ObjTabFixed SchedulesTab
        {
            private set
            {
                schedulesTab = value;
                // A null table yields an empty model array. This path raises the notification
                // twice, once through Schedules and once below.
                if (value == null)
                    Schedules = new ScheduleModel[] { };
                else
                {
                    // Fills m_Schedules directly, so a single notification is raised after all
                    // rows exist.
                    m_Schedules = new ScheduleModel[value.ObjSaved.Count];

                    ushort startIdx = 0;
                    // Row i is numbered startIdx + i, with startIdx taken from the table's index
                    // selection or 0 when there is none.
                    if (value.Selections != null && value.Selections.Length > 0)
                    {
                        TableOptions options = new TableOptions(value.Selections);
                        if (options.Index != null)
                            startIdx = options.Index.StartIdx;
                    }

                    // The start index passed to each model wraps above 255, as in
                    // SchedulesService.GetSchedules.
                    for (int i = 0; i < m_Schedules.Length; i++)
                    {
                        m_Schedules[i] = new ScheduleModel((byte)startIdx, value.ObjSaved[i]);
                        startIdx++;
                    }
                }
                OnPropertyChanged("Schedules");

            }
            get { return schedulesTab; }

        }


        public ushort To
        {
            get
            {
                return m_To;
            }
            set
            {
                m_To = value;
                OnPropertyChanged("To");
            }
        }


        public ushort From
        {
            get
            {
                return m_From;
            }
            set
            {
                m_From = value;
                OnPropertyChanged("From");
            }
        }
    }
}
