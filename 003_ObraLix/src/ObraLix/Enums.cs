/*
 * Enumerations shared across device configuration: output, input and switch state flags, serial
 * settings, gas algorithms, record types, image keys and user rights. Flag enums give each item
 * one bit and combine by OR; the other enums hold one coded value. Several serial enums store an
 * index or code rather than the quantity itself, so their numeric value cannot be read as a baud
 * rate, bit count or parity number.
 */
using System;
using System.ComponentModel;
using ObraLix.Modules.Configuration.NORTEDOR_CRP.GasComposition;

namespace ObraLix
{
    /// <summary>
    /// All eight bits of the byte are used, so any set of outputs fits and the full set is 255.
    /// </summary>
    [Flags]
    public enum ActiveOUT : byte
    {
        NONE = 0,
        OUT1 = 1,
        OUT2 = 2,
        OUT3 = 4,
        OUT4 = 8,
        VbsProp = 16,
        Out2Hz = 32,
        ByPassLF = 64,
        ByPassHF = 128
    }

    /// <summary>
    /// Values are indices 0 to 9, and the rate itself is in the Description. Rates double from 300
    /// up to 38400, then go to 57600 and 115200, so b9600 is 5.
    /// </summary>
    public enum BaudRates : byte
    {
        [Description("300")]
        b300 = 0,
        [Description("600")]
        b600 = 1,
        [Description("1200")]
        b1200 = 2,
        [Description("2400")]
        b2400 = 3,
        [Description("4800")]
        b4800 = 4,
        [Description("9600")]
        b9600 = 5,
        [Description("19200")]
        b19200 = 6,
        [Description("38400")]
        b38400 = 7,
        [Description("57600")]
        b57600 = 8,
        [Description("115200")]
        b115200 = 9
    }

    public enum C6PlusRatio : ushort
    {
        C6_48_35_17 = 0,
        C6_60_30_10 = 1,
        C6_57_29_14 = 2,
        C6_50_50_0 = 3
    }

    public enum Cfg1 : byte
    {
        Mole = 0,
        Volume = 1
    }

    public enum Cfg2 : byte
    {
        Parametrs = 0,
        GasComposition = 1
    }

    /// <summary>
    /// Bits 0 to 10 have the same names and positions as the low bits of StateIN, so a CfgIn value
    /// lines up with the matching StateIN bits.
    /// </summary>
    [Flags]
    public enum CfgIn : ushort
    {
        IN1_Active = 1,
        IN2_Active = 2,
        IN3_Active = 4,
        IN4_Active = 8,
        IN5_Active = 16,
        IN6_Active = 32,
        IN56_Namur = 64,
        IN5_Z_Activate = 128,
        IN5_R_Activate = 256,
        IN6_Z_Activate = 512,
        IN6_R_Activate = 1024
    }

    /// <summary>
    /// Internal channels use bits 0 and 1 and external channels use bits 4 to 7; bits 2 and 3 are
    /// unused.
    /// </summary>
    [Flags]
    public enum ConfigCPC03 : byte
    {
        NONE = 0,
        Cpc1Int = 1,
        Cpc2Int = 2,
        Cpc1Ext = 16,
        Cpc2Ext = 32,
        Cpc3Ext = 64,
        Cpc4Ext = 128
    }

    /// <summary>
    /// Coded as d8 = 0 and d7 = 1, so the value is not the bit count.
    /// </summary>
    public enum DataBits : byte
    {
        [Description("7")]
        d7 = 1,
        [Description("8")]
        d8 = 0
    }

    public enum GasAlg : byte
    {
        SGERG88 = 0,
        AGA8_92DC = 1,
        Fixed = 2,
        GERG91 = 3,
        AGANX19 = 4,
        AGA8G1 = 5,
        AGA8G2 = 6,
        PropanButan = 7,
        Azot = 8,
        Powietrze = 9,
        DwutlenekWegla = 10,
        Wodor = 11
    }

    public enum ImgElement : int
    {
        General = 0,
        Configuration = 1,
        Update = 2,
        Info = 3,
        GasMeter = 4,
        Gas = 5,
        Alarms = 6,
        Clock = 7,
        COMPort = 8,
        Inputs = 9,
        Outputs = 10,
        Pressure = 11,
        Temperature = 12,
        Encoder = 13,
        GasCounters = 14,
        Display = 15,
        Limits = 16,
        Users = 17,
        Opto = 18
    }

    /// <summary>
    /// Six independent bits with values 1 to 32; bits 6 and 7 are unused.
    /// </summary>
    [Flags]
    public enum LCDConfig : byte
    {
        BackLighthAutoOnBatt = 1,
        BackLighthAutoOnExtPwr = 2,
        BackLighthOnDetectExtPwr = 4,
        LcdAlwaysOnExtPwr = 8,
        LcdOnDetectExpPwr = 16,
        LcdOffDetectExpPwr = 32
    }

    /// <summary>
    /// Each swap is an independent bit, so SwapBytes | SwapWords gives 3.
    /// </summary>
    [Flags]
    public enum ModbusSwap : byte
    {
        NONE = 0,
        SwapBytes = 1,
        SwapWords = 2,
        SwapDWords = 4
    }

