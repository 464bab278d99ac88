/*
 * Models the outputs configuration as config elements, each bound to a data point looked up by
 * name. The constructor builds output flags, polarization, alarm codes, pulse output, output state
 * and frequency output settings. It then ties the two bypass properties to OutputsConfig through a
 * PropertyChanged handler, so they are reported as changed whenever its Value changes.
 */
using EvmeLix;
using EvmeLix.Factories;
using DORRENIX.Properties;
using System;
using System.Linq;

namespace ObraLix
{
    #region Model Outputs

    public class NORTEDOR03OutputsModel2006 : ModelConfigBase
    {
        /// <summary>
        /// Fixed image identifier and resource-based name for this model.
        /// </summary>
        public override ImgElement Image
        {
            get { return ImgElement.Outputs; }
        }

        public override string Name
        {
            get { return Resources.WyjściaOUT; }
        }

        // ------------ Konfiguracja wyjśc
        public ConfigElement<byte> Vbs2OUT1Period { get; private set; }
        public ConfigElement<UInt64> Vbs2OUT1Weight { get; private set; }
        public ConfigElement<ActiveOUT> OutputsConfig { get; private set; }
        public ConfigElement<PolarOUT> OutputsPolarization { get; private set; }
        public ConfigElement<byte> OUT1Code { get; private set; }
        public ConfigElement<byte> OUT2Code { get; private set; }
        public ConfigElement<byte> OUT3Code { get; private set; }
        public ConfigElement<byte> OUT4Code { get; private set; }

        public ConfigElement<StateOUT> OUTState { get; private set; }

        public ConfigElement<float> Out2fValMin { get; private set; }
        public ConfigElement<float> Out2fValMax { get; private set; }
        public ConfigElement<UInt16> Out2fMin { get; private set; }
        public ConfigElement<UInt16> Out2fMax { get; private set; }

        /// <summary>
        /// Pair the min and max elements of the frequency output's value range and frequency range.
        /// </summary>
        public RangeModel Out2fValMinMax { get; private set; }
        public RangeModel Out2fMinMax { get; private set; }

        /// <summary>
        /// Chooses the data point that drives the frequency output; its list leaves out status and
        /// no-value types.
        /// </summary>
        public ConfigElementDP Out2fParam { get; private set; }
        public ConfigElement<float> Out2fHz { get; private set; }

        /// <summary>
        /// Fixed outputs take labels from resources; the other elements take them from the data
        /// point's own Name or Description.
        /// </summary>
        public NORTEDOR03OutputsModel2006(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp)
        {

            // -------- Konfiguracja wyjść
            OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg")
                                    , Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
            OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar")
                                    , Resources.PoziomAktywności, PolarOUT.NONE);
            // Alarm codes for OUT1 to OUT4 all start at 0.
            OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), Resources.AlarmSterOUT1, 0);
            OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), Resources.AlarmSterOUT2, 0);
            OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), Resources.AlarmSterOUT3, 0);
            OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), Resources.AlarmSterOUT4, 0);

            // --------- Konfiguracja wyjscia impulsowego
            Vbs2OUT1Period = new ConfigElement<byte>(GetDPByName("Vbs2OUT1 period"),
                                    Resources.OkresImpulsu, 1);
            // The pulse period defaults to 1 and the pulse weight to 0.
            Vbs2OUT1Weight = new ConfigElement<ulong>(GetDPByName("Vbs2OUT1 weight"), 
                                    Resources.WagaImpulsu, 0);

            // --------- Stan wyjść
            OUTState = new ConfigElement<StateOUT>(GetDPByName("OUT1234"), GetDPByName("OUT1234").Description, StateOUT.NONE);


            // -------- Konfiguracja wyjścia czestotliwościowego
            Out2fParam = new ConfigElementDP(GetDPByName("Out2fParam"),
                                // wyfiltruj table_param na podstawie typow (zakazane typy dla Out2fParam
                               dp.Where(dpIt => dpIt.DPParam.ValueCode != GMDataType.MEAS_STATUS
                                             && dpIt.DPParam.ValueCode != GMDataType.NO_VALUE).ToArray(),
                                GetDPByName("Out2fParam").Name);

            // The min and max values are ConfigElementUnit instances built with Out2fParam, so
            // they are tied to that element.
            Out2fValMin = new ConfigElementUnit(GetDPByName("Out2fValMin")
                        , Out2fParam, GetDPByName("Out2fValMin").Name);
            Out2fValMax = new ConfigElementUnit(GetDPByName("Out2fValMax")
                        , Out2fParam, GetDPByName("Out2fValMax").Name);

            // The frequency limits default to 1 and 1000 and are both checked by a 1 to 1000
            // validator; 1500, for example, falls outside.
            Out2fMin = new ConfigElement<UInt16>(GetDPByName("Out2fMin")
                                    , GetDPByName("Out2fMin").Name
                                    , 1
                                    , new MinMaxValValidator(1, 1000));
            Out2fMax = new ConfigElement<UInt16>(GetDPByName("Out2fMax")
                                    , GetDPByName("Out2fMax").Name
                                    , 1000
                                    , new MinMaxValValidator(1, 1000));

            // RangeModel pairs each min element with its max element.
            Out2fMinMax = new RangeModel(Out2fMin, Out2fMax);
            Out2fValMinMax = new RangeModel(Out2fValMin, Out2fValMax);

            // No default value is given for this element.
            Out2fHz = new ConfigElement<float>(GetDPByName("Out2fHz"), GetDPByName("Out2fHz").Name);

            // Without this subscription, listeners of OUT3ByPassActive and OUT4ByPassActive would
            // not hear of changes, since both are computed from OutputsConfig.
            OutputsConfig.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OutputsConfig_PropertyChanged);

        }

        void OutputsConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of Value matters here, because the bypass properties read only
            // OutputsConfig.Value.
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("OUT3ByPassActive");
                OnPropertyChanged("OUT4ByPassActive");
            }
        }

        public bool OUT3ByPassActive
        {
            // True only when every bit of ByPassLF is set in the configuration flags.
            get { return (OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF ; }
        }

        public bool OUT4ByPassActive
        {
            // Same test as above, for ByPassHF.
            get { return (OutputsConfig.Value & ActiveOUT.ByPassHF) == ActiveOUT.ByPassHF; }
        }
    }
    #endregion
}
