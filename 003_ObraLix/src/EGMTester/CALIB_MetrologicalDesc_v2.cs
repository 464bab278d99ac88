/*
 * Provides the same string-property view as the v1 descriptor, but over a CALIB_Metrological_v2
 * record. Every property reads or writes the single record given to the constructor, so each edit
 * changes that object in place. Char fields are padded to the widths that
 * CALIB_Metrological_v2.Init reads back, and numbers go through Parse and ToString. Unlike v1, it
 * exposes MaxVolumeChannelDiff where v1 has MinPulsesToCompare, and Status uses the v2 enum.
 */
using System;
using System.ComponentModel;

namespace EGMTester
{
    public class CALIB_MetrologicalDesc_v2 : ICalibDesc
    {
        /// <summary>
        /// Only set in the constructor. A null record makes every property access throw
        /// NullReferenceException.
        /// </summary>
        CALIB_Metrological_v2 cfgData = null;

        public CALIB_MetrologicalDesc_v2(CALIB_Metrological_v2 cfg)
        {
            cfgData = cfg;
        }

        public string Status
        {
            get
            {
                // Shows the v2 status enum as text and has no setter, so Status can't be changed
                // from here.
                return cfgData.Status.ToString();
            }
        }

        [Description("Numer seryjny gazomierza")]
        [Category("Tabliczka")]
        public string SerialNbr
        {
            get
            {
                // The returned string keeps the '\0' padding added by the setter, so its length
                // always equals the stored array's.
                return new string(cfgData.SerialNumber);
            }
            set
            {
                // Padded to 15 chars because Init reads exactly 15 and GetRawData writes no
                // length. For example, "X1" is stored as two chars and thirteen '\0'. Sixteen or
                // more chars make Array.Copy throw ArgumentException.
                char[] v = new char[15];
                Array.Copy(value.ToCharArray(), v, value.Length);
                cfgData.SerialNumber = v;
            }
        }

        [Description("Klucz do generowania hasła dla TOKENLOG generowany na podstawie numeru seryjnego gazomierza")]
        [Category("Tabliczka")]
        public string Key
        {
            get
            {
                return EvmeLix.HexHelpers.GetBytesToString(cfgData.Key);
            }
            set
            {
                var k = EvmeLix.HexHelpers.GetStringToBytes(value);
                // The key must decode to exactly 32 bytes, matching ReadBytes(32) in Init. When it
                // doesn't, the previous key remains.
                if (k == null || k.Length != 32)
                    throw new ArgumentException("Key must decode to exactly 32 bytes.", "value");
                cfgData.Key = k;
            }
        }

        [Description("Rok produkcji np. 2021")]
        [Category("Tabliczka")]
        public string YearOfManufacture
        {
            get
            {
                return new string(cfgData.YearOfManufacture);
            }
            set
            {
                // Padded to the five chars that Init reads. "2021" gets one trailing '\0', and
                // anything over five chars throws.
                char[] yom = new char[5];
                Array.Copy(value.ToCharArray(), yom, value.Length);
                cfgData.YearOfManufacture = yom;
            }
        }

        [Description("Typ gazomierza np.: G 160")]
        [Category("Tabliczka")]
        public string MeterType
        {
            get
            {
                return new string(cfgData.MeterType);
            }
            set
            {
                // Also padded to five chars: "G 160" fits exactly, while a longer type string
                // throws during the copy.
                char[] mt = new char[5];
                Array.Copy(value.ToCharArray(), mt, value.Length);
                cfgData.MeterType = mt;
            }
        }