    /// <summary>
    /// The codes are 0, 1 and 3, with 2 unused: Odd = 1 and Even = 3.
    /// </summary>
    public enum Parities : byte
    {
        [LocalizableDescription("Brak")]
        NONE = 0,
        [LocalizableDescription("Even")]
        Even = 3,
        [LocalizableDescription("Odd")]
        Odd = 1
    }

    /// <summary>
    /// IN1 to IN6 take bits 0 to 5, so IN3 | IN5 gives 20.
    /// </summary>
    [Flags]
    public enum PolarIN : byte
    {
        NONE = 0,
        IN1 = 1,
        IN2 = 2,
        IN3 = 4,
        IN4 = 8,
        IN5 = 16,
        IN6 = 32
    }

    [Flags]
    public enum PolarOUT : byte
    {
        NONE = 0,
        OUT1 = 1,
        OUT2 = 2,
        OUT3 = 4,
        OUT4 = 8
    }

    public enum RecType : int
    {
        CData = 0,
        Freq = 1,
        Momentary = 2,
        Daily = 3
    }

    /// <summary>
    /// Each value equals the digit in its name.
    /// </summary>
    public enum RezP : ushort
    {
        p2 = 2,
        p3 = 3,
        p4 = 4
    }

    /// <summary>
    /// SW1 to SW3 take bits 0 to 2 and Production takes bit 3; OFF = 0 means no bit is set.
    /// </summary>
    [Flags]
    public enum SWState : byte
    {
        OFF = 0,
        SW1 = 1,
        SW2 = 2,
        SW3 = 4,
        Production = 8
    }

    /// <summary>
    /// Bits 0 to 10 mirror CfgIn, and bits 11 to 15 add the LF states and power detection, so all
    /// sixteen bits are used.
    /// </summary>
    [Flags]
    public enum StateIN : ushort
    {
        NONE = 0,
        IN1Active = 1,
        IN2Active = 2,
        IN3Active = 4,
        IN4Active = 8,
        IN5Active = 16,
        IN6Active = 32,
        IN56_Namur = 64,
        IN5_Z_Active = 128,
        IN5_R_Active = 256,
        IN6_Z_Active = 512,
        IN6_R_Active = 1024,
        LF = 2048,
        LFb = 4096,
        LFc = 8192,
        ExtPowerDetect = 16384,
        NAMURPowerDetect = 32768
    }

    /// <summary>
    /// The bit layout matches PolarOUT, with OUT1 to OUT4 on bits 0 to 3.
    /// </summary>
    [Flags]
    public enum StateOUT : byte
    {
        NONE = 0,
        OUT1_Active = 1,
        OUT2_Active = 2,
        OUT3_Active = 4,
        OUT4_Active = 8
    }

    public enum StopBits : byte
    {
        [Description("1")]
        One = 0,
        [Description("2")]
        Two = 1
    }

    [Flags]
    public enum SymCfg : byte
    {
        NONE = 0,
        Tzast = 1,
        P1zast = 2
    }

    /// <summary>
    /// Users 0 to 3 take bits 0 to 3 and bSERWIS_ACTIV takes bit 15; bits 4 to 14 are unused.
    /// </summary>
    [Flags]
    public enum UsersCfg : ushort
    {
        NONE = 0,
        bUSER0_ACTIV = 1,
        bUSER1_ACTIV = 2,
        bUSER2_ACTIV = 4,
        bUSER3_ACTIV = 8,
        bSERWIS_ACTIV = 32768
    }

    /// <summary>
    /// Bit 3 (value 8) is unused. Bits 0, 5, 6, 8, 9, 10 and 14 match DORRENIX AccRights, so
    /// bAuthModifyDevice | bAuthModifyLimits = 96 means the same rights in both enums.
    /// </summary>
    [Flags]
    public enum UsersRights : ushort
    {
        NONE = 0,
        [Description("uprawnienia do konfiguracji COM1")]
        bAuthModifyCOM1 = 1,
        [Description("uprawnienia do konfiguracji COM2")]
        bAuthModifyCOM2 = 2,
        [Description("uprawnienia do konfiguracji COM3")]
        bAuthModifyCOM3 = 4,
        [Description("uprawnienia do konfiguracji OPTO")]
        bAuthModifyOPTO = 16,
        [Description("uprawnienia do konfiguracji urzadzenia")]
        bAuthModifyDevice = 32,
        [Description("uprawnienia do konfiguracji limitów")]
        bAuthModifyLimits = 64,
        [Description("zmiany parametrów istotnych metrologicznie + kwitowanie alarmów")]
        bAuthModifyMID = 128,
        [Description("uprawnienia do konfiguracji zegara RTC")]
        bAuthModifyRTC = 256,
        [Description("uprawnienia do konfiguracji uprawnień uzytkownikow")]
        bAuthModifyUser = 512,
        [Description("uprawnienia do upgrade FW")]
        bAuthUpgradeFW = 1024,
        [Description("uprawnienia do kasowania urzadzenia (bazy danych, etc.)")]
        bAuthErase = 16384,
        [Description("uprawnienia do restartu urzadzenia")]
        bAuthRestart = 32768
    }
}
