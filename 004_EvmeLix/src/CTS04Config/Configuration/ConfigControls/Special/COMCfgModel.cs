/*
 * Holds one set of serial port settings as a bindable model. Each setter stores its value and then
 * raises PropertyChanged with the property's name. ToString joins the four values into one line.
 */
using System;
using System.ComponentModel;
using CTS04Config.Model;
using CTS04Config.Model.v14;

namespace CTS04Config.Configuration.ConfigControls.Special
{
	[Serializable]
	public class COMCfgModel : INotifyPropertyChanged
	{
		private BaudRates2 m_Baud;
		public BaudRates2 Baud
		{
			get { return m_Baud; }
			set
			{
				this.m_Baud = value;
				OnPropertyChanged("Baud");
			}
		}

		private Parities2 m_Parity;
		public Parities2 Parity
		{
			get { return m_Parity; }
			set
			{
				this.m_Parity = value;
				OnPropertyChanged("Parity");
			}
		}

		private DataBits2 m_DataBits;
		public DataBits2 DataBits
		{
			get { return m_DataBits; }
			set
			{
				this.m_DataBits = value;
				OnPropertyChanged("DataBits");
			}
		}

		private StopBits2 m_StopBits;
		public StopBits2 StopBits
		{
			get { return m_StopBits; }
			set
			{
				m_StopBits = value;
				OnPropertyChanged("StopBits");
			}
		}

		public override string ToString()
		{
			// Order is baud, data bits, stop bits, parity, not declaration order; the defaults
			// give "b9600 d8 One NONE".
			return this.Baud.ToString() + " " + this.DataBits + " " + this.StopBits + " " + this.Parity;
		}

		public COMCfgModel()
			: base()
		{
			// Defaults go through the setters, which raise PropertyChanged, but no handler can be
			// attached yet.
			Baud = BaudRates2.b9600;
			Parity = Parities2.NONE;
			DataBits = DataBits2.d8;
			StopBits = StopBits2.One;

		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(String propName){
			// With no subscribers the event is null, so nothing is raised.
			if (this.PropertyChanged != null){
				this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
			}
		
		}

		#endregion
	}
}
