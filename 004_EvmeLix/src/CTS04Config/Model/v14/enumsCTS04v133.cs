/*
 * Enumerations for the v14 model. Many reuse names from CTS04Config.Model with different values or
 * extra option bits, so the namespace a file imports decides the layout. For example, FTP is 0x01
 * in Model.CommChannel but 0x08 here. Several mode enums here add high option bits, such as
 * 0x0040, 0x0080 or 0x8000, that are ORed onto a base mode value.
 */
using System;
using System.ComponentModel;

namespace CTS04Config.Model.v14
{
    /// <summary>
    /// One bit per number; Num1 | Num3 = 0x05.
    /// </summary>
    [Flags]
    public enum SMSActive:ushort
    {
        NONE = 0x00,

        [Description("Numer 1")]
        Num1 = 0x01,

        [Description("Numer 2")]
        Num2 = 0x02,

        [Description("Numer 3")]
        Num3 = 0x04,
    }

    /// <summary>
    /// Seven single-bit tasks from 0x01 to 0x40 that can be combined; SMS | NTP = 0x41.
    /// </summary>
    [Flags]
    public enum ScheduleTask : ushort
    {
        NONE = 0x00,

        [Description("Wyślij SMS")]
        SMS = 0x01,

        [Description("Wykonaj profil 1")]
        Profile1 = 0x02,

        [Description("Wykonaj profil 2")]
        Profile2 = 0x04,

        [Description("Wykonaj profil 3")]
        Profile3 = 0x08,

        [Description("Spr. dost. firmw. i konfig. na FTP")]
        CfgFirmwareUpdate = 0x10,

        [Description("Uruchom tryb serwera (ONLINE)")]
        Online = 0x20,

        [Description("Synchronizuj czas z NTP")]
        NTP = 0x40
    }

    /// <summary>
    /// Profil2 and Profil3 take the implicit values 2 and 3.
    /// </summary>
    public enum Profile : byte
    {
        Profil1 = 1,
        Profil2,
        Profil3
    }

    public enum Input:byte
    {
        In1 = 1,
        In2 = 2
    }

    /// <summary>
    /// Three bits per channel kind: CSD uses bits 0 to 2, TCP bits 3 to 5 and UDP bits 6 to 8, so
    /// TCP_2 is 0x10.
    /// </summary>
    [Flags]
    public enum ActiveChannels : ushort
    {
        NONE = 0x0000,
        CSD_1 = 0x0001,
        CSD_2 = 0x0002,
        CSD_3 = 0x0004,
        TCP_1 = 0x0008,
        TCP_2 = 0x0010,
        TCP_3 = 0x0020,
        UDP_1 = 0x0040,
        UDP_2 = 0x0080,
        UDP_3 = 0x0100
    }

    /// <summary>
    /// Putting CSD at 0x01 moves FTP to 0x08 and EMAIL to 0x10 compared with Model.CommChannel.
    /// </summary>
    [Flags]
    public enum CommChannel : ushort
    {
        NONE = 0x00,
        CSD = 0x01,
        TCP = 0x02,
        UDP = 0x04,
        FTP = 0x08,
        EMAIL = 0x10
    }

    /// <summary>
    /// There is no zero member, so an empty value prints as "0".
    /// </summary>
    [Flags]
    public enum ServerMode : ushort
    {
        TCP = 0x0001,
        UDP = 0x0002,
        CSD = 0x0004
    }

    /// <summary>
    /// The numbers match Model.StopBits, but there are no display texts.
    /// </summary>
    public enum StopBits:ushort
    {
        One = 1,
        Two = 2
    }

    public enum DataBits:ushort
    {
        d7 = 7,
        d8 = 8
    }

    public enum Parities:ushort
    {
        NONE = 0,
        Even = 1,
        Odd = 2
    }

    public enum TimeOptions:ushort
    {
        [Description("Wyłączona")]
        Off = 0,

        [Description("Autmoatyczna zmiana")]
        AutoChange = 1,

        [Description("Praca na czasie zimowym")]
        WinterTime = 2
    }

    public enum TimeSyncMode:ushort
    {
        [Description("Wyłączona")]
        NONE = 0,

        [Description("Z CTS-04 do podł. urządzenia")]
        CTS04ToRSGAZ2,

        [Description("Z podł. urządzenia do CTS-04")]
        RSGAZ2ToCTS04
    }

