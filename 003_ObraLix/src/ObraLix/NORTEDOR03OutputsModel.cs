/*
 * Defines three page models for device outputs that differ only in which elements they create: the
 * first has output configuration, polarization and four alarm codes, the 1043 variant adds pulse
 * period and weight for the first output, and the 1045 variant adds those plus a combined output
 * state element. Each element is bound to a data point looked up by name, and each model listens
 * to its OutputsConfig element so that the two bypass flags derived from its Value are announced
 * again when the configuration changes.
 */
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.ComponentModel;
using System;

namespace ObraLix
{
    public class NORTEDOR03OutputsModel : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Outputs; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.WyjściaOUT; }
        }

        public ConfigElement<ActiveOUT> OutputsConfig
        {
            get;
            private set;
        }
        public ConfigElement<PolarOUT> OutputsPolarization
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT1Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT2Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT3Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT4Code
        {
            get;
            private set;
        }

        /// <summary>
        /// The base constructor has already run with dp, and each element is bound to the data
        /// point GetDPByName returns for its name. Every element starts at NONE or 0 until data is
        /// loaded.
        /// </summary>
        public NORTEDOR03OutputsModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg"), DORRENIX.Properties.Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
            OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar"), DORRENIX.Properties.Resources.PoziomAktywności, PolarOUT.NONE);
            OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), DORRENIX.Properties.Resources.AlarmSterOUT1, 0);
            OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), DORRENIX.Properties.Resources.AlarmSterOUT2, 0);
            OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), DORRENIX.Properties.Resources.AlarmSterOUT3, 0);
            OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), DORRENIX.Properties.Resources.AlarmSterOUT4, 0);
            // This subscription keeps OUT3ByPassActive and OUT4ByPassActive current; without it,
            // bindings on them would not refresh when OutputsConfig changes.
            OutputsConfig.PropertyChanged += new PropertyChangedEventHandler(OutputsConfig_PropertyChanged);
        }

        /// <summary>
        /// Only Value changes matter, since both bypass flags are computed from OutputsConfig.Value
        /// alone.
        /// </summary>
        void OutputsConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("OUT3ByPassActive");
                OnPropertyChanged("OUT4ByPassActive");
            }
        }

        /// <summary>
        /// True only when every bit of ByPassLF is set in the configuration flags; other bits may
        /// be set as well.
        /// </summary>
        public bool OUT3ByPassActive
        {
            get
            {
                return (OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF;
            }
        }
        /// <summary>
        /// Same test against ByPassHF.
        /// </summary>
        public bool OUT4ByPassActive
        {
            get
            {
                return (OutputsConfig.Value & ActiveOUT.ByPassHF) == ActiveOUT.ByPassHF;
            }
        }
    }

	/// <summary>
	/// Same page as the first outputs model, with added elements for the first output's pulse
	/// period and weight and for the combined output state.
	/// </summary>
	public class NORTEDOR03OutputsModel1045 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Outputs; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.WyjściaOUT; }
        }

		public ConfigElement<byte> Vbs2OUT1Period
		{
			get;
			private set;
		}
		public ConfigElement<UInt64> Vbs2OUT1Weight
		{
			get;
			private set;
		}

        public ConfigElement<ActiveOUT> OutputsConfig
        {
            get;
            private set;
        }
        public ConfigElement<PolarOUT> OutputsPolarization
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT1Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT2Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT3Code
        {
            get;
            private set;
        }
        public ConfigElement<byte> OUT4Code
        {
            get;
            private set;
        }
        public ConfigElement<StateOUT> OUTState
        {
            get;
            private set;
        }

		public NORTEDOR03OutputsModel1045(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg"), DORRENIX.Properties.Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
            OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar"), DORRENIX.Properties.Resources.PoziomAktywności, PolarOUT.NONE);
            OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), DORRENIX.Properties.Resources.AlarmSterOUT1, 0);
            OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), DORRENIX.Properties.Resources.AlarmSterOUT2, 0);
            OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), DORRENIX.Properties.Resources.AlarmSterOUT3, 0);
            OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), DORRENIX.Properties.Resources.AlarmSterOUT4, 0);
			// Pulse period defaults to 1 and weight to 0; the weight is held as a 64-bit unsigned
			// value.
			Vbs2OUT1Period = new ConfigElement<Byte>(GetDPByName("Vbs2OUT1 period"), DORRENIX.Properties.Resources.OkresImpulsu, 1);
			Vbs2OUT1Weight = new ConfigElement<UInt64>(GetDPByName("Vbs2OUT1 weight"), DORRENIX.Properties.Resources.WagaImpulsu, 0);
            // The display name comes from the data point's own description, so GetDPByName runs
            // twice for the same name.
            OUTState = new ConfigElement<StateOUT>(GetDPByName("OUT1234"), GetDPByName("OUT1234").Description, StateOUT.NONE);
            // As in the other variants, this keeps the two bypass flags in step with
            // OutputsConfig.
            OutputsConfig.PropertyChanged += new PropertyChangedEventHandler(OutputsConfig_PropertyChanged);
        }

        void OutputsConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("OUT3ByPassActive");
                OnPropertyChanged("OUT4ByPassActive");
            }
        }

        /// <summary>
        /// Not stored: it is read again from OutputsConfig each time, so the Value handler above is
        /// what tells bindings to re-read it.
        /// </summary>
        public bool OUT3ByPassActive
        {
            get
            {
                return (OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF;
            }
        }
        public bool OUT4ByPassActive
        {
            get
            {
                return (OutputsConfig.Value & ActiveOUT.ByPassHF) == ActiveOUT.ByPassHF;
            }
        }
    }
	/// <summary>
	/// Same as the 1045 variant without the combined output state element.
	/// </summary>
	public class NORTEDOR03OutputsModel1043 : ModelConfigBase
	{
		public override ImgElement Image
		{
			get { return ImgElement.Outputs; }
		}

		public override string Name
		{
			get { return DORRENIX.Properties.Resources.WyjściaOUT; }
		}

		public ConfigElement<byte> Vbs2OUT1Period
		{
			get;
			private set;
		}
		public ConfigElement<UInt64> Vbs2OUT1Weight
		{
			get;
			private set;
		}

		public ConfigElement<ActiveOUT> OutputsConfig
		{
			get;
			private set;
		}
		public ConfigElement<PolarOUT> OutputsPolarization
		{
			get;
			private set;
		}
		public ConfigElement<byte> OUT1Code
		{
			get;
			private set;
		}
		public ConfigElement<byte> OUT2Code
		{
			get;
			private set;
		}
		public ConfigElement<byte> OUT3Code
		{
			get;
			private set;
		}
		public ConfigElement<byte> OUT4Code
		{
			get;
			private set;
		}

		public NORTEDOR03OutputsModel1043(GMDeviceID devID, DPItem[] dp)
			: base(devID, dp)
		{
			OutputsConfig = new ConfigElement<ActiveOUT>(GetDPByName("OUTcfg"), DORRENIX.Properties.Resources.KonfiguracjaWyjść, ActiveOUT.NONE);
			OutputsPolarization = new ConfigElement<PolarOUT>(GetDPByName("OUTpolar"), DORRENIX.Properties.Resources.PoziomAktywności, PolarOUT.NONE);
			OUT1Code = new ConfigElement<byte>(GetDPByName("OUT1code"), DORRENIX.Properties.Resources.AlarmSterOUT1, 0);
			OUT2Code = new ConfigElement<byte>(GetDPByName("OUT2code"), DORRENIX.Properties.Resources.AlarmSterOUT2, 0);
			OUT3Code = new ConfigElement<byte>(GetDPByName("OUT3code"), DORRENIX.Properties.Resources.AlarmSterOUT3, 0);
			OUT4Code = new ConfigElement<byte>(GetDPByName("OUT4code"), DORRENIX.Properties.Resources.AlarmSterOUT4, 0);
			// Defaults match the 1045 variant: period 1, weight 0.
			Vbs2OUT1Period = new ConfigElement<Byte>(GetDPByName("Vbs2OUT1 period"), DORRENIX.Properties.Resources.OkresImpulsu, 1);
			Vbs2OUT1Weight = new ConfigElement<UInt64>(GetDPByName("Vbs2OUT1 weight"), DORRENIX.Properties.Resources.WagaImpulsu, 0);
			// Without this subscription the bypass flags would keep showing the value they had
			// when first read.
			OutputsConfig.PropertyChanged += new PropertyChangedEventHandler(OutputsConfig_PropertyChanged);
		}

		void OutputsConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Value")
			{
				OnPropertyChanged("OUT3ByPassActive");
				OnPropertyChanged("OUT4ByPassActive");
			}
		}

		/// <summary>
		/// True only when all bits of ByPassLF are set.
		/// </summary>
		public bool OUT3ByPassActive
		{
			get
			{
				return (OutputsConfig.Value & ActiveOUT.ByPassLF) == ActiveOUT.ByPassLF;
			}
		}

		/// <summary>
		/// True only when all bits of ByPassHF are set.
		/// </summary>
		public bool OUT4ByPassActive
		{
			get
			{
				return (OutputsConfig.Value & ActiveOUT.ByPassHF) == ActiveOUT.ByPassHF;
			}
		}
	}
}
