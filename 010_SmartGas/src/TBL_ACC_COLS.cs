/*
 * Column-list table option identified by EnumOBJ.TBL_ACC_COLS; it takes its column storage, wire
 * layout and parsing unchanged from TBL_COLS.
 */
using System;
using System.Text;
using SmartGas.Helpers;

namespace SmartGas
{
    [Serializable]
    public class TBL_ACC_COLS : TBL_COLS
    {
        public TBL_ACC_COLS()
        {
        }

        public TBL_ACC_COLS(UInt16[] columnsToGet)
            : base(columnsToGet)
        {
        }
        #region Base overrides

        /// <summary>
        /// This code byte is what TableOption.InitBinary compares against, and GetBinary writes it
        /// first.
        /// </summary>
        public override byte Code { get { return (byte)(EnumOBJ.TBL_ACC_COLS); } }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("TBL_ACC_COLS");
            sb.AppendLine(base.ToString());
            
            return sb.ToString();
        }

        #endregion
    }
}