    public enum StructOptions2 : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2,

        [Description("Po synchronizacji")]
        AfterSync = 4
    }

    /// <summary>
    /// PlumMode = 0x8000 is ORed onto a base mode; for example, Once | PlumMode = 0x8002, and
    /// masking off 0x8000 gives back Once.
    /// </summary>
    [Flags]
    public enum StructOptionsWithPlum : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2,

        [Description("Po synchronizacji")]
        AfterSync = 4,

        [Description("Urządzenie PLUM")]
        PlumMode = 0x8000   // sumowanie z trybem else.

    }

    /// <summary>
    /// GazModem1Mode = 0x0080 is an option bit on top of the mode; Always | GazModem1Mode = 0x0081.
    /// </summary>
    [Flags]
    public enum CurrentGM2DataMode:ushort
    {
        [Description("Wyłączone")]
        Off = 0x00,

        [Description("Włączone")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2,

        [Description("Urządzenie GazModem1")]
        GazModem1Mode = 0x0080
    }

    /// <summary>
    /// Two option bits sit above the mode; LastGasDay | Rows0Columns1 | GazModem1Mode = 0x01 + 0x40
    /// + 0x80 = 0xC1.
    /// </summary>
    [Flags]
    public enum DDGM3Mode:ushort
    {
        [Description("Wyłączone")]
        Off = 0x00,

        [Description("Włączone ostatnia doba gaz.")]
        LastGasDay = 1,

        [Description("Włączone od czasu")]
        FromTime = 4,

        [Description("Odczyt kolumnami (inaczej wierszami) dot. GM1")]
        Rows0Columns1 = 0x0040,

        [Description("Urządzenie GazModem1 (inaczej GM3)")]
        GazModem1Mode = 0x0080
    }

    /// <summary>
    /// FromTime | GazModem1Mode = 0x84.
    /// </summary>
    [Flags]
    public enum DROGM2Mode:ushort
    {
        [Description("Wyłączone")]
        Off = 0x00,

        [Description("Włączone")]
        FromTime = 4,

        [Description("Urządzenie GazModem1")]
        GazModem1Mode = 0x0080
    }

    public enum DRCDataGM3Mode:ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone od indeksu")]
        FromIdx = 2,

        [Description("Włączone od czasu")]
        FromTime = 4
    }

    public enum ModbusMode:ushort
    {
        RTU = 0x0001
    }

    public enum ReadDataMode:ushort
    {
        NONE = 0,
        GazModem = 1,
        Modbus = 2
    }

    /// <summary>
    /// OnAlways and OnAfterSync take the implicit values 1 and 2.
    /// </summary>
    public enum DeviceStateMode:ushort
    {
        [Description("Wyłączony")]
        Off = 0,

        [Description("Włączony")]
        OnAlways,

        [Description("Włączony po synchronizacji")]
        OnAfterSync
    }

    public enum StructOptions : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2
    }

    /// <summary>
    /// A [Flags] version whose GM1 and GM2 bits, 2 and 4, can be combined with FromIdxGM3 = 1.
    /// </summary>
    [Flags]
    public enum Ev3Mode:ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone urz. GM3 (indeks)")]
        FromIdxGM3 = 0x01,

        [Description("Włączone urz. GM1 (ile ostatnich)")]
        Last_n_EventsGM1 = 0x02,

        [Description("Włączone urz. GM2 (ile ostatnich)")]
        Last_n_EventsGM2 = 0x04
    }

    public enum SynchReaction : ushort
    {
        [Description("Normalna praca")]
        NormalWork = 0x00,

        [Description("Ponowna synchronizacja")]
        PairAgain = 2,

        [Description("Przerwanie pracy")]
        Stop = 4
    }

    /// <summary>
    /// The members take the implicit values 0 to 3, so Auto is the default.
    /// </summary>
    public enum eeNetworkMode:ushort
    {
        [Description("Auto")]
        eNetworkMode_Auto,

        [Description("GSM")]
        eNetworkMode_GSM,

        [Description("CatM1")]
        eNetworkMode_CatM1,

        [Description("NarrowBand")]
        eNetworkMode_NB
    }

    public enum eeUnsentDataMode:ushort
    {
        eUnsentDataMode_StoreAll = 0,
        eUnsentDataMode_StoreOnlyUnsent,
        eUnsentDataMode_Delete
    }
}
