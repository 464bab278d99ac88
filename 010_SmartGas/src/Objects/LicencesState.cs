/*
 * Licence bits in one byte, one bit per licence from 1 to 32 and OFF = 0; values combine with
 * bitwise OR, so 5 means GSM_ADVANCED and GAZMODEM together, and bits 64 and 128 carry no name.
 */
using System;
using System.ComponentModel;

namespace SmartGas.Objects
{
    [FlagsAttribute]
    public enum LicencesState : byte
    {
        OFF = 0,
        [Description("GSM Advanced")]
        GSM_ADVANCED = 1,
        [Description("Energy")]
        ENERGY = 2,
        [Description("Gaz-Modem")]
        GAZMODEM = 4,
        [Description("ExtraPhoneNmbr")]
        EXTRA_PHONE_NBRS = 8,
        [Description("CRS-03 protocol")]
        EnableByLikeCRS03 = 16,    // enabled by like crs-03/04 : v<=c64
        [Description("Wyjście OUT1")]
        OUT1 = 32
    }
}
