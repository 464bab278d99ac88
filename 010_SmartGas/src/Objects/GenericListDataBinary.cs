/*
 * Converts an array of IBinary records to one concatenated byte block and back. Decode makes a new
 * T for each record and lets it read itself from one shared stream. Encode joins each item's
 * GetBinary in array order, and the string forms wrap both with hex conversion.
 */
using SmartGas.Common;
using SmartGas.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;

namespace SmartGas.Objects
{
    /// <summary>
    /// Konwerter tablicy obiektów typu wskazanego w generyku dla obiektu typu Var...
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class GenericListDataBinary<T> : IDataBinary<T[]> where T : IBinary, new()
    {
        public GenericListDataBinary()
        {
        }

        public T[] Decode(byte[] data)
        {
            List<T> list = new List<T>();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data))
            {
                // Reading continues while two or more bytes remain, so a single trailing byte is
                // ignored. For example, 8 bytes of 4-byte records give 2 items. Each InitBinary
                // must consume bytes, or the loop never ends.
                while (ms.Position < ms.Length - 1)
                {
                    T item = new T();
                    item.InitBinary(ms);
                    list.Add(item);
                }
            }
            return list.ToArray();
        }

        public T[] DecodeStr(string val)
            => Decode(EvmeLix.HexHelpers.GetStringToBytes(val));

        public byte[] Encode(T[] val)
        {
            List<byte> outBytes = new List<byte>();
            // No separators or counts are written, so Decode relies on each record's size being
            // fixed by its own InitBinary.
            foreach (T item in val)
            {
                outBytes.AddRange(item.GetBinary());
            }
            return outBytes.ToArray();
        }

        public string EncodeStr(T[] val)
            => EvmeLix.HexHelpers.GetBytesToString(Encode(val));
    }
}
