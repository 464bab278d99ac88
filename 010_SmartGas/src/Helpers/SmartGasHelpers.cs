using System;
using System.Linq;
using EvmeLix;
using SmartGas.Objects;

namespace SmartGas.Helpers
{
    public static class SmartGasHelpers
    {
        /// <summary>
        /// The id group is the id's high byte: 0x1xx..0x4xx fixed 1-4 bytes, 0x5xx variable with
        /// a one-byte length, 0x6xx and 0x7xx tables with a two-byte length, 0x0xx reserved.
        /// </summary>
        public static SmartObjectPool GetIDGroup(this ushort id)
        {
            int grp = (id & 0x7FF) >> 8;
            return grp >= (int)SmartObjectPool.ObjVar2B ? SmartObjectPool.ObjVar2B : (SmartObjectPool)grp;
        }

        /// <summary>
        /// CRC-16/CCITT (polynomial 0x1021, start 0xFFFF).
        /// </summary>
        public static ushort CalculateCRC16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// One fresh instance of every table option that may appear in a request, or in a
        /// response.
        /// </summary>
        public static TableOption[] GetTableSelection(bool isGet, bool isResponse)
        {
            if (isResponse)
                return new TableOption[] { new TBL_ACC_IDX(), new TBL_ACC_TIME(), new TBL_ACC_TIME_BACK(), new TBL_ACC_TOTAL_IDX(),
                    new TBL_ACC_COLS(), new TBL_ACC_COLS_INFO_RESPONSE(), new TBL_ACC_TIME_BACK_REL_Response() };
            return new TableOption[] { new TBL_ACC_IDX(), new TBL_ACC_TIME(), new TBL_ACC_TIME_BACK(), new TBL_ACC_TOTAL_IDX(),
                new TBL_ACC_COLS(), new TBL_ACC_COLS_INFO_REQEST(), new TBL_ACC_TIME_BACK_REL_Request() };
        }

        /// <summary>
        /// The AES key given as hex text (32 digits for 16 bytes).
        /// </summary>
        public static byte[] GetPrivateKey(string key)
        {
            return HexHelpers.GetStringToBytes(key.Replace(" ", "").Replace("-", ""));
        }

        /// <summary>
        /// The packet IV: the 32-bit counter, little-endian.
        /// </summary>
        public static byte[] GetIV(uint iv)
        {
            return BitConverter.GetBytes(iv);
        }

        /// <summary>
        /// Prototype rows for indexes from..to of a table and the selections that address them,
        /// leaving the table itself untouched.
        /// </summary>
        public static Tuple<Obj[][], TableOption[]> CreatePrototypeTabObjects(ObjTabList tab, ushort from, ushort to, ushort[] columns = null)
        {
            ObjTabList prototype = tab.DeepClone();
            prototype.PreaparePrototypeTabObjects(from, to, columns);
            return Tuple.Create(prototype.ObjSaved.ToArray(), prototype.Selections);
        }
    }
}
