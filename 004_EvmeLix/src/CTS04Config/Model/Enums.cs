/*
 * Enumerations giving typed names to the raw 16-bit and 8-bit values stored in the configuration,
 * plus the IConfigItem and ImportExportData contracts for configuration entries. Each enum's
 * underlying type fixes the width of its stored value, so changing ": ushort" to ": byte" changes
 * the byte layout. Enums marked [Flags] are combined with bitwise OR; the others hold one member
 * at a time. Several pairs, such as DataBits and DataBits2, describe the same setting with
 * different numbers, so the right one must match the stored encoding.
 */
using System;
using System.ComponentModel;

namespace CTS04Config.Model
{
    /// <summary>
    /// The members are single bits (1, 2, 4, 8), but without [Flags] a combination such as FTP |
    /// TCP = 3 still fits in a ushort and ToString prints "3" instead of member names.
    /// </summary>
    public enum CommChannel : ushort
    {
        NONE = 0,
        FTP = 0x01,
        TCP = 0x02,
        UDP = 0x04,
        EMAIL = 0x08
    }

    /// <summary>
    /// Same numeric layout as CommChannel; only the last member is named MAIL instead of EMAIL, and
    /// both are 8.
    /// </summary>
    public enum CommunicationChannel : ushort
    {
        NONE = 0,
        FTP = 0x01,
        TCP = 0x02,
        UDP = 0x04,
        MAIL = 0x08
    }

    /// <summary>
    /// Once and Always take implicit values 1 and 2, counting on from Off = 0.
    /// </summary>
    public enum CurrentGM2DataMode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Jednorazowo")]
        Once,

