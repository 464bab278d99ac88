/*
 * Exposes one configuration byte as four serial port settings, each read from and written to its
 * own bit field while the other bits are kept. Every write goes through Value, and the handler
 * registered in the constructor announces all four settings again whenever Value changes.
 */
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;

namespace ObraLix
{
	public class ConfigElementCOMPort : ConfigElement<byte>
	{
        /// <summary>
        /// Bits 0 to 3 hold the baud rate index and the setter keeps bits 4 to 7; for example 0x63
        /// gives index 3.
        /// </summary>
        public BaudRates BaudRateIdx
        {
            get
            {
                return (BaudRates)(byte)(Value & 0x0F);
            }
            set
            {
                this.Value = (byte)((this.Value & 0xF0) | ((byte)value));
                OnPropertyChanged("BaudRateIdx");
            }
        }

        /// <summary>
        /// Bits 4 and 5 hold the parity: 0x63 masked with 0x30 is 0x20, shifted right by four gives
        /// 2. The setter clears those bits with 0xCF before inserting the new ones.
        /// </summary>
        public Parities ParitySelect
        {
            get
            {
                return (Parities)(byte)((Value & 0x30) >> 4);
            }
            set
            {
                Value = (byte)((Value & 0xCF) | ((byte)value << 4));
                OnPropertyChanged("ParitySelect");
            }
        }

        /// <summary>
        /// Bit 6 set reads as d7 and clear as d8; the setter sets the bit when the enum's numeric
        /// value is nonzero.
        /// </summary>
        public DataBits CharLen
        {
            get
            {
                return (BitHelpers.GetBit(Value, 6)) ? DataBits.d7 : DataBits.d8;
            }
            set
            {
                Value = BitHelpers.SetBit(this.Value, 6, ((byte)value == 0 ? false : true));
                OnPropertyChanged("CharLen");
            }
        }

        /// <summary>
        /// Bit 7 set reads as two stop bits, clear as one.
        /// </summary>
        public StopBits StopBit
        {
            get
            {
                return (BitHelpers.GetBit(Value, 7)) ? StopBits.Two : StopBits.One;
            }
            set
            {
                Value = BitHelpers.SetBit(this.Value, 7, ((byte)value == 0 ? false : true));
                OnPropertyChanged("StopBit");
            }
        }

		public ConfigElementCOMPort(DPItem dpParam, string name, byte value) :
			base(dpParam, name, value)
		{
            PropertyChanged += ConfigItemGMConfigCOM_PropertyChanged;
		}
        void ConfigItemGMConfigCOM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("BaudRateIdx");
                OnPropertyChanged("ParitySelect");
                OnPropertyChanged("CharLen");
                OnPropertyChanged("StopBit");
            }
        }
	}
}
