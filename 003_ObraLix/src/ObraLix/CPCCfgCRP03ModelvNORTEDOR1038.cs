using System.Linq;
using CRP03Configurator;
using EvmeLix.GazModem;
using System;
using System.Collections.Generic;

namespace ObraLix
{
    /// <summary>
    /// Model konfiguracji ciśnienia dla wersji SA 1.038
    /// </summary>
    public class CPCCfgCRP03ModelvNORTEDOR1038 : CPCCfgModelBase
    {
        public CPCCfgCRP03ModelvNORTEDOR1038(GMDeviceID devID, DPItem[] dp, NORTEDOR03GasComponentsModel gas)
            : base(devID, dp, gas)
        {
            // A zero interval is rejected; values up to 60 are accepted as they are, and anything
            // above must be a whole multiple of 60, so 120 passes and 90 fails. The default here
            // is 1.
            FreqInt = new ConfigElement<ushort>(GetDPByName("RdCpcBat"), GetDPByName("RdCpcBat").Description, 1, new FuncValidator<ushort>(w => w != 0 ? w <= 60 || w % 60 == 0 ? "" : "Parametr gdy jest większy od 59 musi być wielokrotnością liczby 60" : "Parametr musi być większy od 0"));
            // Uses the same rule as FreqInt but defaults to 10. The empty string returned by the
            // validator means the value is accepted.
            FreqExt = new ConfigElement<ushort>(GetDPByName("RdCpcExtPw"), GetDPByName("RdCpcExtPw").Description, 10, new FuncValidator<ushort>(w => w != 0 ? w <= 60 || w % 60 == 0 ? "" : "Parametr gdy jest większy od 59 musi być wielokrotnością liczby 60" : "Parametr musi być większy od 0"));
            FastMeasTime = new ConfigElement<ushort>(GetDPByName("FastMeasTime"), GetDPByName("FastMeasTime").Description, 0);
           
           
            P2Offset = new ConfigElement<float>(GetDPByName("p2offset"), GetDPByName("p2offset").Description, 0);
            P3Offset = new ConfigElement<float>(GetDPByName("p3offset"), GetDPByName("p3offset").Description, 0);
            P4Offset = new ConfigElement<float>(GetDPByName("p4offset"), GetDPByName("p4offset").Description, 0);
            // int.Parse throws when DPVersion is not numeric, while the base constructor uses
            // TryParse and falls back. Versions 21 to 25 map to P1sym, so a version of 25 still
            // uses that name.
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(DeviceID.DPVersion) >= 21 && int.Parse(DeviceID.DPVersion) < 26)
            {
                P1Sim = new ConfigElement<double>(GetDPByName("P1sym"), DORRENIX.Properties.Resources.P1Zastępcze, double.NaN);            
            }
            else if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(DeviceID.DPVersion) >= 26)
            {
                // From version 26 of NORTEDOR-03 the substitute pressure is stored under P1zast. The
                // property and its label stay the same, so callers do not see the change of field
                // name.
                P1Sim = new ConfigElement<double>(GetDPByName("P1zast"), DORRENIX.Properties.Resources.P1Zastępcze, double.NaN);
            }
            else
            {
                // Every other device, including NORTEDOR-03 below version 21, reads the substitute
                // pressure from Psym. The NaN default means no value has been read yet.
                P1Sim = new ConfigElement<double>(GetDPByName("Psym"), DORRENIX.Properties.Resources.P1Zastępcze, double.NaN);
            }
        }

        /// <summary>
        /// Zadane p1. zastępcze
        /// </summary>
        public ConfigElement<double> P1Sim { get; private set; }

        /// <summary>
        /// Czestotliwość - wewnętrzny
        /// </summary>
        public ConfigElement<ushort> FreqInt { get; private set; }
        /// <summary>
        /// Czestotliwość - zewnętrzny
        /// </summary>
        public ConfigElement<ushort> FreqExt { get; private set; }
        /// <summary>
        /// Czas szybkiego pomiaru
        /// </summary>
        public ConfigElement<ushort> FastMeasTime { get; private set; }
    

        /// <summary>
        /// wartość P2, określa różnicę ciśnień pomiędzy pierwszym (P1, główny) a drugim (P2, zewnętrzny lub wewnętrzny) czujnikiem ciśnienia,
        /// przy pomiarze zewnętrznym uwzględnia się w obliczeniach średniej gęstości
        /// </summary>
        public ConfigElement<float> P2Offset { get; private set; }

        /// <summary>
        /// wartość P3, określa różnicę ciśnień pomiędzy pierwszym (P1, główny) a trzecim (P3, zewnętrzny lub wewnętrzny) czujnikiem ciśnienia,
        /// przy pomiarze zewnętrznym uwzględnia się w obliczeniach średniej gęstości
        /// </summary>
        public ConfigElement<float> P3Offset { get; private set; }

        /// <summary>
        /// wartość P4, określa różnicę ciśnień pomiędzy pierwszym (P1, główny) a czwartym (P4, zewnętrzny lub wewnętrzny) czujnikiem ciśnienia,
        /// przy pomiarze zewnętrznym uwzględnia się w obliczeniach średniej gęstości
        /// </summary>
        public ConfigElement<float> P4Offset { get; private set; }

        public override ConfigElementBase[] ItemsToRead
        {
            get
            {
                // The base items come first and the sensor-specific ones are added after them.
                // Because this getter builds a new array on every call, changes made to the
                // returned array are not kept.
                return new List<ConfigElementBase>(base.ItemsToRead)
                {
                    FreqInt,
                    FreqExt,
                    FastMeasTime,
                    P2Offset,
                    P3Offset,
                    P4Offset,
                    P1Sim
                }.ToArray();
            }
        }

        public override ConfigElementBase[] ItemsToWrite
        {
            get
            {
                // Unlike the base getter, these added elements are always written and are not
                // filtered by IsValid.
                return new List<ConfigElementBase>(base.ItemsToWrite)
                {
                    FreqInt,
                    FreqExt,
                    FastMeasTime,
                    P2Offset,
                    P3Offset,
                    P4Offset,
                    P1Sim
                }.ToArray();
            }
        }
    }
}
