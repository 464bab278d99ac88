/*
 * Keeps a table of rows built from one row definition and serves ranged reads and writes over it.
 * The constructor deep-clones the definition into ObjToSave, which supplies the column ids and the
 * prototype cells, and each row in ObjSaved is an array of cells matched to columns by Id. Range
 * lookups (by index, by a uint column, or by the CLOCK date column) produce index pairs that
 * GetData and PutData walk upward or downward. Init fills the table from a table response,
 * PreaparePrototypeTabObjects rebuilds it as blank rows for a chosen range, and RawValue flattens
 * or refills every cell as length-prefixed bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeLix;
using SmartGas.Common;
using SmartGas.Objects.Validators;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    /// <summary>
    /// Subclasses supply AfterInit, which the constructor calls last to seed ObjSaved.
    /// </summary>
    [Serializable]
    public abstract class ObjTabList : ObjT
    {
        /// <summary>
        /// Set from maxSize before AfterInit runs, so subclass initialisation can already read it.
        /// </summary>
        public int MaxElements { get; set; }

        /// <summary>
        /// Deep clone of the row definition that gives the column ids and their order for
        /// GetColumns, and the prototype cells that Init and PreaparePrototypeTabObjects clone.
        /// </summary>
        public Obj[] ObjToSave { get; private set; }

        /// <summary>
        /// Replacing the list raises a change notification, but changing rows or cells inside it
        /// does not, so code that edits in place raises ObjSaved itself, as PutData and Latch do.
        /// </summary>
        public List<Obj[]> ObjSaved { get{ return objSaved;} set { objSaved = value; OnPropertyChanged("ObjSaved"); } }

        public override void RefreshValues()
        {
            base.RefreshValues();
            OnPropertyChanged("ObjSaved");
        }

        /// <summary>
        /// j is the position within the stored row, not a column id.
        /// </summary>
        public Obj this[int i, int j]
        {
            get
            {
                return objSaved[i][j];
            }
            set
            {
                ObjSaved[i][j] = value;
            }
        }

        /// <summary>
        /// Returns the ids of ObjToSave in definition order; an empty definition gives an empty
        /// array.
        /// </summary>
        protected override ushort[] GetColumns()
        {
            List<ushort> columns = new List<ushort>();

            foreach (Obj obj in ObjToSave)
            {
                columns.Add(obj.Id);
            }

            if (columns.Count > 0) { return columns.ToArray(); }
            return new ushort[0];
        }

        /// <summary>
        /// The caller's row definition as passed, not cloned; Latch builds new rows from it, and
        /// Init uses it when Id is 1536.
        /// </summary>
        protected Obj[] orgRowDef;

        private List<Obj[]> objSaved;

        /// <summary>
        /// Called at the end of the base constructor, so it runs before any subclass constructor
        /// body and sees ObjToSave, ObjSaved and MaxElements already set.
        /// </summary>
        protected abstract void AfterInit(Obj[][] dataToInit);

        protected ObjTabList(Obj[] rowDef, Obj[][] dataToInit, int maxSize, IObjDefinitions definitions, ushort id)
            :base(definitions,id)
        {
            orgRowDef = rowDef;

            // Cloned so that the ExecuteResponse calls in Init update this copy rather than the
            // caller's definition.
            ObjToSave = SerializerHelpers.DeepClone<Obj[]>(rowDef);

            ObjSaved = new List<Obj[]>();

            // Index lookups start without clamping; see Find(ushort, ushort).
            CheckBaundaries = false;

            MaxElements = maxSize;

            AfterInit(dataToInit);
        }

        /// <summary>
        /// Builds empty prototype rows for indexes from..to inclusive, e.g. from 2 to 4 gives 3
        /// rows; to less than from gives no rows.
        /// </summary>
        public bool PreaparePrototypeTabObjects(ushort from = 0, ushort to = 0, ushort[] columns = null)
        {
            // prot records whether the caller left columns out; only an explicit list adds a
            // column selection below, so a full-width request keeps just the index selection.
            bool prot = columns == null;

            if (columns == null)
            {
                columns = new ushort[ObjToSave.Length];
                for (int i = 0; i < ObjToSave.Length; i++)
                {
                    columns[i] = ObjToSave[i].Id;
                }
            }
                
            Obj[] colArrObj = new Obj[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                // Columns are matched to prototypes by Id, so the cells of each new row follow the
                // order of columns, not of the definition.
                Obj firstOrDefault = Array.Find(ObjToSave, r => r.Id == columns[i]);
                if (firstOrDefault != null)
                {
                    colArrObj[i] = firstOrDefault;
                }
            }

            // The ushort operands are promoted to int, so a to below from gives a negative count,
            // which is clamped to zero.
            Obj[][] objToFill = new Obj[Math.Max(0, to - from + 1)][];
            for (int i = 0; i < objToFill.Length; i++)
            {
                objToFill[i] = new Obj[columns.Length];

                for (int j = 0; j < colArrObj.Length; j++)
                {
                    // Each cell is its own deep clone, so rows share no objects.
                    objToFill[i][j] = SerializerHelpers.DeepClone<Obj>(colArrObj[j]);
                }
            }

            List<TableOption> tList = new List<TableOption>();

            tList.Add(new TBL_ACC_IDX(from, to));
            if (columns != null && !prot) { tList.Add(new TBL_ACC_COLS(columns)); }

            // Runs before Selections is replaced, so it compares the old selection with the new
            // one and can carry values over.
            FillWithOldData(tList.ToArray(), objToFill);

            Selections = tList.ToArray();

            ObjSaved = objToFill.ToList<Obj[]>();

            return true;
        }

        /// <summary>
        /// Copies raw values by position from the current rows into objToFill. This happens only
        /// when the table already holds cells and either the old and new index ranges and column
        /// lists match, or the old table had no selection at all. Example: old and new both index
        /// 2..4 with no column selection; both column lookups are null, the reference test passes,
        /// and every cell is copied. Any exception, such as an old row shorter than the new one, is
        /// logged by its message, and cells already copied keep their values.
        /// </summary>
        protected void FillWithOldData(TableOption[] newSelections, Obj[][] objToFill)
        {
            try
            {
                if (ObjSaved != null && ObjSaved.Count > 0 && ObjSaved.First<Obj[]>().Length>0)
                {
                    TBL_ACC_IDX Indx = TableOptions.Find<TBL_ACC_IDX>(Selections);
                    TBL_ACC_IDX IndxNS = TableOptions.Find<TBL_ACC_IDX>(newSelections);
                    TBL_ACC_COLS Clmns = TableOptions.Find<TBL_ACC_COLS>(Selections);
                    TBL_ACC_COLS ClmnsNS = TableOptions.Find<TBL_ACC_COLS>(newSelections);

                    if (Indx != null && IndxNS != null &&
                    Indx.StartIdx == IndxNS.StartIdx && IndxNS.StopIdx == Indx.StopIdx)
                    {
                        // Both null (no column selection on either side) passes by reference
                        // equality; otherwise the two lists must match element by element in
                        // order.
                        if ((Clmns == ClmnsNS) ||
                            (Clmns != null && ClmnsNS != null && Clmns.Columns.SequenceEqual<ushort>(ClmnsNS.Columns)))
                        {
                            for (int i = 0; i < objToFill.Length; i++)
                            {
                                for (int j = 0; j < objToFill[i].Length; j++)
                                {
                                    objToFill[i][j].RawValue = ObjSaved[i][j].RawValue;
                                }
                            }
                        }
                    }
                    //ALL
                    else if (Selections == null || Selections.Length == 0)
                    {
                        for (int i = 0; i < objToFill.Length; i++)
                        {
                            for (int j = 0; j < objToFill[i].Length; j++)
                            {
                                objToFill[i][j].RawValue = ObjSaved[i][j].RawValue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        public override string ValueStr
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // When the last operation failed, the text is only the error code.
                if (LastOperation == ObjErrorCode.OBJD_OK)
                {
                    if (ObjSaved != null)
                    {
                        // Row labels start at the selection's start index; for example, StartIdx 5
                        // over three rows labels them 5, 6 and 7.
                        int startId = 0;
                        TableOptions tRingOpts = new TableOptions(Selections);
                        if (tRingOpts.Index != null)
                        {
                            startId = (int)tRingOpts.Index.StartIdx;
                        }

                        for (int i = 0; i < ObjSaved.Count; i++)
                        {
                            sb.AppendLine("\r\nRow: " + (startId + i).ToString());
                            for (int j = 0; j < ObjSaved[i].Length; j++)
                            {
                                sb.AppendLine(ObjSaved[i][j].ToString());
                            }
                        }
                    }
                }
                else
                {
                    sb.AppendLine(LastOperation.ToString());
                }
                return sb.ToString();
            }
            // Assignments are ignored; the text is only ever derived.
            set
            {

            }
        }

        /// <summary>
        /// Rebuilds ObjSaved from a table response. Each response cell is matched by header Id to a
        /// prototype, decoded with the new value kept as default, and cloned into the row. A cell
        /// with no matching prototype is dropped, so that row comes out shorter. When Id is 1536,
        /// the untouched original definition is cloned first and the clone decodes the cell.
        /// Otherwise the ObjToSave prototype itself decodes the cell and is then cloned, so
        /// ObjToSave ends up holding the last values read.
        /// </summary>
        protected override void Init(IObjDataBase getResponse)
        {
            resp = getResponse;

            ObjTabData objTabResp = getResponse as ObjTabData;

            Selections = objTabResp.Selections;

            // Stamps the response with this table's column ids before its cells are read.
            objTabResp.ColumnsDefiniton = GetColumns();

            List<Obj[]> tabList = new List<Obj[]>();

            IObjBase[][] obj = objTabResp.ObjectsData;

            for (int i = 0; i < obj.Length; i++)
            {
                List<Obj> rowList = new List<Obj>();
                for (int j = 0; j < obj[i].Length; j++)
                {
                    Obj[] toPreapare = ObjToSave;
                    if (Id == 1536)
                    {
                        toPreapare = orgRowDef;
                    }

                    foreach (Obj o in toPreapare)
                    {
                        if (obj[i][j].Header.Id == o.Id)
                        {
                            Obj toAdd = null;
                            if(Id == 1536)
                            {
                                toAdd = SerializerHelpers.DeepClone<Obj>(o);
                                toAdd.ExecuteResponse(obj[i][j], saveNewValueAsDefault: true);
                            }
                            else
                            {
                                o.ExecuteResponse(obj[i][j], saveNewValueAsDefault: true);
                                toAdd = SerializerHelpers.DeepClone<Obj>(o);
                            }
                            rowList.Add(toAdd);
                            // Stops at the first prototype with that Id, so if ids repeat in the
                            // definition, the first one is used.
                            break;
                        }
                    }
                }
                tabList.Add(rowList.ToArray());
            }

            ObjSaved = tabList;
            // ValueStr is derived from ObjSaved, so it is refreshed as well.
            OnPropertyChanged("ValueStr");
        }

        /// <summary>
        /// Returns the stored cells themselves, not copies, for rows startIdx..stopIdx in the
        /// requested column order, or null if any requested column is not in the definition. A
        /// startIdx above stopIdx walks downward, so 9 to 7 gives rows 9, 8 and 7. A row without a
        /// requested column gets null in that slot. Precondition: both indexes lie within ObjSaved.
        /// </summary>
        public override Obj[][] GetData(ushort startIdx, ushort stopIdx, ushort[] columns) 
        {
            for (int i = 0; i < columns.Length; i++)
            {
                // GetColumns is rebuilt for every requested column; an empty columns array passes
                // and gives empty rows.
                if (!Array.Exists(GetColumns(), col => col == columns[i]))
                {
                    return null;
                }
            }

            List<Obj[]> colList = new List<Obj[]>();

            if (startIdx <= stopIdx)
            {
                for (int i = startIdx; i <= stopIdx; i++)
                {
                    List<Obj> row = new List<Obj>();
                    foreach (ushort col in columns)
                    {
                        var obj = Array.Find(ObjSaved[i], p => p.Id == col);
                        row.Add(obj);
                    }

                    colList.Add(row.ToArray());
                }
            }
            else
            {
                for (int i = startIdx; i >= stopIdx; i--)
                {
                    List<Obj> row = new List<Obj>();
                    foreach (ushort col in columns)
                    {
                        var obj = Array.Find(ObjSaved[i], p => p.Id == col);
                        row.Add(obj);
                    }

                    colList.Add(row.ToArray());
                }
            }

            return colList.ToArray();
        }

        /// <summary>
        /// Finds the rows whose value in the uint column with Id 1157 lies in
        /// uniqIdx..uniqIdx+rowNum-1. The start is the first row at or above uniqIdx, and the scan
        /// stops at the first row that reaches uniqIdx+rowNum. Example: values 10, 11, 12, 13 with
        /// uniqIdx 11 and rowNum 2 give rows 1..2. If the first row at or above uniqIdx already
        /// reaches the end value, stop stays -1 and null is returned; rowNum 0 or a definition
        /// without that column also gives null.
        /// </summary>
        protected override FoundIdxs Find(uint uniqIdx, ushort rowNum)
        {
            int startIdx = -1;
            int stopIdx = -1;
            int colId = -1;

            for (int i = 0; i < ObjToSave.Length; i++)
            {
                if (ObjToSave[i] is ObjVal<uint> && (ObjToSave[i] as ObjVal<uint>).Id == 1157)
                {
                    colId = i;
                    break;
                }
            }

            if (colId > -1 && rowNum > 0)
            {
                for (int i = 0; i < ObjSaved.Count; i++)
                {
                    if ((ObjSaved[i][colId] as ObjVal<uint>).Value >= uniqIdx && startIdx == -1)
                    {
                        startIdx = i;
                    }
                    if ((ObjSaved[i][colId] as ObjVal<uint>).Value >= (uniqIdx + rowNum))
                    {
                        break;
                    }

                    // stopIdx is only set once the first matching row has been found.
                    if (startIdx != -1)
                    {
                        stopIdx = i;
                    }
                }

                if (startIdx != -1 && stopIdx != -1)
                {
                    return new FoundIdxs((ushort)startIdx, (ushort)stopIdx);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// When true, an end index past the table is clamped to the last row, and the
        /// date-plus-count lookup clips at row 0 instead of failing; the constructor sets it to
        /// false.
        /// </summary>
        public bool CheckBaundaries
        {
            get;
            set;
        }

        /// <summary>
        /// Checks an index range against the table and returns it unchanged apart from the
        /// adjustments below, so a descending pair stays descending.
        /// </summary>
        protected override FoundIdxs Find(ushort startIdx, ushort stopIdx)
        {
            // 0xffff stands for the last row, so with 5 rows it becomes 4; with an empty table it
            // wraps back to 0xffff, and the range is refused below.
            if (stopIdx == 0xffff)
            {
                stopIdx = (ushort)(ObjSaved.Count - 1);
            }
            if (CheckBaundaries)
            {
                if (stopIdx >= ObjSaved.Count)
                {
                    stopIdx = (ushort)(ObjSaved.Count - 1);
                }
            }

            // Both ends must lie inside the table; for example, 2..6 on 5 rows gives null unless
            // CheckBaundaries has clamped 6 to 4.
            if ((startIdx < ObjSaved.Count) && (stopIdx < ObjSaved.Count))
            {
                return new FoundIdxs(startIdx, stopIdx);
            }
            return null;
        }

        /// <summary>
        /// Takes the first row whose CLOCK value is at or after startTime and the last row whose
        /// CLOCK value is at or before stopTime. Example: times 1, 2, 3, 4 with start 2 and stop 3
        /// give rows 1..2. The scan never stops early, so the stop row is the last match anywhere
        /// in the table. No match on either side, or no CLOCK column, gives null.
        /// </summary>
        public override FoundIdxs Find(DateTime startTime, DateTime stopTime) 
        {
            int startIdx = -1;
            int stopIdx = -1;
            int colId = -1;

            for (int i = 0; i < ObjToSave.Length; i++)
            {
                if (ObjToSave[i] is ObjVal<DateTime> && (ObjToSave[i] as ObjVal<DateTime>).Id == SmartGasDic.CLOCK)
                {
                    colId = i;
                    break;
                }
            }

            if (colId > -1)
            {
                for (int i = 0; i < ObjSaved.Count; i++)
                {
                    if ((((ObjSaved[i][colId] as ObjVal<DateTime>).Value >= startTime) && startIdx == -1))
                    {
                        startIdx = i;
                    }
                   
                    if (((ObjSaved[i][colId] as ObjVal<DateTime>).Value <= stopTime))
                    {
                        stopIdx = i;
                    }
                }

                if (startIdx != -1 && stopIdx != -1)
                {
                    return new FoundIdxs((ushort)startIdx, (ushort)stopIdx);
                }

                return null;
            }
            return null; 
        }

        /// <summary>
        /// Scans from the end for the newest row whose CLOCK value is at or before stopTime, then
        /// returns a range counted back rowNum rows with that row first, so the range is
        /// descending. Example: matching row 9 with rowNum 3 gives 9..7, which GetData reads as
        /// rows 9, 8, 7.
        /// </summary>
        protected override FoundIdxs Find(DateTime stopTime, ushort rowNum)
        {
            int stopIdx = -1;
            int colId = -1;

            for (int i = 0; i < ObjToSave.Length; i++)
            {
                if (ObjToSave[i] is ObjVal<DateTime> && (ObjToSave[i] as ObjVal<DateTime>).Id == SmartGasDic.CLOCK)
                {
                    colId = i;
                    break;
                }
            }

            if (colId > -1 && rowNum > 0)
            {
                for (int i = ObjSaved.Count - 1; i >= 0; i--)
                {
                    if ((ObjSaved[i][colId] as ObjVal<DateTime>).Value <= stopTime)
                    {
                        stopIdx = i;
                        break;
                       
                    }
                }

                if (stopIdx != -1)
                {
                    // The span fits when it ends at or above row 0.
                    if (stopIdx - rowNum + 1 >= 0)
                    {
                        return new FoundIdxs((ushort)stopIdx, (ushort)(stopIdx - rowNum + 1));
                    }
                    else
                    {
                        // Example: row 1 with rowNum 3 would need row -1; with CheckBaundaries
                        // this clips to 1..0, otherwise the result is null.
                        if (CheckBaundaries)
                        {
                            return new FoundIdxs((ushort)stopIdx, (ushort)0);
                        }
                        return null;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Writes objPuts into the stored cells of rows startIdx..stopIdx, upward or downward,
        /// matching columns by Id and passing each value through the cell's PreapareResponse.
        /// objPuts is indexed from 0 in walk order, so for 4..2, objPuts[0] goes to row 4. Returns
        /// null if IsPutDataInRange refuses; otherwise returns a new ObjTab carrying the current
        /// Selections.
        /// </summary>
        public virtual IObjBase PutData(ushort startIdx, ushort stopIdx, ushort[] columns, IObjBase[][] objPuts)
        {
            if (!IsPutDataInRange(startIdx, stopIdx, columns, objPuts))
            {
                return null;
            }

            if (startIdx <= stopIdx)
            {
                int counter = 0;
                for (int i = startIdx; i <= stopIdx; i++)
                {
                    int counterIn = 0;
                    foreach (ushort col in columns)
                    {
                        Obj obj = Array.Find(ObjSaved[i], p => p.Id == col);

                        obj.PreapareResponse(objPuts[counter][counterIn]);

                        counterIn++;
                    }
                    counter++;
                }
            }
            else
            {
                int counter = 0;
                for (int i = startIdx; i >= stopIdx; i--)
                {
                    int counterIn = 0;
                    foreach (ushort col in columns)
                    {
                        Obj obj = Array.Find(ObjSaved[i], p => p.Id == col);

                        obj.PreapareResponse(objPuts[counter][counterIn]);

                        counterIn++;
                    }
                    counter++;
                }
            }

            // Cells change in place, so the list notification has to be raised by hand.
            OnPropertyChanged("ObjSaved");

            return new ObjTab(Id,false,this.Selections,true);
        }

        /// <summary>
        /// Guards PutData by requiring both indexes inside the table, enough rows and columns in
        /// objPuts, and every requested column present in each target row. Example: start 4 and
        /// stop 2 give 3 rows and step -1, visiting rows 4, 3, 2 in the same order PutData will.
        /// </summary>
        private bool IsPutDataInRange(ushort startIdx, ushort stopIdx, ushort[] columns, IObjBase[][] objPuts)
        {
            if (ObjSaved == null || columns == null || objPuts == null)
            {
                return false;
            }
            if (startIdx >= ObjSaved.Count || stopIdx >= ObjSaved.Count)
            {
                return false;
            }

            int rows = Math.Abs(stopIdx - startIdx) + 1;
            if (objPuts.Length < rows)
            {
                return false;
            }

            int step = startIdx <= stopIdx ? 1 : -1;
            for (int r = 0; r < rows; r++)
            {
                if (objPuts[r] == null || objPuts[r].Length < columns.Length)
                {
                    return false;
                }

                Obj[] savedRow = ObjSaved[startIdx + r * step];
                if (savedRow == null)
                {
                    return false;
                }
                foreach (ushort col in columns)
                {
                    if (!Array.Exists(savedRow, p => p != null && p.Id == col))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adopts the request's selections first, so both Find and the returned ObjTab use them;
        /// the range comes from the index selection through Find, or otherwise covers the whole
        /// table.
        /// </summary>
        protected override IObjBase PreaparePutResponse(IObjDataBase putReq)
        {
            ObjTabData objTab = putReq as ObjTabData;
            base.Selections = objTab.Selections;

            TableOptions opts = new TableOptions(Selections);

            FoundIdxs idxs = null;
            if (opts.Index != null)
            {
                idxs = Find(opts.Index.StartIdx, opts.Index.StopIdx);
            }
            else
            {
                //Set full range
                idxs = new FoundIdxs(0, (ushort)(ObjSaved.Count - 1));
            }

            // A range outside the table is refused as the get path refuses it (ObjT).
            if (idxs == null)
            {
                return new ObjTabResponseError(Id, Selections, (ushort)ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE, false);
            }

            ushort[] cols = new ushort[0];
            // Without a column selection, every column is written, and the request is stamped with
            // those ids.
            if (opts.Columns != null)
            {
                cols = opts.Columns.Columns;
            }
            else
            {
                //Set to all
                objTab.ColumnsDefiniton = GetColumns();
                cols = GetColumns();
            }

            return PutData(idxs.StartIdx, idxs.StopIdx, cols, objTab.ObjectsData);
        }

        /// <summary>
        /// Converts every stored cell into its put request, keeping each row and column position.
        /// </summary>
        private IObjBase[][] GetTst()
        {
            List<IObjBase[]> pl = new List<IObjBase[]>();
            for (int j = 0; j < ObjSaved.Count; j++)
            {
                List<IObjBase> ll = new List<IObjBase>();
                for (int i = 0; i < ObjSaved[j].Length; i++)
                {
                    ll.Add(ObjSaved[j][i].PreaparePutRequest());
                }
                pl.Add(ll.ToArray());
            }
            return pl.ToArray();
        }

        public override IObjBase PreaparePutRequest()
        {
            // Wraps those cells with the current Selections and an empty byte payload.
            return new ObjTabData(Id, false, Selections, new byte[0]) { ObjectsData = GetTst() }; ;
        }


        /// <summary>
        /// Flattens all cells row by row, each preceded by one length byte; for example, cells of 2
        /// and 3 bytes give 7 bytes: 02, the 2 bytes, 03, the 3 bytes.
        /// </summary>
        public override byte[] RawValue
        {
            get
            {
                List<byte> bytes = new List<byte>();
                foreach (Obj[] row in ObjSaved)
                {
                    foreach (Obj col in row)
                    {
                        bytes.Add((byte)col.RawValue.Length);
                        bytes.AddRange(col.RawValue);
                    }
                }

                return bytes.ToArray();
            }
            // Reads the same layout back into the existing cells in the same order without adding
            // or removing rows, so the bytes must match the current shape; a missing length byte
            // makes BinaryReader throw EndOfStreamException.
            set
            {
                using (var mStream = new System.IO.MemoryStream(value))
                {
                    using (System.IO.BinaryReader binReader = new System.IO.BinaryReader(mStream))
                    {
                        foreach (Obj[] row in ObjSaved)
                        {
                            foreach (Obj col in row)
                            {
                                byte len = binReader.ReadByte();
                                col.RawValue = binReader.ReadBytes(len);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared NLog logger for this class.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
