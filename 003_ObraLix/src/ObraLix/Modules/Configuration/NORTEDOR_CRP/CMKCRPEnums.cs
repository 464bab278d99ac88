/*
 * Encoder modes, LF weights and QmSrc. Each LFWeight value is 1000 times the number in its name,
 * so W_0_1 is 100.
 */
using System;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public enum EncoderMode : byte
    {
        Off = 0,
        Normal = 1,
        Power = 2
    }

    public enum LFWeight : ushort
    {
        W_0_01 = 10,
        W_0_1 = 100,
        W_1 = 1000,
        W_10 = 10000
    }

    [Flags]
    public enum QmSrc : byte
    {
        LF = 0,
        HF = 1
    }
}
