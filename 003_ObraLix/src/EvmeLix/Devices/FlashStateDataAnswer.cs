/*
 * InitData reads one byte from the supplied reader and casts it to FlashState; CRP03Device's flash
 * requests read this from Result.
 */
using EvmeLix;
using EvmeLix.GazModem;

namespace EvmeLix.Devices
{
    public class FlashStateDataAnswer : GazModemResponseData
    {
        public FlashState Result { get; private set; }

        public FlashStateDataAnswer(byte[] data, IGMDataStorage storage = null)
            : base(data, storage) { }

        protected override void InitData(IGazModemReader gmRD, IGMDataStorage device = null)
        {
            Result = (FlashState)gmRD.GetByte();
        }
    }
}
