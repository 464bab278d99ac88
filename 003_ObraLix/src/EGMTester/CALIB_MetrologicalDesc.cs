/*
 * Shows a CALIB_Metrological record as string properties, so its fields can be viewed and edited
 * as text. Every property reads from, or writes straight into, the one record passed to the
 * constructor. Edits therefore change that shared object in place, with no copy and no commit
 * step. Getters format values with ToString and setters parse them with the matching Parse method.
 * Char fields are padded to the widths that CALIB_Metrological.Init reads back. Description and
 * Category attributes label and group the properties for components that read
 * System.ComponentModel metadata.
 */
using System;
using System.ComponentModel;

namespace EGMTester
{
    public class CALIB_MetrologicalDesc : ICalibDesc
    {
        /// <summary>
        /// Only assigned in the constructor. If a null record is passed in, every property throws
        /// NullReferenceException on first access.
        /// </summary>
        CALIB_Metrological cfgData = null;

        public CALIB_MetrologicalDesc(CALIB_Metrological cfg)
        {
            cfgData = cfg;
        }

        /// <summary>
        /// Read-only: shows the status enum's ToString text, and offers no way to set it through
        /// this class.
        /// </summary>
        public string Status
        {
            get
            {
                return cfgData.Status.ToString();
            }
        }

        [Description("Numer seryjny gazomierza")]
        [Category("Tabliczka")]
        public string SerialNbr
        {
            get
            {
                // Any '\0' padding written by the setter stays in the returned string, so the text
                // is as long as the stored array.
                return new string(cfgData.SerialNumber);
            }
            set
            {
                // Fifteen chars, to match ReadChars(15) in Init, because GetRawData writes the
                // array with no length prefix. A shorter value is padded with '\0': "AB123"
                // becomes five chars plus ten '\0'. A value longer than 15 chars makes Array.Copy
                // throw ArgumentException, and a null value throws before anything is stored.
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
                // Any decoded length other than 32 is rejected, because Init reads exactly 32 key
                // bytes and no length is stored. When this throws, the record keeps its old key.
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
                // Five chars, matching ReadChars(5). A four-digit year such as "2021" leaves one
                // '\0' of padding, and a sixth char makes the copy throw.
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
                // The same five-char rule as the year applies: "G 160" fills the buffer exactly.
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
                // Stored exactly as typed. DotPos and LcdVmDiv are not recalculated, so after
                // changing ConstLF they must be set to matching values. uint.Parse throws
                // FormatException or OverflowException on text that is not an unsigned 32-bit
                // number.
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
                // float.Parse and ToString use the current culture, so the decimal separator must
                // be the local one. A value shown under one culture and typed back under another
                // may fail to parse or change value.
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
                // ushort.Parse accepts 0 to 65535, with no check against the ConstLF table in the
                // description.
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
                // Not derived from ConstLF, so the result of the formula has to be typed in. For
                // example, ConstLF 1 000 gives 100 000 000 000 / 1 000 = 100 000 000.
                cfgData.LcdVmDiv = uint.Parse(value);
            }
        }


        [Category("Config")]
        public string Fwd_1
        {
            get
            {
                // Reads the first PulsesOffset entry. Init always creates exactly two entries, so
                // indexes 0 and 1 are valid on any record filled by Init.
                return cfgData.PulsesOffset[0].Fwd.ToString();
            }
            set
            {
                // long.Parse accepts negative numbers, so an offset can be set below zero.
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
                cfgData.PulsesOffset[1].Rev = long.Parse(value);
            }
        }

        [Category("Config")]
        public string MinPulsesToCompare
        {
            get
            {
                return cfgData.MinPulsesToCompare.ToString();
            }
            set
            {
                // Parsed as uint, so a negative count is rejected with OverflowException.
                cfgData.MinPulsesToCompare = uint.Parse(value);
            }
        }

    }
}
