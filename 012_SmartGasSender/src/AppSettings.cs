/*
 * Exposes typed application settings over string key/value storage inherited from Preferences,
 * converting each value to and from text; setters store the value and then raise a change
 * notification named after the property.
 */
using System;
using System.Linq;
using EvmeLix;

namespace SmartGasSender
{
    public class AppSettings : Preferences
    {
        public bool ServiceMode
        {
            get
            {
                var res = get("ServiceMode", false.ToString());
                // Because && binds tighter than ||, service mode needs the /serviceMode argument
                // together with a stored true value, while the other listed argument turns it on
                // alone; bool.Parse throws if the stored text is not a boolean.
                return Environment.GetCommandLineArgs().Contains("/serviceMode") && bool.Parse(res) || Environment.GetCommandLineArgs().Contains("-18121985");
            }
        }
        public ushort Timeout
        {
            get
            {
                // ushort.Parse throws OverflowException for stored values above 65535 and
                // FormatException for non-numeric text.
                return ushort.Parse(get("Timeout", 8000.ToString()));
            }
            set
            {
                set("Timeout", value.ToString());
                OnPropertyChanged("Timeout");
            }
        }
        /// <summary>
        /// Read-only here: there is no setter, so this class can never store a different value.
        /// </summary>
        public string UpdateLink
        {
            get
            {
                return get("UpdateLink", "http://ftp.updates.example/updatesPS/SmartGasMaster/info.txt");
            }
        }
        public string Language
        {
            get
            {
                return get("Language", "pl-PL");
            }
            set
            {
                set("Language", value.ToString());
                OnPropertyChanged("Language");
            }
        }
        public string BluetoothAddress
        {
            get
            {
                return get("BluetoothAddress", "");
            }
            set
            {
                set("BluetoothAddress", value);
                OnPropertyChanged("BluetoothAddress");
            }
        }
        public string ComPort
        {
            get
            {
                return get("ComPort", "COM1");
            }
            set
            {
                set("ComPort", value);
                OnPropertyChanged("ComPort");
            }
        }
        public int BaudRate
        {
            get
            {
                // Invalid or out-of-range int text throws instead of yielding a number.
                return int.Parse(get("BaudRate", 115200.ToString()));
            }
            set
            {
                set("BaudRate", value.ToString());
                OnPropertyChanged("BaudRate");
            }
        }
        public AppSettings()
            : base("")
        {

        }
    }
}
