/*
 * Wraps the output-configuration items of a VALTARIA GM2 device: which outputs are active, their
 * polarity, and one code byte for each of four outputs. The constructor subscribes to changes of
 * OutputsConfig, so the derived OUT3ByPassActive flag raises its own change notification whenever
 * the active-output value changes.
 */
namespace ObraLix {
    using EvmeLix.GazModem;
    using CRP03Configurator;
    using DORRENIX;
    using Properties = DORRENIX.Properties;

    /// <summary>
    /// Model konfiguracji wyjść dla VALTARIA GM2
    /// </summary>
    public class CRP03OutputsModel : ModelConfigBase {
        #region properties

        /// <summary>
        /// Akcesor getter, określa układ grafiki
        /// </summary>
        public override ImgElement Image {
            get { return ImgElement.Outputs; }
        }

        /// <summary>
        /// Akcesor getter, Nazwa widoku
        /// </summary>
        public override string Name {
            get { return Properties.Resources.WyjściaOUT; }
        }

        /// <summary>
        /// Akcesor getter, konfiguracja wyjść
        /// </summary>
        public ConfigElement<ActiveOUT> OutputsConfig { get; private set; }

        /// <summary>
        /// Akcesor getter, polaryzacja wyjść
        /// </summary>
        public ConfigElement<PolarOUT> OutputsPolarization { get; private set; }

        /// <summary>
        /// Code byte for each output, default 0, with no validator.
        /// </summary>
        public ConfigElement<byte> OUT1Code { get; private set; }
        public ConfigElement<byte> OUT2Code { get; private set; }
        public ConfigElement<byte> OUT3Code { get; private set; }
        public ConfigElement<byte> OUT4Code { get; private set; }
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Tablica pozycji bazy danych z globalnymi danymi operacyjnymi</param>
        public CRP03OutputsModel(GMDeviceID devID, DPItem[] dp) : base(devID, dp) {
            this.OutputsConfig = new ConfigElement<ActiveOUT>(
                                     base.GetDPByName("OUTcfg"),
                                     Properties.Resources.KonfiguracjaWyjść,
                                     ActiveOUT.NONE
                                    );

            this.OutputsPolarization = new ConfigElement<PolarOUT>(
                                           base.GetDPByName("OUTpolar"),
                                           Properties.Resources.PoziomAktywności,
                                           PolarOUT.NONE
                                      );

            this.OUT1Code = new ConfigElement<byte>(
                                base.GetDPByName("OUT1code"),
                                Properties.Resources.AlarmSterOUT1,
                                (byte)0
                               );

            this.OUT2Code = new ConfigElement<byte>(
                                base.GetDPByName("OUT2code"),
                                Properties.Resources.AlarmSterOUT2,
                                (byte)0
                               );

            this.OUT3Code = new ConfigElement<byte>(
                                base.GetDPByName("OUT3code"),
                                Properties.Resources.AlarmSterOUT3,
                                (byte)0
                               );

            this.OUT4Code = new ConfigElement<byte>(
                                base.GetDPByName("OUT4code"),
                                Properties.Resources.AlarmSterOUT4,
                                (byte)0
                               );

            // Subscribed last, once OutputsConfig has been assigned.
            this.OutputsConfig.PropertyChanged += OutputsConfig_PropertyChanged;
        }

        /// <summary>
        /// Only a change of the element's Value is forwarded; other property changes on
        /// OutputsConfig are ignored. OUT3ByPassActive has no setter, so this is the only place its
        /// change is announced.
        /// </summary>
        void OutputsConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if (e.PropertyName == "Value") {
                this.OnPropertyChanged("OUT3ByPassActive");
            }
        }

        /// <summary>
        /// True when the ByPassLF bit is set, whatever other bits are set. For example, ByPassLF
        /// combined with another flag gives true, and a value without that bit gives false.
        /// </summary>
        public bool OUT3ByPassActive {
            get { return (this.OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF; }
        }
    }
}
