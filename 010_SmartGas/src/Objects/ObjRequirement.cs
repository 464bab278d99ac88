/*
 * Feature requirement flags for objects as int, combined with bitwise OR, for example R | V =
 * 0x0009. The bit positions differ from DeviceFeaturesOptions, where V is 1 << 1 and Z is 1 << 3,
 * so values cannot be cast between the two.
 */
using System;
using System.ComponentModel;

namespace SmartGas.Objects
{
    [FlagsAttribute]
    public enum ObjRequirement : int
    {
        none = 0,
        [Description("wszystkie urządzenia, w tym rejestrator gazomierzowy")]
        R = 0x0001,
        [Description("sterowanie zaworem")]
        Z = 0x0002,
        [Description("funkcja przedpłaty")]
        P = 0x0004,
        [Description("funkcjonalność naliczania oparta o objętości")]
        V = 0x0008,
        [Description("funkcjonalność naliczania oparta o energię")]
        E = 0x0010,
        [Description("funkcjonalność detekcji ingerencji w urządzenie pomiarowe")]
        I = 0x0020,
        [Description("obsługa techniki komunikacyjnej SMS")]
        S = 0x0040,
        [Description("obsługa techniki komunikacyjnej pakietowej transmisji danych, GPRS")]
        G = 0x0080,
        /// <summary>
        /// o is not a feature bit but marks the object as optional.
        /// </summary>
        [Description("wskazuje na nieobligatoryjność obsługi obiektu")]
        o = 0x0100,
        [Description("obiekty systemowe")]
        system = 0x0200
    }
}
