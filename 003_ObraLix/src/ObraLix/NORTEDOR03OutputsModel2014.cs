/*
 * Configuration model for four outputs: mode and polarity flags, per-output control codes, pulse
 * period and weight, output state, a frequency output, and text descriptions. For the frequency
 * output, a ConfigElementDP chooses which data point drives it, and two ConfigElementUnit limits
 * display that point's unit. Two UInt16 limits are held to 1–1000, and each limit pair is wrapped
 * in a RangeModel that rejects equal bounds. Value changes of OutputsConfig are relayed as
 * notifications for the computed flags OUT3ByPassActive and OUT4ByPassActive. MinMaxValValidator
 * supplies the inclusive bound check used by the UInt16 limits.
 */
using System;
using System.Linq;
using DORRENIX.Properties;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.IO.Ports;

namespace ObraLix
{
    public class NORTEDOR03OutputsModel2014 : ModelConfigBase
    {
        public NORTEDOR03OutputsModel2014(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Both flag elements start at NONE; the bypass properties below test bits of
            // OutputsConfig.Value.
            OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg"), Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
            OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar"), Resources.PoziomAktywności, PolarOUT.NONE);
            OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), Resources.AlarmSterOUT1); 
            OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), Resources.AlarmSterOUT2); 
            OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), Resources.AlarmSterOUT3); 
            OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), Resources.AlarmSterOUT4); 
            // The period starts at 1; the weight is created without an explicit starting value.
            Vbs2OUT1Period = new ConfigElement<byte>(GetDPByName("Vbs2OUT1 period"), Resources.OkresImpulsu,1);
            Vbs2OUT1Weight = new ConfigElement<UInt64>(GetDPByName("Vbs2OUT1 weight"), Resources.WagaImpulsu);
            // Its display name comes from the data point's description instead of a resource
            // string.
            OUTState = new ConfigElement<StateOUT>(GetDPByName("OUT1234"), GetDPByName("OUT1234").Description);
            // Candidates are all data points except VECTOR_FLOAT and VECTOR_STRING ones, so only
            // single-value parameters can drive output 2. The starting Value 0 selects the
            // candidate with parameter index 0, if there is one.
            Out2fParam = new ConfigElementDP(GetDPByName("Out2fParam"),dp.Where(dpIt=>dpIt.DPParam.ValueCode != GMDataType.VECTOR_FLOAT && dpIt.DPParam.ValueCode != GMDataType.VECTOR_STRING).ToArray(), Resources.ParametrSterującyWyjściem, 0);
            // Must follow Out2fParam, because both value limits subscribe to it to keep their Unit
            // in step with the chosen parameter.
            Out2fValMin = new ConfigElementUnit(GetDPByName("Out2fValFrom"), Out2fParam, Resources.Od, 0.0f);
            Out2fValMax = new ConfigElementUnit(GetDPByName("Out2fValTo"), Out2fParam, Resources.Do, 0.0f);
            // The defaults 1 and 1000 sit on the validator's edges, so both limits start inside
            // the range and unequal.
            Out2fMin = new ConfigElement<UInt16>(GetDPByName("Out2fFrom"), Resources.Od, 1, new MinMaxValValidator(1,1000));
            Out2fMax = new ConfigElement<UInt16>(GetDPByName("Out2fTo"), Resources.Do, 1000, new MinMaxValValidator(1, 1000));
            // The RangeModels are built after their limits exist. They add the inequality rule on
            // top of any validator already set, so Out2fMin and Out2fMax are then checked against
            // both the 1–1000 range and each other.
            Out2fMinMax = new RangeModel(Out2fMin, Out2fMax);
            // Both value limits start at 0.0, so they compare equal under the seven-decimal rule
            // until one of them changes.
            Out2fValMinMax = new RangeModel(Out2fValMin, Out2fValMax);
            Out2fHz = new ConfigElement<float>(GetDPByName("Out2fHz"), Resources.AktCzęstWyj);
            // Shared by all four descriptions: characters bounded by 0x20 and 0x7F, at most 15 of
            // them.
            IValidator<string> validator = new AsciiRangeValidator('\x20', '\x7F').And(new MaxLengthValidator(15));
            OUT1opis = new ConfigElement<string>(GetDPByName("OUT1opis"), GetDPByName("OUT1opis").Name, "OUT1", validator);
            OUT2opis = new ConfigElement<string>(GetDPByName("OUT2opis"), GetDPByName("OUT2opis").Name, "OUT2", validator);
            OUT3opis = new ConfigElement<string>(GetDPByName("OUT3opis"), GetDPByName("OUT3opis").Name, "OUT3", validator);
            OUT4opis = new ConfigElement<string>(GetDPByName("OUT4opis"), GetDPByName("OUT4opis").Name, "OUT4", validator);
            // Ustawiam zdarzenie na poziomie modelu
            OutputsConfig.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OutputsConfig_PropertyChanged);
        }

        public ConfigElement<String> OUT1opis { get; private set; }
        public ConfigElement<String> OUT2opis { get; private set; }
        public ConfigElement<String> OUT3opis { get; private set; }
        public ConfigElement<String> OUT4opis { get; private set; }

        public override ImgElement Image
        {
            get { return ImgElement.Outputs; }
        }

        public override string Name
        {
            get { return Resources.WyjściaOUT; }
        }

        /// <summary>
        /// The bypass flags are computed from OutputsConfig.Value and have no setters, so a Value
        /// change must be re-announced for both.
        /// </summary>
        void OutputsConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("OUT3ByPassActive");
                OnPropertyChanged("OUT4ByPassActive");
            }
        }

        /// <summary>
        /// Ręczne sterowanie 
        /// </summary>
        public bool OUT3ByPassActive
        {
            // True only when every bit of ByPassLF is set; other flags set alongside it do not
            // affect the result.
            get { return ((OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF); }
        }

        /// <summary>
        /// Ręczne sterowanie 
        /// </summary>
        public bool OUT4ByPassActive
        {
            // Same test as above for ByPassHF; both flags can be true at once.
            get { return ((OutputsConfig.Value & ActiveOUT.ByPassHF) == ActiveOUT.ByPassHF); }
        }



        /// <summary>
        /// Konfiguracja wyjść
        /// </summary>
        public ConfigElement<ActiveOUT> OutputsConfig { get; private set; }

        /// <summary>
        /// Poziom aktywności wyjść
        /// </summary>
        public ConfigElement<PolarOUT> OutputsPolarization { get; private set; }

        /// <summary>
        /// Sterowanie OUT1
        /// </summary>
        public ConfigElement<byte> OUT1Code { get; private set; }

        /// <summary>
        /// Sterowanie OUT2
        /// </summary>
        public ConfigElement<byte> OUT2Code { get; private set; }

        /// <summary>
        /// Sterowanie OUT3
        /// </summary>
        public ConfigElement<byte> OUT3Code { get; private set; }

        /// <summary>
        /// Sterowanie OUT4
        /// </summary>
        public ConfigElement<byte> OUT4Code { get; private set; }



        /// <summary>
        /// Okres impulsu Wbs2OUT1
        /// </summary>
        public ConfigElement<byte> Vbs2OUT1Period { get; private set; }

        /// <summary>
        /// Waga impulsu Wbs2OUT1
        /// </summary>
        public ConfigElement<UInt64> Vbs2OUT1Weight { get; private set; }


        /// <summary>
        /// Stan wyjść
        /// </summary>
        public ConfigElement<StateOUT> OUTState { get; private set; }

        /// <summary>
        /// Parametr wysterowania wyjścia 
        /// </summary>
        public ConfigElement<float> Out2fValMin { get; private set; }

        /// <summary>
        /// Parametr wysterowania wyjścia 
        /// </summary>
        public ConfigElement<float> Out2fValMax { get; private set; }

        /// <summary>
        /// Minimalna wartość wyjścia częstotliwosciowego
        /// </summary>
        public ConfigElement<UInt16> Out2fMin { get; private set; }

        /// <summary>
        /// Maksymalna wartość wyjścia częstotliwosciowego
        /// </summary>
        public ConfigElement<UInt16> Out2fMax { get; private set; }

        /// <summary>
        /// Model ograniczeń 
        /// </summary>
        public RangeModel Out2fValMinMax { get; private set; }

        /// <summary>
        /// Model ograniczeń
        /// </summary>
        public RangeModel Out2fMinMax { get; private set; }

        /// <summary>
        /// Dostępne parametry do sterowania wyjściem 2 
        /// </summary>
        public ConfigElementDP Out2fParam { get; private set; }

        /// <summary>
        /// Aktualna wartość wyjścia częstotliwości wyjścia 2
        /// </summary>
        public ConfigElement<float> Out2fHz { get; private set; }
    }

    /// <summary>
    /// Bounds are inclusive. With 1 and 1000, values 1 and 1000 pass, while 0 or 1001 yield the
    /// message naming both bounds; an empty string means valid.
    /// </summary>
    [Serializable]
    public class MinMaxValValidator : ValidatorBase<UInt16>
    {
        /// <summary>
        /// Fixed at construction and read on every Validate call.
        /// </summary>
        private UInt16 minimum, maximum;
        public MinMaxValValidator(UInt16 min, UInt16 max)
        {
            minimum = min;
            maximum = max;
        }
        public override string Validate(UInt16 val)
        {
            if (val < minimum || val > maximum)
            {
                return "Wartość musi być z zakresu: " + minimum.ToString() + " - " + maximum.ToString();
            }
            return "";
        }
    }

}
