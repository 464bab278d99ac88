/*
 * Converts between bytes or hex strings and a raw-bytes type T. Decoding creates T through its
 * byte-array constructor, and encoding calls T's own GetBinary or ToString.
 */
using NLog;
using SmartGas.Common;
using SmartGas.Helpers;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class GenericDataBinary<T> : IDataBinary<T> where T : class, IRawBytes
    {
        public T Decode(byte[] data)
        {
            // T must have a public constructor that takes byte[]; errors thrown by that
            // constructor propagate to the caller.
            return (T)Activator.CreateInstance(typeof(T), data);
        }

        public T DecodeStr(string val)
        {
            try
            {
                byte[] dataBytes = EvmeLix.HexHelpers.GetStringToBytes(val);
                return (T)Activator.CreateInstance(typeof(T), dataBytes);
            }
            catch (System.Runtime.Remoting.RemotingException rex)
            {
                GenericDataBinary<T>.logger.Error(rex.Message + "\nStack Trace: " + rex.StackTrace);
                return null;
            }
        }

        public byte[] Encode(T val)
        {
            return val.GetBinary();
        }

        public string EncodeStr(T val)
        {
            // Returns T's ToString, which for some types is a multi-line text rather than bare
            // hex.
            return val.ToString();
        }
        private static ILogger logger = LogManager.GetCurrentClassLogger();

    }

}
