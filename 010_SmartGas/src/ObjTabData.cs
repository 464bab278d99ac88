/*
 * Holds a table message: the ObjTab selection block followed by a row payload in Data, which it
 * can view as raw rows or as parsed objects per column. When a TBL_COLS selection is present, rows
 * have no length prefix and are cut by reading one object per column through ObjCreator. Otherwise
 * each row is stored with a one-byte length in front. Column ids come from the TBL_COLS selection
 * first and from ColumnsDefiniton second. ObjectsData and DataRows convert in both directions, and
 * each setter re-encodes in the current mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EvmeLix;
using EnumType = System.Byte;

// this is the object that extends ObjTab and have got separate columns of data
namespace SmartGas
{
    [Serializable]
    public class ObjTabData : ObjTab, IObjDataBase
    {
        /// <summary>
        /// The layer built with true is used when IsResponse is set and the other is used
        /// otherwise; the choice is made in ObjCreator.
        /// </summary>
        readonly ObjectLayer response = new ObjectLayer(true);
        readonly ObjectLayer request = new ObjectLayer(false);

        public ObjTabData(ushort id, bool isGet, TableOption[] selects, byte[] data, bool isResponse = false)
            : base(id, isGet, selects, isResponse)
        {
            Data = new ObjDataVar2B(data);
        }

        public ObjDataVar2B Data { get; private set; }

        #region Overrides

        /// <summary>
        /// The base call must come first because the selection block comes before the row payload
        /// on the wire. Data then reads from the same stream position.
        /// </summary>
        protected override bool InitExtraData(System.IO.BinaryReader br)
        {
            base.InitExtraData(br);
            Data.InitBinary(br.BaseStream);

            return true;
        }

        protected override byte[] GetExtraData()
        {
            var result = new List<byte>(base.GetExtraData());
            result.AddRange(Data.GetBinary());

            return result.ToArray();
        }

        public override string ToString()
        {
            var header = new StringBuilder();
            header.Append(base.ToString());
            header.AppendLine("Data: " + BitConverter.ToString(Data.Data).Replace("-", " "));

            // The raw row dump runs only when at least one selection exists. The per-object dump
            // below runs whenever prototypes and rows exist.
            if (Selections.Length > 0)
            {
                var rows = DataRows;
                header.AppendLine("Rows: " + rows.Length);
                for (int dr = 0; dr < rows.Length; dr++)
                    header.AppendLine(string.Format("Row nr: {0}, Length = {1}, Data: {2}", dr, rows[dr].Length, HexHelpers.HexToString(rows[dr])));
            }

            var objects = ObjectsData;
            for (int objDataRow = 0; objDataRow < objects.Length; objDataRow++)
            {
                header.AppendLine(string.Format("Row nr: {0}", objDataRow));
                for (int objCol = 0; objCol < objects[objDataRow].Length; objCol++)
                {
                    header.AppendLine(string.Format("Col nr: {0}", objCol));
                    header.AppendLine(string.Format(objects[objDataRow][objCol].ToString()));
                }
            }

            return header.ToString();
            
        }

        #endregion

        /// <summary>
        /// The selections decide how Data is cut into rows, so changing Selections changes what
        /// this returns for the same bytes.
        /// </summary>
        public byte[][] DataRows
        {
            get
            {
                var result = new List<byte[]>();
                var vsizes = true;
                if (TableOptions.Find<TBL_COLS>(Selections) != null)
                    vsizes = false;

                // Variable mode: each row is a length byte and then that many bytes. Example: Data
                // 02 AA BB 01 CC gives rows [AA BB] and [CC].
                if (vsizes)
                {
                    using (var br = new BinaryReader(new MemoryStream(Data.Data)))
                    {
                        while (br.BaseStream.Position < br.BaseStream.Length)
                        {
                            var ln = br.ReadByte();
                            var row = br.ReadBytes(ln);
                            result.Add(row);
                        }
                    }

                    return result.ToArray();
                }
                else
                {
                    // Fixed mode: each row is one object per column, read in column order, and
                    // keeps only each object's ExtraData bytes.
                    var prototypes = createPrototypes();
                    using (var br = new BinaryReader(new MemoryStream(Data.Data)))
                    {
                        // The prototype-count check stops the loop when there are no columns,
                        // because an empty row would consume no bytes and the loop would never
                        // end.
                        while (prototypes.Length > 0 && br.BaseStream.Position < br.BaseStream.Length)
                        {
                            var thisRow = new List<byte>();
                            foreach (var p in prototypes)
                            {
                                var obj = ObjCreator.Init(p, br.BaseStream);
                                thisRow.AddRange(obj.ExtraData);
                            }
                            result.Add(thisRow.ToArray());
                        }
                    }

                    return result.ToArray();
                }
            }

            // Mirrors the getter. In variable mode each row gets a length byte, so a row must stay
            // at most 255 bytes. In fixed mode the rows are simply joined together.
            set
            {
                var dt = new List<byte>();
                var vsizes = true;
                if (TableOptions.Find<TBL_COLS>(Selections) != null)
                    vsizes = false;
                foreach(var item in value)
                {
                    if (vsizes)
                        dt.Add((byte)item.Length);
                    dt.AddRange(item);
                }

                Data.Data = dt.ToArray();
            }
        }

        /// <summary>
        /// Splits each row into one object per prototype. Parsing stops early when the row runs
        /// out, so a short row gives fewer objects than there are columns.
        /// </summary>
        public IObjBase[][] ObjectsData
        {
            get
            {
                var result = new List<IObjBase[]>();

                var ot = createPrototypes();
                var vals = DataRows;

                if (ot.Length > 0 && vals.Length > 0)
                {
                    foreach (var val in vals)
                    {
                        var thisRow = new List<IObjBase>();
                        using (var ms = new MemoryStream(val))
                        {
                            foreach (var prot in ot)
                            {
                                if (ms.Position >= ms.Length)
                                    break;

                                var obj = ObjCreator.Init(prot, ms);
                                thisRow.Add(obj);
                            }
                        }
                        result.Add(thisRow.ToArray());
                    }
                }

                return result.ToArray();
            }

            // Joins each object's ExtraData per row and sends the result through the DataRows
            // setter, so the length prefixes follow the current selection mode.
            set
            {
                var res = new List<byte[]>();
                foreach (var nel in value)
                {
                    var thisRow = new List<byte>();
                    foreach (var obj in nel)
                        thisRow.AddRange(obj.ExtraData);
                    res.Add(thisRow.ToArray());
                }

                DataRows = res.ToArray();
            }
        }

        /// <summary>
        /// Used for column ids only when no TBL_COLS selection supplies any. In that case DataRows
        /// is in variable mode, so this affects ObjectsData parsing and not how rows are cut.
        /// </summary>
        public UInt16[] ColumnsDefiniton { get; set; }

        /// <summary>
        /// Builds one header per column id, using the message's get flag and clearing the error
        /// flag. A TBL_COLS selection with at least one column wins over ColumnsDefiniton. Empty or
        /// missing lists give an empty array, and then ObjectsData returns no rows.
        /// </summary>
        protected virtual IObjHdr[] createPrototypes()
        {
            UInt16[] coldes = null;
            var col = TableOptions.Find<TBL_COLS>(Selections);
            if (col != null)
                coldes = col.Columns;

            if (coldes != null && coldes.Length > 0)
            {
                var thel = new List<IObjHdr>();
                foreach (var coln in coldes)
                    thel.Add(new ObjHeader(Header.IsGet, coln, false));

                if (thel.Count > 0)
                    return thel.ToArray();
                else
                    return new IObjHdr[0];
            }
            else if (this.ColumnsDefiniton != null)
            {
                var thel = new List<IObjHdr>();
                foreach (var coln in this.ColumnsDefiniton)
                    thel.Add(new ObjHeader(Header.IsGet, coln, false));

                if (thel.Count > 0)
                    return thel.ToArray();
                else
                    return new IObjHdr[0];
            }
            else
            {
                return new IObjHdr[0];
            }
        }


        protected virtual ObjectLayer ObjCreator
        {
            get 
            {
                if (IsResponse)
                    return response;
                else
                    return request;
            }
        }

        /// <summary>
        /// Another name for Data.Data. Setting it replaces the whole row payload without checking
        /// it against the selections.
        /// </summary>
        public byte[] ValueData
        {
            get
            {
                return Data.Data;
            }
            set
            {
                Data.Data = value;
            }
        }
    }
}
