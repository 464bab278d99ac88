/*
 * Table option with no parameters: on the wire it is only its code byte. InitRaw reads nothing and
 * always succeeds, so a matching code byte is enough to accept it. Its code byte is the same as
 * the one TBL_ACC_COLS_INFO_RESPONSE uses.
 */
using System;
using System.Text;
using System.IO;
using SmartGas.Helpers;

namespace SmartGas
{
    [Serializable]
    public class TBL_ACC_COLS_INFO_REQEST : TableOption
    {
        public TBL_ACC_COLS_INFO_REQEST()
        {
        }
        #region Base overrides

        public override byte[] RawParams
        {
            // An empty array, so GetBinary gives a single byte.
            get { return new byte[] { }; }
        }

        protected override bool InitRaw(BinaryReader br)
        {
            return true;
        }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendLine("TBL_ACC_COLS_INFO_REQEST");
            result.AppendLine(base.ToString());

            return result.ToString();
        }

        #endregion

        public override byte Code { get { return (byte)EnumOBJ.TBL_ACC_COLS_INFO; } }
    }
}
