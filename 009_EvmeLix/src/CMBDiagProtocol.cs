using EvmeLix.Frames;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvmeLix
{
    /// <summary>
    /// Represents CMBDiag Protocol with real implementation
    /// </summary>
    public class CMBDiagProtocol : DataProtocolBase<IBaseFrame>
    {
        /// <summary>
        /// Constructor for CMBDiag Protocol class
        /// </summary>
        /// <param name="comm">Commnunication interface</param>
        public CMBDiagProtocol(ICommunication comm, int devTimeout, int interFrameDelay, ushort retries)
            : base(comm, devTimeout, interFrameDelay, retries, devTimeout, devTimeout * 2, 0, null, false) { }

        /// <summary>
        /// Returns a frame from buffer
        /// </summary>
        /// <param name="dataBuff"></param>
        /// <returns></returns>
        protected override IBaseFrame AnalyzeBuffer(List<byte> dataBuff)
        {
            // A frame is exactly 24 bytes, so shorter buffers cannot hold one.
            if (dataBuff.Count < 24)
                return null;
            List<byte> frm = new List<byte>();
            // The bound keeps the whole 24-byte window inside the buffer; a marker within the last
            // 23 bytes is left for later data.
            for (int i = 0; i + 24 <= dataBuff.Count; i++)
            {
                if (dataBuff[i] == 68 && dataBuff[i + 1] == 71 && dataBuff[i + 2] == 76)
                {
                    for (int cnt = 0; cnt < 24; cnt++)
                    {
                        frm.Add(dataBuff[cnt + i]);
                    }
                    // Returns the first match only and does not remove it from the buffer.
                    return new TestRawFrame(frm.ToArray());
                }
            }

            return null;
        }
    }
}
