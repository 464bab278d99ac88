using SmartGas.Common;
using System;

namespace SmartGas.Objects
{
    /// <summary>
    /// Aplikacja przechowuje obiekt, którego długość wymagana jest stała dla całego projektu.
    /// Udostępnienie funkcji, która na podstawie wczytanych danych zwróci obiekt o pożądanej długości.
    /// </summary>
    [SerializableAttribute]
    public class Obj1BLengthFixed : IBinaryDataRequest
    {
        /// <param name="length">Pożądana długość obiektu</param>
        /// <param name="fillMark">Znacznik wypełnienia pola bajtami, dla odróżnienia uzyskanych rozmiarów danych wejściowych</param>
        public Obj1BLengthFixed(byte fillMark, byte length)
        {
            FillMark = fillMark;
            Length = length;
        }


        public byte FillMark { get; private set; }
        public byte Length { get; private set; }


        /// <summary>
        /// The result is always Length bytes: shorter data is padded with FillMark and longer data
        /// is cut off.
        /// </summary>
        public IObjBase PreaparePutRqstOrHandleGetRqst(bool isGet, ushort id, byte[] data)
        {
            byte[] res = new byte[Length];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = FillMark;
            }
            // For example, with Length 4, FillMark 0xFF and data {1,2}, the result is {1,2,FF,FF}.
            Array.Copy(data, res, data.Length <= Length ? data.Length : Length);
            return new ObjMainData<ObjDataVar1B>(new ObjHeader(isGet, id, false), new ObjDataVar1B(res));

        }
    }
}
