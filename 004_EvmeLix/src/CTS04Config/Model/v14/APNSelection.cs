/*
 * Flags selecting APN entries; APNPrimary | APNSecondary = 0x0003 selects both.
 */
using System;

namespace CTS04Config.Model.v14
{
    [Flags]
    public enum APNSelection : ushort
    {
        NONE = 0,
        [System.ComponentModel.Description("APN nr 1")]
        APNPrimary = 0x0001,
        [System.ComponentModel.Description("APN nr 2")]
        APNSecondary = 0x0002
    }
}
