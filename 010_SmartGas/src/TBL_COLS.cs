/*
 * Base for table options that carry a list of 16-bit column ids. It writes and reads a count byte
 * followed by each id in big-endian order. TBL_ACC_COLS and TBL_ACC_COLS_INFO_RESPONSE reuse this
 * layout with their own code bytes. ObjTabData reads Columns to build one object prototype per
 * column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvmeLix;
using SmartGas.Helpers;

namespace SmartGas
{
    [Serializable]
    public abstract class TBL_COLS : TableOption
    {
        protected TBL_COLS()
        {
            Columns = new UInt16[]{};
        }
        protected TBL_COLS(UInt16[] columnsToGet)
        {
            Columns = columnsToGet;
        }

        UInt16[] m_Columns;
        public UInt16[] Columns
        {
            get
            {
                return m_Columns;
            }

            set
            {
                m_Columns = value;
                OnPropertyChanged("Columns");
                OnPropertyChanged("RawParams");
            }
        }
       
        #region Base overrides

        /// <summary>
        /// The count is one byte, so at most 255 columns can be sent. Each id is reversed from
        /// BitConverter's output, which gives big-endian on a little-endian host. Example: columns
        /// 0x0102 and 0x0010 give 02 01 02 00 10.
        /// </summary>
        public override byte[] RawParams
        {
            get 
            {
                var result = new List<byte>();
                result.Add((byte)Columns.Length);
                foreach (var colVal in Columns)
                {
                    byte[] valBytes = BitConverter.GetBytes(colVal);
                    Array.Reverse(valBytes);
                    result.AddRange(valBytes);
                }

                return result.ToArray(); 
            }
        }

        /// <summary>
        /// Mirrors RawParams: a count byte, then two bytes per id, reversed back into host order
        /// before conversion.
        /// </summary>
        protected override bool InitRaw(BinaryReader br)
        {
            var colCount = br.ReadByte();
            var colDefs = new UInt16[colCount];
            for (int index = 0; index < colCount; index++)
            {
                var valBytes = br.ReadBytes(2);
                Array.Reverse(valBytes);
                colDefs[index] = BitConverter.ToUInt16(valBytes, 0);
            }

            Columns = colDefs;
            OnPropertyChanged("Columns");
            OnPropertyChanged("RawParams");

            return true;
        }

        public override string ToString()
        {
            var str = new StringBuilder();
            str.AppendLine(base.ToString());
            str.AppendLine(string.Format("Columns count: {0}", Columns.Length.ToString()));
            // Each id is shown as at least three lowercase hex digits, for example 0x10 as 010.
            str.AppendLine(string.Join(" ", Columns.Select(x => x.ToString("x3"))));
            return str.ToString();
        }

        #endregion

    }
}
