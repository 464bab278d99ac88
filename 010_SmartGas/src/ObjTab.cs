/*
 * Reads and writes the table-selection block of a message object: a one-byte length followed by a
 * run of TableOption records. Reading tries each allowed option in turn against the bytes and
 * restarts the scan after every match. Which options are allowed comes from
 * SmartGasHelpers.GetTableSelection, keyed on the header's get flag and on IsResponse. Writing
 * concatenates each selection's GetBinary output behind that length byte. ObjTabData builds on
 * these two overrides and appends its row data after the block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using SmartGas.Helpers;

namespace SmartGas
{
    [Serializable]
    public class ObjTab : ObjMain
    {
        public ObjTab(ushort id, bool isGet, TableOption[] selects, bool isResponse, bool isError = false)
            :base(new ObjHeader(isGet, id, isError))
        {
            // Selections may be null when built this way; GetExtraData treats null like an empty
            // array and writes a single zero length byte.
            Selections = selects;
            IsResponse = isResponse;
        }

        protected bool IsResponse { get; private set; }

        /// <summary>
        /// Evaluated on every access, so the parse loop in InitExtraData calls GetTableSelection
        /// again on each pass.
        /// </summary>
        protected virtual TableOption[] possibleOptions
        {
            get
            {
                return SmartGasHelpers.GetTableSelection(Header.IsGet, IsResponse);
            }
        }

        public TableOption[] Selections { get; private set; }

        #region Base overrides

        /// <summary>
        /// The selection block is copied out in full before any parsing, so the outer reader ends
        /// up just past it whatever the inner loop accepts. Trailing bytes that no option
        /// recognises are dropped, not left on the stream.
        /// </summary>
        protected override bool InitExtraData(System.IO.BinaryReader br)
        {
            // read table selection
            byte selectionLen = br.ReadByte();

            // read data
            byte[] selectionData = br.ReadBytes(selectionLen);

            var readSelections = new List<TableOption>();
            using (var ms = new MemoryStream(selectionData))
            {
                for (var index = 0; index < possibleOptions.Length; index++)
                {
                    var tabOpt = possibleOptions[index];
                    if (ms.Position >= ms.Length)
                        break;
                    // InitBinary rewinds the stream when the code byte does not match, so a failed
                    // try costs nothing and the next option sees the same bytes.
                    if (tabOpt.InitBinary(ms))
                    {
                        readSelections.Add(tabOpt);
                        // Resets the scan so the next record is matched against the full list
                        // again; records can come in any order and the same kind may appear more
                        // than once. Example: for allowed options [A, B] and bytes holding B then
                        // A, the scan matches B at index 1, restarts, and then matches A at index
                        // 0.
                        index = -1;
                    }
                }

                if (readSelections.Count > 0)
                    Selections = readSelections.ToArray();
                else
                    Selections = new TableOption[0];
            }

            return true;
        }

        protected override byte[] GetExtraData()
        {
            var head = new List<byte>();

            if (Selections != null && Selections.Length > 0)
            {
                var tabSelBytes = new List<byte>();
                foreach (var tbo in Selections)
                {
                    tabSelBytes.AddRange(tbo.GetBinary());
                }

                // The length is a single byte, so the encoded selections must total at most 255
                // bytes to read back the same way.
                head.Add((byte)tabSelBytes.Count);
                head.AddRange(tabSelBytes.ToArray());
            }
            else
            {
                head.Add(0);
            }

            return head.ToArray();
        }

        #endregion

        #region Base overrides

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine(base.ToString());
            sb.AppendLine("Selections num: " + Selections.Length);
            foreach (var selItem in Selections)
                sb.Append(selItem.ToString());

            return sb.ToString();
        }

        #endregion
    }
}