        [Description(@"Stała LF [1e-3 imp/m3];
        Waga LF 0,01: 100 000; 0,1: 10 000;
        1: 1 000; 10: 100; ")]
        [Category("Tabliczka")]
        public string ConstLF
        {
            get
            {
                return cfgData.ConstLF.ToString();
            }
            set
            {
                // Kept as typed. Neither DotPos nor LcdVmDiv follows it automatically, so those
                // must be updated to match. Text that is not a uint throws.
                cfgData.ConstLF = uint.Parse(value);
            }
        }

        [Category("Tabliczka")]
        [Description("Stała gazomierza [1e-3 imp/m3]")]
        public string ConstHF
        {
            get
            {
                return cfgData.ConstHF.ToString();
            }
            set
            {
                // This ConstHF is a field of the v2 record. It is written separately from the
                // standalone CALIB_ConstHF record.
                cfgData.ConstHF = uint.Parse(value);
            }
        }

        [Description("Qm stop gazomierza [m3/h]")]
        [Category("Tabliczka")]
        public string Qstop
        {
            get
            {
                return cfgData.Qstop.ToString();
            }
            set
            {
                // Parsed and printed with the current culture's number format, so the decimal
                // separator depends on the machine's settings.
                cfgData.Qstop = float.Parse(value);
            }
        }

        [Description("Dolny zakres gazomierza [m3/h]")]
        [Category("Tabliczka")]
        public string Qmin
        {
            get
            {
                return cfgData.Qmin.ToString();
            }
            set
            {
                cfgData.Qmin = float.Parse(value);
            }
        }

        [Description("Gorny zakres gazomierza [m3/h]")]
        [Category("Tabliczka")]
        public string Qmax
        {
            get
            {
                return cfgData.Qmax.ToString();
            }
            set
            {
                cfgData.Qmax = float.Parse(value);
            }
        }

        [Description(@"Pozycja przecinka
                       Stała LF 100 000: 3; 10 000: 2;
                       1 000: 1; 100: 0;")]
        [Category("Tabliczka")]
        public string DotPos
        {
            get
            {
                return cfgData.DotPos.ToString();
            }
            set
            {
                // Accepts any ushort, from 0 to 65535. Nothing here ties it to the ConstLF value.
                cfgData.DotPos = ushort.Parse(value);
            }
        }

        [Description(@"LcdVmDiv = 100 000 000 000 / Stała LF [-];
                       Stała LF 100 000: 1 000 000; 10 000: 10 000 000;
                       1 000: 100 000 000; 100: 1 000 000 000;")]
        [Category("Tabliczka")]
        public string LcdVmDiv
        {
            get
            {
                return cfgData.LcdVmDiv.ToString();
            }
            set
            {
                // Entered by hand. With ConstLF 10 000, the formula in the description gives 100
                // 000 000 000 / 10 000 = 10 000 000.
                cfgData.LcdVmDiv = uint.Parse(value);
            }
        }


        [Category("Config")]
        public string Fwd_1
        {
            get
            {
                // Index 0 of PulsesOffset. Init always fills exactly two entries, which these four
                // offset properties depend on.
                return cfgData.PulsesOffset[0].Fwd.ToString();
            }
            set
            {
                cfgData.PulsesOffset[0].Fwd = long.Parse(value);
            }
        }

        [Category("Config")]
        public string Rev_1
        {
            get
            {
                return cfgData.PulsesOffset[0].Rev.ToString();
            }
            set
            {
                cfgData.PulsesOffset[0].Rev = long.Parse(value);
            }
        }

        [Category("Config")]
        public string Fwd_2
        {
            get
            {
                return cfgData.PulsesOffset[1].Fwd.ToString();
            }
            set
            {
                cfgData.PulsesOffset[1].Fwd = long.Parse(value);
            }
        }

        [Category("Config")]
        public string Rev_2
        {
            get
            {
                return cfgData.PulsesOffset[1].Rev.ToString();
            }
            set
            {
                // Accepts negative text, since the target field is a signed long.
                cfgData.PulsesOffset[1].Rev = long.Parse(value);
            }
        }

        [Category("Config")]
        [Description("Dopuszczalna różnica objętości Vm pomiędzy dwoma kanałami")]
        public string MaxVolumeChannelDiff
        {
            get
            {
                return cfgData.MaxVolumeChannelDiff.ToString();
            }
            set
            {
                // Occupies the same four bytes that v1 uses for MinPulsesToCompare, between the
                // offsets and ConstHF. A negative value throws OverflowException.
                cfgData.MaxVolumeChannelDiff = uint.Parse(value);
            }
        }

    }
}
