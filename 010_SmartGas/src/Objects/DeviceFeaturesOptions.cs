using System;
using System.ComponentModel;

namespace SmartGas.Objects
{
    /// <summary>
    /// One bit per device feature in a 16-bit mask; the letters match the codes of ObjRequirement,
    /// but the bit values differ.
    /// </summary>
    [FlagsAttribute]
    public enum DeviceFeaturesOptions : ushort
    {
        /// <summary>
        /// Bit 0 stands for every device, the gas meter recorder included.
        /// </summary>
        [Description("Wszystkie urządzenia")]
        R =   1 << 0,    // wszystkie urządzenia, w tym rejestrator gazomierzowy
        [Description("Objętość")]
        V =   1 << 1,    // funkcjonalność naliczania oparta o objętości
        [Description("Energia")]
        E =   1 << 2,    // funkcjonalność naliczania oparta o energię
        [Description("Zawór")]
        Z =   1 << 3,    // sterowanie zaworem
        [Description("Przedpłaty")]
        P =   1 << 4,    // funkcja przedpłaty
        [Description("Diagnostyka")]
        D =   1 << 5,    // diagnostyka - detekcja stanu baterii
        [Description("SMS")]
        S =   1 << 6,    // obsługa techniki komunikacyjnej SMS
        [Description("GPRS")]
        G =   1 << 7,    // obsługa techniki komunikacyjnej pakietowej transmisji danych, GPRS
        /// <summary>
        /// Bits 8 to 11 each cover one kind of tampering detection.
        /// </summary>
        [Description("Ingernecja - demontaż")]
        IR =  1 << 8,    // detekcja demontażu	ingerencji w urządzenie pomiarowe
        [Description("Ingernecja - otwarcie")]
        IO =  1 << 9,    // detekcja otwarcia ingerencji w urządzenie pomiarowe
        [Description("Ingernecja - pole magnetyczne")]
        IM =  1 << 10,    // detekcja obecności pola magnetycznego ingerencji w urządzenie pomiarowe
        [Description("Ingernecja - plomba legalizacyjna")]
        IL =  1 << 11,    // detekcja uszkodzenia plomby legalizacyjnej ingerencji w urządzenie pomiarowe
        /// <summary>
        /// Bit 12 marks protection of legally relevant parameters.
        /// </summary>
        [Description("Ingernecja - ochrona parametrów istotnych prawnie")]
        L =   1 << 12     // ochrona parametrów istotnych prawnie
    }

    /// <summary>
    /// A one-byte form for readouts that holds only bits 1 to 7, so it has no R bit and no
    /// tampering bits.
    /// </summary>
    [FlagsAttribute]
    public enum DeviceFeaturesReadoutOptions : byte
    {
        NotPrepared = 0,
        /// <summary>
        /// Bit values match DeviceFeaturesOptions, so the low byte of that mask maps straight onto
        /// this one.
        /// </summary>
        [Description("Objętość")]
        V  = 1 << 1,    // funkcjonalność naliczania oparta o objętości
        [Description("Energia")]
        E  = 1 << 2,    // funkcjonalność naliczania oparta o energię
        [Description("Zawór")]
        Z  = 1 << 3,    // sterowanie zaworem
        [Description("Przedpłaty")]
        P  = 1 << 4,    // funkcja przedpłaty
        [Description("Diagnostyka")]
        D  = 1 << 5,    // diagnostyka - detekcja stanu baterii
        [Description("SMS")]
        S  = 1 << 6,    // obsługa techniki komunikacyjnej SMS
        [Description("GPRS")]
        G  = 1 << 7     // obsługa techniki komunikacyjnej pakietowej transmisji danych, GPRS
    }
}
