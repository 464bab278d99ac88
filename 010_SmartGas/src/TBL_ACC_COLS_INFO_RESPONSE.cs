/*
 * Column-list table option with code EnumOBJ.TBL_ACC_COLS_INFO. It uses the TBL_COLS layout of a
 * count byte and big-endian column ids, and shares its code byte with TBL_ACC_COLS_INFO_REQEST.
 */
using System;
using System.Text;
using SmartGas.Helpers;


namespace SmartGas
{
    [Serializable]
    public class TBL_ACC_COLS_INFO_RESPONSE : TBL_COLS
    {
        public TBL_ACC_COLS_INFO_RESPONSE()
        {

        }
        public TBL_ACC_COLS_INFO_RESPONSE(UInt16[] columns)
            : base(columns)
        {
            Columns = columns;
        }
        #region Base overrides

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("TBL_ACC_COLS_INFO_RESPONSE");
            result.AppendLine(base.ToString());

            return result.ToString();
        }

        #endregion

        public override byte Code { get { return (byte)EnumOBJ.TBL_ACC_COLS_INFO; } }
    }
}
