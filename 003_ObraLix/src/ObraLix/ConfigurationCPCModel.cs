/*
 * Builds the configuration page model for one device, creating one typed element per data point
 * looked up by name among the data points passed to the base constructor. Each element carries a
 * default value that it holds until real data is loaded, and Image and Name are fixed for this
 * page.
 */
using System;
using EvmeLix;

namespace ObraLix
{
    public class ConfigurationCPCModel : ModelConfigBase
    {
        public ConfigurationCPCModel(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp)
            : base(devID, dp)
        {
            // Defaults are address 1, baud "9600" and parity "NONE" as text, one stop bit, sleep
            // 0, direct mode 0 and six samples. Direct mode and sample count take their display
            // names from the data point itself rather than from a fixed label.
            GMAddr = new ConfigElement<ushort>(GetDPByName("Adres GM"), DORRENIX.Properties.Resources.AdresGazModem, 1);
            PortBaud = new ConfigElement<String>(GetDPByName("Prędkość"), "Prędkość (bps)", "9600");
            PortParity = new ConfigElement<String>(GetDPByName("Parzystość"), "Parzystość", "NONE");
            PortStopBits = new ConfigElement<Byte>(GetDPByName("Bity stopu"), "Bity stopu", 1);
            GMSleep = new ConfigElement<ushort>(GetDPByName("GM sleep"), "GM sleep", 0);
            DirectMode = new ConfigElement<byte>(GetDPByName("Tryb Direct"), GetDPByName("Tryb Direct").Name, 0);
            SamplesNum = new ConfigElement<Byte>(GetDPByName("Liczba próbek"), GetDPByName("Liczba próbek").Name, 6);
        }

        public override ObraLix.ImgElement Image
        {
            get { return ObraLix.ImgElement.Configuration; }
        }

        public override string Name
        {
            get { return "Konfiguracja"; }
        }

        public ConfigElement<ushort> GMAddr
        {
            get;
            private set;
        }

		public ConfigElement<Byte> SamplesNum
		{
			get;
			private set;
		}

        public ConfigElement<ushort> GMSleep
        {
            get;
            private set;
        }

        public ConfigElement<String> PortBaud
        {
            get;
            private set;
        }

        public ConfigElement<String> PortParity
        {
            get;
            private set;
        }

        public ConfigElement<Byte> PortStopBits
        {
            get;
            private set;
        }

        public ConfigElement<Byte> DirectMode
        {
            get;
            private set;
        }

 
    }
}
