/*
 * Base for optional packet sections whose presence depends on a control-byte flag exposed through
 * IsOn. InitBinary and GetBinary wrap the subclass's Init and GetRaw. When the flag is clear,
 * nothing is read from the stream and an empty array is written, so the flag must be correct
 * before either call.
 */
using System;
using SmartGas.Common;
using System.IO;
using EvmeLix;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public abstract class PacketFunction : IPacketFunction, IBinary
    {
        protected IPacketBase packet;
        public PacketFunction(IPacketBase pckt)
        {
            packet = pckt;
        }

        #region IBinary Members

        public abstract bool IsOn
        {
            get;
            set;
        }
        protected abstract bool Init(Stream inData);
        protected abstract byte[] GetRaw();

        /// <summary>
        /// Inicjalizuje dane
        /// </summary>
        public bool InitBinary(Stream inData)
        {
            // A clear flag returns true without consuming any bytes, so an absent section counts
            // as a successful parse.
            if (!IsOn)
                return true;
            else
                return Init(inData);
           
        }

        /// <summary>
        /// Pobiera dane binarne
        /// </summary>
        public byte[] GetBinary()
        {
            if (IsOn)
                return GetRaw();
            else
                return new byte[0];
        }
        #endregion
    }
}