        [Description("Włączone")]
        Always,
    }

    /// <summary>
    /// The values jump from 1 to 4; a stored 2 or 3 still casts without error but matches no
    /// member.
    /// </summary>
    public enum DDGM1Mode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone ostatnia doba gaz.")]
        LastGasDay = 1,

        [Description("Włączone od czasu")]
        FromTime = 4,
    }

    public enum DDGM3Mode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone ostatnia doba gaz.")]
        LastGasDay = 1,

        [Description("Włączone od czasu")]
        FromTime = 4
    }

    /// <summary>
    /// Unlike DDGM1Mode, the value 2 here means FromIdx, and 1 is unused.
    /// </summary>
    public enum DRCDataGM3Mode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone od indeksu")]
        FromIdx = 2,

        [Description("Włączone od czasu")]
        FromTime = 4
    }

    public enum DROGM2Mode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        FromTime = 4
    }

    /// <summary>
    /// The numeric value equals the data-bit count, 7 or 8.
    /// </summary>
    public enum DataBits : ushort
    {
        [Description("7")]
        d7 = 7,

        [Description("8")]
        d8 = 8,
    }

    /// <summary>
    /// Byte encoding where 8 data bits is 0 and 7 is 1, so a zero byte means d8, not d7.
    /// </summary>
    public enum DataBits2 : byte
    {
        [Description("7")]
        d7 = 1,

        [Description("8")]
        d8 = 0,
    }

    /// <summary>
    /// The bits 0x10, 0x20 and 0x40 are the same as the profile bits in DeviceEventAlarmMode, so a
    /// profile keeps its bit position in both types; for example, 0x10 | 0x40 = 0x50 selects
    /// profiles 1 and 3.
    /// </summary>
    [Flags]
    public enum DeviceAlarmsEventsDestination:ushort
    {
        Profile1 = 0x10,
        Profile2 = 0x20,
        Profile3 = 0x40
    }

    /// <summary>
    /// The low bits choose what is sent (All 1, OnlyNew 2) and the 0x10 to 0x40 bits add profiles,
    /// so OnlyNew | SendWithProfile2 gives 0x22. Because Off is 0, HasFlag(Off) is true for every
    /// value.
    /// </summary>
    [Flags]
    public enum DeviceEventAlarmMode : ushort
    {
        [Description("Wyłączone")]
        Off = 0x00,

        [Description("Wyślij wszystkie")]
        All = 0x01,

        [Description("Wyślij tylko nowe")]
        OnlyNew = 0x02,

        [Description("Dodawaj do profilu 1")]
        SendWithProfile1 = 0x10,

        [Description("Dodawaj do profilu 2")]
        SendWithProfile2 = 0x20,

        [Description("Dodawaj do profilu 3")]
        SendWithProfile3 = 0x40
    }

    /// <summary>
    /// Last_n_Events has the implicit value 1.
    /// </summary>
    public enum Ev2Mode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        Last_n_Events
    }

    /// <summary>
    /// FromIdx has the implicit value 1.
    /// </summary>
    public enum Ev3Mode : ushort
    {

        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone")]
        FromIdx
    }

    public enum GMStructMode:ushort
    {
        Never = 0,
        Always = 1,
        Once = 2,
        OnDetect = 4
    }

    /// <summary>
    /// Through ImportExportData, each item both reads its value (Initialize) and produces its raw
    /// bytes (GetRawData) in addition to the state members below.
    /// </summary>
    public interface IConfigItem : INotifyPropertyChanged, IDataErrorInfo, ImportExportData
    {
        bool Enabled { get; }

        string Name { get; }

        string Description { get; }
           
        /// <summary>
        /// Czy można tego elementu używać (zmieniać)
        /// </summary>
        bool CanBeModified { get; }

        string ValueDesc { get; }
        string OldValueDesc { get; }

        void SetDefaultValue();

        void SetInitializedValue();

        InitializeMode InitMode { get; }

        bool IsValid { get; }

        bool HasChanged { get; }
        bool WasInitialized { get; }
        System.DateTime InitializedTime { get; }

        /// <summary>
        /// Podczas wysyłania wywyłaną jest tylko ta część konfiguracji, claego modułu, której flag HasChanged jest ustawiona na true.
        /// </summary>
        void Send();

        string Warning { get; }

        byte FilterLevel { get; }
    }

    /// <summary>
    /// No values are assigned, so members are numbered 0 upward in order (GazModem 0, Structures 1,
    /// …); inserting a member shifts every later number.
    /// </summary>
    public enum ImgElementCTS04
    {
        GazModem, Structures, General, Modbus, Profile, EventsGM3, DRO, DRD, DRC, CurrentData, Channels, Configuration, Protocols,
        Diagnostics, FTP, GSM, StateInputs, Mail, NTP, Opto, RSGaz2, Power, RSGaz2Prot, ServerMode, Sync, TCPUDP, Time, Schedule,
        Yellow, Gray, Green
    }

    /// <summary>
    /// Initialize takes a BinaryReader, which advances as it reads, so when items share one reader,
    /// each item's read position depends on the items read before it.
    /// </summary>
    public interface ImportExportData
    {
        bool Initialize(System.IO.BinaryReader reader, InitializeMode mode);
        byte[] GetRawData();
    }

    /// <summary>
    /// NONE = 0 is default(InitializeMode), the value of an unset field.
    /// </summary>
    public enum InitializeMode
    {
        NONE = 0,
        Device = 1,
        File = 2,
        App = 3
    }

    /// <summary>
    /// The numbering starts at 1, so default(Input), which is 0, matches no member.
    /// </summary>
    public enum Input : byte
    {
        In1 = 1,
        In2 = 2
    }

    /// <summary>
    /// Edge bits are 1 and 2, profile bits 4, 8 and 16, Server is 32, and the SMS bits are 128, 256
    /// and 512, leaving 64 unused; for example, RisingEdge | Profile2 | SMS = 1 + 8 + 128 = 137.
    /// </summary>
    [Flags]
    public enum InputAlarmMode : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Aktywacja 0->1")]
        RisingEdge = 1,

        [Description("Aktywacja 1->0")]
        FallingEdge = 2,

        [Description("Wykonaj profil 1")]
        Profile1 = 4,

        [Description("Wykonaj profil 2")]
        Profile2 = 8,

        [Description("Wykonaj profil 3")]
        Profile3 = 16,

        [Description("Uruchom tryb serwera (ONLINE)")]
        Server = 32,

        [Description("Wyślij SMS")]
        SMS = 128,

        [Description("Dołącz w SMS informacje o urządzeniu")]
        SMSDevInfo = 256,

        [Description("Dołącz w SMS własną wiadomość")]
        SMSOwnInfo = 512,
    }

    public enum ModbusMode : ushort
    {
        RTU = 0x0001
    }

    public enum Parities:ushort
    {
        [Description("Brak")]
        NONE = 0,

        [Description("Parzystość")]
        Even = 1,

        [Description("Nieparzystość")]
        Odd = 2
    }

    /// <summary>
    /// Byte encoding of parity: Even is 3 here but 1 in Parities, and Odd is 1 here but 2 there, so
    /// the two types cannot be cast into each other.
    /// </summary>
    public enum Parities2 : byte
    {
        [Description("ParzystośćBrak")]
        NONE = 0,

        [Description("ParzystośćParzyste")]
        Even = 3,

        [Description("ParzystośćNieparzyste")]
        Odd = 1
    }

    /// <summary>
    /// DuringCommunication has the implicit value 1.
    /// </summary>
    public enum PowerUpModes:ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Włączone podczas komunikacji")]
        DuringCommunication
    }

    public enum Profile : byte
    {
        Profil1 = 1,
        Profil2 = 2,
        Profil3 = 3
    }

    public enum ReadDataMode:ushort
    {
        NONE = 0,
        GazModem = 1,
        Modbus = 2
    }

    /// <summary>
    /// All = 1 and OnlyNew = 2 match the low bits of DeviceEventAlarmMode.
    /// </summary>
    [Flags]
    public enum SendAlarmsMode:ushort
    {
        Off = 0,
        All = 1,
        OnlyNew = 2
    }

    public enum StopBits : ushort
    {
        [Description("1")]
        One = 1,

        [Description("2")]
        Two = 2
    }

    /// <summary>
    /// Byte encoding where one stop bit is 0 and two are 1, unlike StopBits, which stores the
    /// count.
    /// </summary>
    public enum StopBits2 : byte
    {
        [Description("1")]
        One = 0x00,

        [Description("2")]
        Two = 0x01
    }

    public enum StructOptions : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Każdorazowo")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2
    }

    /// <summary>
    /// The same as StructOptions with AfterSync = 4 added.
    /// </summary>
    public enum StructOptions2 : ushort
    {
        [Description("Wyłączone")]
        Off = 0,

        [Description("Każdorazowo")]
        Always = 1,

        [Description("Jednorazowo")]
        Once = 2,

        [Description("Po synchronizacji")]
        AfterSync = 4
    }

    /// <summary>
    /// The values are 0, 2 and 4; 1 matches no member.
    /// </summary>
    public enum SynchReaction : ushort
    {
        NormalWork = 0x00,
        PairAgain = 2,
        Stop = 4
    }

    /// <summary>
    /// AutoChange and WinterTime take the implicit values 1 and 2.
    /// </summary>
    public enum TimeOptions : ushort
    {
        [Description("Wyłączona")]
        Off = 0,

        [Description("Autmatyczna zmiana")]
        AutoChange,

        [Description("Praca na czasie zimowym")]
        WinterTime
    }

    /// <summary>
    /// Once = 0x80 is the top bit of the byte and can be combined with a schedule bit; for example,
    /// Once | WeekDay = 0x82.
    /// </summary>
    [Flags]
    public enum TimeScheduleMode : byte
    {
        Off = 0,
        Daily = 1,                                                            // co dziennie
        WeekDay = 0x02,                                                       // dzień w tygodniu
        MonthDay = 0x04,                                                      // dzień w miesiącu
        Once = 0x80                                                           // jednorazowo
    }

    /// <summary>
    /// CTS04ToRSGAZ2 and RSGAZ2ToCTS04 take the implicit values 1 and 2.
    /// </summary>
    public enum TimeSyncMode : ushort
    {
        [Description("Wyłączona")]
        NONE = 0,

        [Description("Z CTS-04 do podł. urządzenia")]
        CTS04ToRSGAZ2,

        [Description("Z podł. urządzenia do CTS-04")]
        RSGAZ2ToCTS04
    }
}
