/*
 * Exposes one configuration byte as enable flags for four channels, where the first two channels
 * each have an internal and an external bit and the other two have one bit each. Bits 0 and 4
 * belong to CPC01, bits 1 and 5 to CPC02, bit 6 to CPC03 and bit 7 to CPC04. Every setter rebuilds
 * the byte and assigns it to Value, and the handler registered in the constructor announces all
 * eight flags again when Value changes.
 */
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.ComponentModel;

namespace ObraLix
{
    public class ConfigItemGM2CPCCfg : ConfigElement<ObraLix.ConfigCPC03>
    {
        /// <summary>
        /// Enabled when either of its bits is set. Setting true selects internal by setting bit 0
        /// and clearing bit 4, and setting false clears both; from 0x00, true gives 0x01.
        /// </summary>
        public virtual bool CPC01Enable
        {
            get
            {
                return (this.CPC01Internal || this.CPC01External);
            }
            set
            {
                if (value)
                {
                    byte tmpVal = (byte)this.Value;
                    tmpVal = BitHelpers.SetBit(tmpVal, 0, true);
                    tmpVal = BitHelpers.SetBit(tmpVal, 4, false);
                    Value = (ConfigCPC03)tmpVal;
                }
                else
                {
                    byte tmpVal = (byte)this.Value;
                    tmpVal = BitHelpers.SetBit(tmpVal, 0, false);
                    tmpVal = BitHelpers.SetBit(tmpVal, 4, false);
                    Value = (ConfigCPC03)tmpVal;
                }
                OnPropertyChanged("CPC01Enable");
                OnPropertyChanged("CPC01Internal");
                OnPropertyChanged("CPC01External");
            }
        }

        /// <summary>
        /// The setter keeps bits 0 and 4 opposite, so true gives internal only and false gives
        /// external only rather than turning the channel off: from 0x01, setting false yields 0x10.
        /// CPC01Enable is the setter that clears both bits.
        /// </summary>
        public virtual bool CPC01Internal
        {
            get
            {
                return BitHelpers.GetBit((byte)Value, 0);
            }
            set
            {
                byte tmpVal = BitHelpers.SetBit((byte)Value, 4, !value);
                Value = (ConfigCPC03)BitHelpers.SetBit(tmpVal, 0, value);
                OnPropertyChanged("CPC01Internal");
            }
        }

        /// <summary>
        /// Mirror of CPC01Internal: true sets bit 4 and clears bit 0, false sets bit 0 and clears
        /// bit 4.
        /// </summary>
        public virtual bool CPC01External
        {
            get
            {
                return BitHelpers.GetBit((byte)Value, 4);
            }
            set
            {
                byte tmpVal = BitHelpers.SetBit((byte)Value, 0, !value);
                Value = (ConfigCPC03)BitHelpers.SetBit(tmpVal, 4, value);
                OnPropertyChanged("CPC01External");
            }
        }

        /// <summary>
        /// Same scheme on bits 1 and 5: from 0x00, true gives 0x02, and false clears both. This
        /// setter raises no notifications of its own and relies on the Value handler for them.
        /// </summary>
        public virtual bool CPC02Enable
        {
            get
            {
                return (this.CPC02Internal || this.CPC02External);
            }
            set
            {
                if (value)
                {
                    byte tmpVal = (byte)this.Value;
                    tmpVal = BitHelpers.SetBit(tmpVal, 1, true);
                    tmpVal = BitHelpers.SetBit(tmpVal, 5, false);
                    Value = (ConfigCPC03)tmpVal;
                }
                else
                {
                    byte tmpVal = (byte)this.Value;
                    tmpVal = BitHelpers.SetBit(tmpVal, 1, false);
                    tmpVal = BitHelpers.SetBit(tmpVal, 5, false);
                    Value = (ConfigCPC03)tmpVal;
                }
            }
        }

        /// <summary>
        /// Same as CPC01Internal on bits 1 and 5, so false switches the channel to external.
        /// </summary>
        public virtual bool CPC02Internal
        {
            get
            {
                return BitHelpers.GetBit((byte)Value, 1);
            }
            set
            {
                byte tmpVal = BitHelpers.SetBit((byte)Value, 5, !value);
                Value = (ConfigCPC03)BitHelpers.SetBit(tmpVal, 1, value);
                OnPropertyChanged("CPC02Internal");
                OnPropertyChanged("CPC02External");
            }
        }

        public virtual bool CPC02External
        {

            get
            {
                return BitHelpers.GetBit((byte)Value, 5);
            }
            set
            {
                byte tmpVal = BitHelpers.SetBit((byte)Value, 1, !value);
                Value = (ConfigCPC03)BitHelpers.SetBit(tmpVal, 5, value);
                OnPropertyChanged("CPC02External");
                OnPropertyChanged("CPC02Internal");
            }
        }

        /// <summary>
        /// Single bit 6: for example 0x00 becomes 0x40 when set, and the other bits are untouched.
        /// </summary>
        public virtual bool CPC03Enable
        {
            get
            {
                return BitHelpers.GetBit((byte)Value, 6);
            }
            set
            {
                Value = (ConfigCPC03)BitHelpers.SetBit((byte)this.Value, 6, value);
                OnPropertyChanged("CPC03Enable");
            }
        }

        public virtual bool CPC04Enable
        {
            get
            {
                return BitHelpers.GetBit((byte)Value, 7);
            }
            set
            {
                Value = (ConfigCPC03)BitHelpers.SetBit((byte)this.Value, 7, value);
                OnPropertyChanged("CPC04Enable");
            }
        }

        public ConfigItemGM2CPCCfg(DPItem dpParam, string name, ConfigCPC03 defaultVal) :
            base(dpParam, name, defaultVal)
        {
            PropertyChanged += ConfigItemGMConfigCOM_PropertyChanged;
        }

        /// <summary>
        /// Value's setter raises "Value" on every assignment, so this handler refreshes every
        /// derived flag, including those whose setters raise nothing themselves.
        /// </summary>
        protected virtual void ConfigItemGMConfigCOM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("CPC01Enable");
                OnPropertyChanged("CPC02Enable");
                OnPropertyChanged("CPC01Internal");
                OnPropertyChanged("CPC02Internal");
                OnPropertyChanged("CPC01External");
                OnPropertyChanged("CPC02External");
                OnPropertyChanged("CPC03Enable");
                OnPropertyChanged("CPC04Enable");
            }
        }
    }
}
