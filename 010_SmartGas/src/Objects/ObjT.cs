/*
 * Abstract table object that answers table get requests from rows supplied by a subclass.
 * Subclasses provide the row lookups (Find), row extraction (GetData) and the column list.
 * PreapareGetResponse picks one selection from the request, finds the matching index range, echoes
 * the options through PreapareAnswer, and encodes each requested cell as a response object.
 * Selections is shared state: each incoming request and put response overwrites it, and
 * PreapareGetRequest sends it back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    /// <summary>
    /// Объект таблицы - в итоге объект можно заказать по этой схеме:
    /// TAB_GET->TAB_RESP->DATA_GET->DATA_RESP
    /// </summary>
    /// <remarks>
    /// Табличный объект содержит время начала записей, время конца записей и записи
    /// </remarks>
    [Serializable]
    public abstract class ObjT : Obj
    {
        public abstract Obj[][] GetData(ushort startIdx, ushort stopIdx, ushort[] columns);
        protected abstract FoundIdxs Find(ushort startIdx, ushort stopIdx);
        protected abstract FoundIdxs Find(uint uniqIdx, ushort rowNum); 
        public abstract FoundIdxs Find(DateTime startTime, DateTime stopTime);
        protected abstract FoundIdxs Find(DateTime stopTime, ushort rowNum);
        protected abstract ushort[] GetColumns();
        
        public override string Unit { get { return null; } }
        protected override void InitPutResponse(IObjBase putResponse)
        {
            // Selections are copied only from an ObjTab answer; other answers leave the current
            // options in place.
            var resp = putResponse as ObjTab;
            if (resp != null)
            {
                Selections = resp.Selections;
            }
        }

        public TableOption[] Selections { get; set; }

        protected IObjBase resp;
        /// <summary>
        /// Parses the encoded bytes of each cell back into a response object; one instance is
        /// reused for every request on this table.
        /// </summary>
        private ObjectLayer rspLayer = new ObjectLayer(true);

        public ObjT(IObjDefinitions definitions, ushort id)
            : base(definitions, id)
        {
        }

        public override IObjBase PreapareGetRequest()
        {
            return new ObjTab(Id, true, Selections, false);
        }

        /// <summary>
        /// Метод позволяет построить ответ со всеми необходимыми параметрами
        /// </summary>
        /// <param name="tabOptions">Параметры, которые запросил клиент</param>
        /// <returns></returns>
        protected virtual TableOption[] PreapareAnswer(TableOptions tabOptions, FoundIdxs fndIdx, DateTime? nowTime = null)
        {
            List<TableOption> result = new List<TableOption>();

            if (tabOptions.Index != null)
            {
                result.Add(tabOptions.Index);
            }
            if (tabOptions.Time != null)
            {
                result.Add(tabOptions.Time);
            }
            if (tabOptions.TimeBackRel != null)
            {
                // nowTime lets the caller pass the same instant used for the search, so the echoed
                // window matches the rows found.
                var now = nowTime ?? DateTime.Now;
                // Example: now 12:00:00 with StartTime 3600 s and StopTime 60 s echoes 11:00:00 to
                // 11:59:00.
                result.Add(new TBL_ACC_TIME_BACK_REL_Response(now.AddSeconds(-1 * tabOptions.TimeBackRel.StartTime.TotalSeconds), now.AddSeconds(-1 * tabOptions.TimeBackRel.StopTime.TotalSeconds)));
            }
            if (tabOptions.TimeBack != null)
            {
                result.Add(tabOptions.TimeBack);
            }
            if (tabOptions.Columns != null)
            {
                result.Add(tabOptions.Columns);
            }
            if (tabOptions.TotalIndex != null && fndIdx != null)
            {
                // The count is the inclusive row span, e.g. found rows 5..9 give 9 + 1 - 5 = 5.
                result.Add(new TBL_ACC_TOTAL_IDX(tabOptions.TotalIndex.StartIdx, (ushort)(fndIdx.StopIdx + 1 - fndIdx.StartIdx)));
            }
            if (tabOptions.ResendColumns)
            {
                result.Add(new TBL_ACC_COLS_INFO_RESPONSE(GetColumns()));
            }

            return result.Count > 0 ? result.ToArray() : new TableOption[0];
        }

        protected override IObjBase PreapareGetResponse(IObjBase getReq)
        {
            // The request is assumed to be an ObjTab; its options become the table's current
            // Selections before anything is searched.
            ObjTab reqTab = getReq as ObjTab;
            Selections = reqTab.Selections;
            var tableOptions = new TableOptions(reqTab.Selections);

            //Выгружаем все данные
            ushort[] columnsWant = new ushort[0];
            // With no column option, all columns from GetColumns are returned.
            if (tableOptions.Columns == null)
            {
                columnsWant = GetColumns();
            }
            else
            {
                columnsWant = tableOptions.Columns.Columns;
            }

            ObjTabData resp = null;
            FoundIdxs indexes;
            Obj[][] data = new Obj[0][];

            //Ищем данные по параметрам таблиц (кидаем ошибку если невозможно найти то что запросил клиент)
            if (tableOptions.Index != null)
            {
                indexes = Find(tableOptions.Index.StartIdx, tableOptions.Index.StopIdx);
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes), new byte[0], true);
            }
            else if (tableOptions.Time != null)
            {
                indexes = Find(tableOptions.Time.StartTime, tableOptions.Time.StopTime);
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes), new byte[0], true);
            }
            else if (tableOptions.TimeBackRel != null)
            {
                // Now is read once and passed to PreapareAnswer, so the search and the echoed
                // absolute times use the same instant.
                var now = DateTime.Now;
                indexes = Find(now.AddSeconds(-1 * tableOptions.TimeBackRel.StartTime.TotalSeconds), now.AddSeconds(-1 * tableOptions.TimeBackRel.StopTime.TotalSeconds));
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes, now), new byte[0], true);
            }
            else if (tableOptions.TimeBack != null)
            {
                indexes = Find(tableOptions.TimeBack.StopTime, tableOptions.TimeBack.RowCount);
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes), new byte[0], true);
            }
            else if (tableOptions.TotalIndex != null)
            {
                indexes = Find(tableOptions.TotalIndex.StartIdx, tableOptions.TotalIndex.RowCount);
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes), new byte[0], true);
            }
            else
            {
                indexes = Find(0, 0xFFFF);
                resp = new ObjTabData(Id, true, PreapareAnswer(tableOptions, indexes), new byte[0], true);
            }

            if (resp != null)
            {
                // A Find that returns null gives a table error with code 0x8008, and GetData
                // returning null gives a table error with code 0x8FFF.
                if (indexes != null)
                {
                    data = GetData(indexes.StartIdx, indexes.StopIdx, columnsWant);
                    if (data != null)
                    {
                        var objectsData = new List<IObjBase[]>();
                        for (int i = 0; i < data.Length; i++)
                        {
                            IObjBase[] rowData = new IObjBase[data[i].Length];
                            for (int j = 0; j < data[i].Length; j++)
                            {
                                // Each cell is encoded as a put request, and its ExtraData is
                                // parsed again under a get header with the same id, giving a
                                // response object per cell. Rows keep the column order returned by
                                // GetData.
                                var obj = data[i][j].PreaparePutRequest();
                                using (var bMemStream = new MemoryStream(obj.ExtraData))
                                {
                                    rowData[j] = rspLayer.Init(new ObjHeader(true, obj.Header.Id), bMemStream);
                                }
                            }

                            objectsData.Add(rowData);
                        }

                        resp.ObjectsData = objectsData.ToArray();
                        return resp;
                    }
                }
                else
                {
                    return new ObjTabResponseError(Id, resp.Selections, (ushort)0x8008, true);
                }
                return new ObjTabResponseError(Id, resp.Selections, (ushort)0x8FFF, true);
            }
            else
            {
                return new ObjTabResponseError(Id, Selections, (ushort)0x8FFF, true); //Внутренняя проблема не способная обработать таблицу - внутренняя ошибка
            }
        }
    }
}
