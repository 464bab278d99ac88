/*
 * Enumerations for a CPT04E device's settings: user access rights, database period, flow
 * direction, interface and output modes, serial framing, power state and user state. They are
 * backed by byte or ushort, so each value fits a fixed-width field, and several members carry
 * Description attributes. AccRights and IOStates are flag enums that combine by bitwise OR, while
 * the other enums hold one value at a time.
 */
using System;
using System.ComponentModel;

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Each right is its own bit, so a set of rights is their OR: Device | Limits gives 96. Bit
    /// positions match ObraLix.UsersRights, except that bit 15 is named Default here and
    /// bAuthRestart there.
    /// </summary>
    [Flags]
    public enum AccRights : ushort
    {
        AUTH__UsersLevel_None = 0,
        AUTH__UsersLevel_CommunicationPorts = 1,
        AUTH__UsersLevel_Device = 32,
        AUTH__UsersLevel_Limits = 64,
        AUTH__UsersLevel_RTC = 256,
        AUTH__UsersLevel_User = 512,
        AUTH__UsersLevel_Upgrade = 1024,
        AUTH__UsersLevel_Erase = 16384,
        AUTH__UsersLevel_Default = 32768
    }

    /// <summary>
    /// Each value is the number of minutes in the member's name, and every value divides 60 evenly.
    /// Only five members carry a Description.
    /// </summary>
    public enum DBPeriod : byte
    {
        [Description("60 min")]
        M60 = 60,
        M30 = 30,
        [Description("20 min")]
        M20 = 20,
        [Description("15 min")]
        M15 = 15,
        [Description("12 min")]
        M12 = 12,
        M10 = 10,
        M6 = 6,
        M5 = 5,
        M4 = 4,
        M3 = 3,
        M2 = 2,
        [Description("1 min")]
        M1 = 1
    }

    public enum FlowDir : byte
    {
        [Description("FWD")]
        FWD = 0,
        [Description("REV")]
        REV = 1
    }

    public enum INTType : ushort
    {
        NONE = 0,
        [Description("Pętla prądowa 4_20")]
        I4_20 = 1,
        Encoder = 2,
        RS485 = 3,
        MBus = 4
    }

    [Flags]
    public enum IOStates : ushort
    {
        LF = 1,
        OUT1 = 2,
        OUT2 = 4,
        IN = 8,
        SW = 16
    }

    public enum LFMode : ushort
    {
        LF = 1,
        LF_Encoder = 2,
        LF_BC = 3,
        LF_Fwd = 4
    }

    public enum LFNamurSW : ushort
    {
        OFF = 0,
        ON = 1
    }

    public enum MBusMode : byte
    {
        INT64 = 0,
        INT32 = 1
    }

    /// <summary>
    /// LF2 = 5 exists only here; OUT2Mode uses the same numbering but stops at LF = 4.
    /// </summary>
    public enum OUT1Mode : ushort
    {
        OFF = 0,
        FDir = 1,
        AFK = 2,
        GasGuard = 3,
        LF = 4,
        LF2 = 5
    }

    public enum OUT2Mode : ushort
    {
        OFF = 0,
        FDir = 1,
        AFK = 2,
        GasGuard = 3,
        LF = 4
    }

    /// <summary>
    /// Here Odd is 2, while ObraLix.Parities codes Odd as 1 and Even as 3, so a raw value means
    /// different things in the two enums.
    /// </summary>
    public enum ParityMode : byte
    {
        NONE = 0,
        Even = 1,
        Odd = 2
    }

    public enum PwrState : byte
    {
        [Description("Brak")]
        MYSYS__EXT_eePowerStatus_Unplugged = 0,
        [Description("Podłączone")]
        MYSYS__EXT_eePowerStatus_PluggedIn = 1,
        [Description("Podłączone - (overcurrent)!")]
        MYSYS__EXT_eePowerStatus_PluggedIn_OverCurrent = 2
    }

    /// <summary>
    /// Two stop bits are coded as 2, not 1; this differs from StopBits in ObraLix, where Two
    /// is 1.
    /// </summary>
    public enum StopBit : byte
    {
        S1 = 0,
        S2 = 2
    }

    public enum SysLanguage : byte
    {
        PL = 0,
        EN = 1
    }

    public enum UserState : byte
    {
        Inactive = 0,
        Active = 1,
        TimeBlocked = 2
    }
}
