/*
 * Configuration model for four outputs: mode and polarity flags, per-output control codes, output
 * state, a frequency output, and text descriptions. For the frequency output, a ConfigElementDP
 * chooses the driving data point, and two ConfigElementUnit limits follow its unit. Two UInt16
 * limits are held to 1–1000 by MinMaxValValidator, and each limit pair sits in a RangeModel that
 * rejects equal bounds. Only OUT3ByPassActive is derived from OutputsConfig and re-announced when
 * its Value changes.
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
    public class NORTEDOR03OutputsModelCRP34 : ModelConfigBase
    {
        public NORTEDOR03OutputsModelCRP34(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Both flag elements start at NONE; OUT3ByPassActive reads bits of
            // OutputsConfig.Value.
            OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg"), Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
            OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar"), Resources.PoziomAktywności, PolarOUT.NONE);
            OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), Resources.AlarmSterOUT1); 
            OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), Resources.AlarmSterOUT2); 
            OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), Resources.AlarmSterOUT3); 
            OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), Resources.AlarmSterOUT4); 
            // The display name is taken from the data point's description.
            OUTState = new ConfigElement<StateOUT>(GetDPByName("OUT1234"), GetDPByName("OUT1234").Description);
            // The candidate list drops VECTOR_FLOAT and VECTOR_STRING data points. Value 0
            // initially selects the candidate with parameter index 0, or nothing if none has it.
            Out2fParam = new ConfigElementDP(GetDPByName("Out2fParam"), dp.Where(dpIt => dpIt.DPParam.ValueCode != GMDataType.VECTOR_FLOAT && dpIt.DPParam.ValueCode != GMDataType.VECTOR_STRING).ToArray(), Resources.ParametrSterującyWyjściem, 0);
            // Created after Out2fParam because each value limit subscribes to it at construction
            // to refresh its Unit.
            Out2fValMin = new ConfigElementUnit(GetDPByName("Out2fValFrom"), Out2fParam, Resources.Od, 0.0f);
            Out2fValMax = new ConfigElementUnit(GetDPByName("Out2fValTo"), Out2fParam, Resources.Do, 0.0f);
            // Starting at 1 and 1000, the inclusive bounds of their validator, keeps both limits
            // valid and different at first.
            Out2fMin = new ConfigElement<UInt16>(GetDPByName("Out2fFrom"), Resources.Od, 1, new MinMaxValValidator(1, 1000));
            Out2fMax = new ConfigElement<UInt16>(GetDPByName("Out2fTo"), Resources.Do, 1000, new MinMaxValValidator(1, 1000));
            // Adds the inequality check to the range validators already on Out2fMin and Out2fMax,
            // and revalidates each limit when the other changes.
            Out2fMinMax = new RangeModel(Out2fMin, Out2fMax);
            // Both value limits start at 0.0, which the inequality rule treats as equal until one
            // is edited.
            Out2fValMinMax = new RangeModel(Out2fValMin, Out2fValMax);
            Out2fHz = new ConfigElement<float>(GetDPByName("Out2fHz"), Resources.AktCzęstWyj);
            // One validator instance for all four descriptions: characters bounded by 0x20 and
            // 0x7F, length at most 15.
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
        /// OUT3ByPassActive is computed, so a change of OutputsConfig.Value is the only point where
        /// its notification is raised.
        /// </summary>
        void OutputsConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("OUT3ByPassActive");
            }
        }

        /// <summary>
        /// Ręczne sterowanie 
        /// </summary>
        public bool OUT3ByPassActive
        {
            // True only when all ByPassLF bits are set in the current configuration; other bits
            // are ignored.
            get { return ((OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF); }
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

}
