/*
 * Base for every table selection record: one code byte followed by type-specific parameters.
 * InitBinary accepts a record only when its code byte matches and InitRaw succeeds. Otherwise it
 * moves the stream back, which lets ObjTab try a list of candidates on the same bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvmeLix;

namespace SmartGas
{
    [Serializable]
    public abstract class TableOption : NotificationBase, Common.IBinary
    {
        public abstract byte Code { get; }

        public abstract byte[] RawParams { get; }
        protected abstract bool InitRaw(BinaryReader br);

        #region IBinary Members

        /// <summary>
        /// The stream must support seeking for the rewind. The BinaryReader is not disposed,
        /// because disposing it would close the caller's stream.
        /// </summary>
        public virtual bool InitBinary(Stream inData)
        {
            var savePos = inData.Position;
            bool noError = false;

            var br = new BinaryReader(inData);
            var typ = br.ReadByte();
            if (typ == this.Code)
                noError = InitRaw(br);

            if (!noError)
                inData.Position = savePos;

            return noError;
        }

        /// <summary>
        /// The code byte comes first, so InitBinary on another instance of the same class can match
        /// it.
        /// </summary>
        public virtual byte[] GetBinary()
        {
            var result = new List<byte>() { this.Code };
            result.AddRange(RawParams);
            return result.ToArray();
        }

        #endregion

        public override string ToString()
        {
            var result = "Code: " + Code;
            return result;
        }
    }
}
