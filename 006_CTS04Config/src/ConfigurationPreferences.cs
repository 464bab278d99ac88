/*
 * Exposes the application's settings as typed properties over one shared Preferences store, where
 * every value is kept as text under a string key. Getters read the key with a default and parse it
 * into the property's type, and setters write the value back as text and then raise
 * OnPropertyChanged. The FTP password and the three login passwords are encrypted with
 * ProtectedData for the current Windows user and stored as space-separated hex. The nested
 * SimplePreferences reads the same store, and GetPassword and SetPassword route an auth mode to
 * the matching password property.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using EvmeLix;
using System.Security.Cryptography;
using System.Windows.Forms;
using EvmeLix.GazModem;

namespace CTS04Config
{
    public class ConfigurationPreferences : NotificationBase
    {
        /// <summary>
        /// Shared key-value store behind every property here and behind each SimplePreferences
        /// created by Simple; nothing is cached in this class, so each get reads the store again.
        /// </summary>
        private Preferences config;
        public ConfigurationPreferences(Preferences pref)
        {
            config = pref;
        }

        public string BinDir
        {
            get
            {
                // Empty string when the key has never been set.
                return config.get("BinDir", "");
            }

            set
            {
                config.set("BinDir", value);
                OnPropertyChanged("BinDir");
            }
        }

        public string FTPAddress
        {
            get
            {
                return config.get("FTPAddress", "");
            }

            set
            {
                config.set("FTPAddress", value);
                OnPropertyChanged("FTPAddress");
            }
        }

        public string FTPPath
        {
            get
            {
                return config.get("FTPPath", "");
            }

            set
            {
                config.set("FTPPath", value);
                OnPropertyChanged("FTPPath");
            }
        }

        public string FTPUser
        {
            get
            {
                return config.get("FTPUser", "");
            }

            set
            {
                config.set("FTPUser", value);
                OnPropertyChanged("FTPUser");
            }
        }

        public string FTPPass
        {
            get
            {
                // Holds the hex text written by the setter, for example "0A 1B 2C", or nothing if
                // no password was ever saved.
                string strEncrypted = config.get("FTPPass", "");
                if (!string.IsNullOrEmpty(strEncrypted))
                {
                    try
                    {
                        // Spaces are removed so HexHelpers receives continuous hex digits, for
                        // example "0A 1B 2C" becomes "0A1B2C".
                        byte[] encryptedPass = HexHelpers.GetStringToBytes(strEncrypted.Replace(" ", ""));
                        if (encryptedPass != null && encryptedPass.Length > 0)
                        {
                            // Decryption uses DataProtectionScope.CurrentUser and the same entropy
                            // bytes as the setter, so the value can only be read back under the
                            // same Windows user account and with an unchanged entropy string.
                            byte[] pass = ProtectedData.Unprotect(encryptedPass,
                                Encoding.Default.GetBytes("common"), DataProtectionScope.CurrentUser);
                            if (pass != null && pass.Length > 0)
                                return Encoding.Default.GetString(pass);
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    catch (Exception)
                    {
                        // Any failure, such as bad hex or data protected under another user, gives
                        // an empty password instead of an exception, so callers cannot tell a
                        // corrupt value from an unset one.
                        return "";
                    }
                }
                else
                    return ""; 
            }

            set
            {
                // The plain text is turned into bytes with Encoding.Default, the same encoding the
                // getter uses, and encrypted with the entropy string that the getter must match; a
                // null value makes GetBytes throw before anything is stored.
                byte[] pass = ProtectedData.Protect(Encoding.Default.GetBytes(value),
                    Encoding.Default.GetBytes("common"), DataProtectionScope.CurrentUser);
                // BitConverter.ToString gives text such as "0A-1B-2C", and the dashes become
                // spaces to give the stored form "0A 1B 2C".
                config.set("FTPPass", BitConverter.ToString(pass).Replace("-", " "));
                OnPropertyChanged("FTPPass");
            }
        }

        public string FirmwareDownloadDir
        {
            get
            {
                // Not stored: always the Firmware subfolder of the application base directory, and
                // there is no setter.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Firmware");
            }
        }


        public string[] DeviceListStr
        {
            get
            {
                // Entries are separated by ';'; an unset key gives a one-element array holding an
                // empty string, not an empty array.
                return config.get("DeviceListStr", "").Split(';');
            }

            set
            {
                // Joined back with ';' and no trailing separator, so a round trip keeps the same
                // entries.
                config.set("DeviceListStr", string.Join(";", value));
                OnPropertyChanged("DeviceListStr");
            }
        }

        public uint[] DeviceList
        {
            get
            {
                // This uses a different key from DeviceListStr; the text stored by the setter ends
                // with ';', so splitting always leaves a final empty entry.
                string[] list = config.get("DeviceList", "").Split(';');
                
                List<uint> l = new List<uint>();
                
                if (list != null && list.Length > 0)
                    foreach (string item in list)
                    {
                        uint uintVal;
                        // TryParse drops empty or non-numeric entries without an error; for
                        // example "5;12;" splits into "5", "12" and "", which gives {5, 12}.
                        if (UInt32.TryParse(item, out uintVal))
                            l.Add(uintVal);
                    }

                // A stored list with no valid numbers gives an empty array, never null.
                if (l != null && l.Count > 0)
                    return l.ToArray();
                else
                    return new uint[0];
            }

            set
            {
                StringBuilder sb = new StringBuilder();
                // Each number is followed by ';', so {5, 12} is stored as "5;12;", and an empty
                // array is stored as an empty string.
                foreach (uint item in value)
                    sb.AppendFormat("{0};", item.ToString());

                config.set("DeviceList", sb.ToString());
                OnPropertyChanged("DeviceList");
            }
        }

        public string Port
        {
            get
            {
                // Defaults to COM2 when the key is unset; the value is not checked against the
                // ports that exist.
                return config.get("Port", "COM2");
            }

            set
            {
                config.set("Port", value);
                OnPropertyChanged("Port");
            }
        }

        public string PortModem
        {
            get
            {
                return config.get("PortModem", "COM2");
            }

            set
            {
                config.set("PortModem", value);
                OnPropertyChanged("PortModem");
            }
        }

        public string ConfigurationDir
        {
            get
            {
                // When unset, the directory the application was started from is used; this also
                // holds for the two directory properties below.
                return config.get("ConfigurationDir", Application.StartupPath);
            }

            set
            {
                config.set("ConfigurationDir", value);
                OnPropertyChanged("ConfigurationDir");
            }
        }

        public string DeviceProfilesDir
        {
            get
            {
                return config.get("DeviceProfilesDir", Application.StartupPath);
            }

            set
            {
                config.set("DeviceProfilesDir", value);
                OnPropertyChanged("DeviceProfilesDir");
            }
        }

        public string FirmwareFTPDir
        {
            get
            {
                return config.get("FirmwareFTPDir", Application.StartupPath);
            }

            set
            {
                config.set("FirmwareFTPDir", value);
                OnPropertyChanged("FirmwareFTPDir");
            }
        }

        public byte TimeoutLocal
        {
            get
            {
                // Stored as decimal text and parsed with byte.Parse, so only 0 to 255 can be read
                // back; stored text that is not a number throws here instead of falling back to
                // the default.
                return byte.Parse(config.get("TimeoutLocal", "1"));
            }

            set
            {
                config.set("TimeoutLocal", value.ToString());
                OnPropertyChanged("TimeoutLocal");
            }
        }

        public byte TimeoutRemote
        {
            get
            {
                // Defaults to 8 when unset, compared with 1 for TimeoutLocal.
                return byte.Parse(config.get("TimeoutRemote", "8"));
            }

            set
            {
                config.set("TimeoutRemote", value.ToString());
                OnPropertyChanged("TimeoutRemote");
            }
        }

        public byte AuthMode
        {
            get
            {
                // Kept as a raw byte; GetPassword takes a CTS04AuthMode instead, and this class
                // does not convert between the two.
                return byte.Parse(config.get("AuthMode", "0"));
            }

            set
            {
                config.set("AuthMode", value.ToString());
                OnPropertyChanged("AuthMode");
            }
        }
        public uint TerminalMaxLines
        {
            get
            {
                // Parsed with uint.Parse, so negative or non-numeric stored text throws.
                return uint.Parse(config.get("TerminalMaxLines", "2000"));
            }

            set
            {
                config.set("TerminalMaxLines", value.ToString());
                OnPropertyChanged("TerminalMaxLines");
            }
        }
       

        public int BaudModem
        {
            get
            {
                // int.Parse throws if the stored text is not a number; the value is not checked
                // against any list of baud rates.
                return int.Parse(config.get("BaudModem", "9600"));//defult baud modem
            }

            set
            {
                config.set("BaudModem", value.ToString());
                OnPropertyChanged("BaudModem");
            }
        }

        public int Baud
        {
            get
            {
                return int.Parse(config.get("Baud", "9600"));// default baud
            }

            set
            {
                config.set("Baud", value.ToString());
                OnPropertyChanged("Baud");
            }
        }


        public byte ConfigFilterLevel
        {
            get
            {
                // Parsed with byte.Parse and defaults to 1 when unset.
                return byte.Parse(config.get("ConfigFilterLevel", "1"));
            }

            set
            {
                config.set("ConfigFilterLevel", value.ToString());
                OnPropertyChanged("ConfigFilterLevel");
            }
        }

        /// <summary>
        /// Ustawienia wyglądu prostych kontrolek konfiguracji
        /// </summary>
        public SimplePreferences Simple { get { return new SimplePreferences(config); } }

        /// <summary>
        /// Lightweight view over the same Preferences store; since Simple builds a new one on each
        /// access, values are always read live from the store.
        /// </summary>
        public class SimplePreferences
        {
            private readonly Preferences config;
            public SimplePreferences(Preferences config) { this.config = config; }

            /// <summary>
            /// Szerokość list wyboru elementów konfiguracji (px)
            /// </summary>
            public int CmbCfgWidth { get { return int.Parse(config.get("CmbCfgWidth", "196")); } }
        }

        public uint FactoryNum
        {
            get
            {
                // Defaults to 0 when unset; parsing uses UInt32.Parse, so stored text must be a
                // non-negative decimal number.
                return UInt32.Parse(config.get("FactoryNum", "0"));
            }

            set
            {
                config.set("FactoryNum", value.ToString());
                OnPropertyChanged("FactoryNum");
            }
        }

        //hasla

        public string GetPassword(CTS04AuthMode authMode)
        {
            // Modes other than User, Owner and Producer have no stored password and give an empty
            // string.
            if (authMode == CTS04AuthMode.User)
                return PasswordUser;
            else if (authMode == CTS04AuthMode.Owner)
                return PasswordOwner;
            else if (authMode == CTS04AuthMode.Producer)
                return PasswordProducer;
            else
                return "";
        }

        public void SetPassword(CTS04AuthMode authMode, string password)
        {
            // Any other mode is ignored without an error and nothing is stored.
            if (authMode == CTS04AuthMode.User)
                PasswordUser = password;
            else if (authMode == CTS04AuthMode.Owner)
                PasswordOwner = password;
            else if (authMode == CTS04AuthMode.Producer)
                PasswordProducer = password;
        }

        public string PasswordUser
        {
            get
            {
                // Same hex and ProtectedData scheme as FTPPass, but with its own entropy string,
                // so a value copied from another password key cannot be decrypted here and reads
                // as empty.
                string strEncrypted = config.get("PasswordUser", "");
                if (!string.IsNullOrEmpty(strEncrypted))
                {
                    try
                    {
                        byte[] encryptedPass = HexHelpers.GetStringToBytes(strEncrypted.Replace(" ", ""));
                        if (encryptedPass != null && encryptedPass.Length > 0)
                        {
                            byte[] pass = ProtectedData.Unprotect(encryptedPass,
                                Encoding.Default.GetBytes("commonPaw919"), DataProtectionScope.CurrentUser);
                            if (pass != null && pass.Length > 0)
                                return Encoding.Default.GetString(pass);
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    catch (Exception)
                    {
                        // Any decoding or decryption failure reads as an empty password.
                        return "";
                    }
                }
                else
                    return "";
            }

            set
            {
                // The entropy string must stay the same as in the getter above; if it is changed,
                // every stored user password reads back as empty.
                byte[] pass = ProtectedData.Protect(Encoding.Default.GetBytes(value),
                    Encoding.Default.GetBytes("commonPaw919"), DataProtectionScope.CurrentUser);
                config.set("PasswordUser", BitConverter.ToString(pass).Replace("-", " "));
                OnPropertyChanged("PasswordUser");
            }
        }

        public string PasswordOwner
        {
            get
            {
                // Owner password, kept under its own key and decrypted with an entropy string that
                // differs from the user and producer ones.
                string strEncrypted = config.get("PasswordOwner", "");
                if (!string.IsNullOrEmpty(strEncrypted))
                {
                    try
                    {
                        byte[] encryptedPass = HexHelpers.GetStringToBytes(strEncrypted.Replace(" ", ""));
                        if (encryptedPass != null && encryptedPass.Length > 0)
                        {
                            byte[] pass = ProtectedData.Unprotect(encryptedPass,
                                Encoding.Default.GetBytes("commonPaw91"), DataProtectionScope.CurrentUser);
                            if (pass != null && pass.Length > 0)
                                return Encoding.Default.GetString(pass);
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                else
                    return "";
            }

            set
            {
                // Protected for the current Windows user only, then stored as space-separated hex.
                byte[] pass = ProtectedData.Protect(Encoding.Default.GetBytes(value),
                    Encoding.Default.GetBytes("commonPaw91"), DataProtectionScope.CurrentUser);
                config.set("PasswordOwner", BitConverter.ToString(pass).Replace("-", " "));
                OnPropertyChanged("PasswordOwner");
            }
        }

        public string PasswordProducer
        {
            get
            {
                // Producer password, using the same scheme with a third entropy string.
                string strEncrypted = config.get("PasswordProducer", "");
                if (!string.IsNullOrEmpty(strEncrypted))
                {
                    try
                    {
                        byte[] encryptedPass = HexHelpers.GetStringToBytes(strEncrypted.Replace(" ", ""));
                        if (encryptedPass != null && encryptedPass.Length > 0)
                        {
                            byte[] pass = ProtectedData.Unprotect(encryptedPass,
                                Encoding.Default.GetBytes("commonPaw921"), DataProtectionScope.CurrentUser);
                            if (pass != null && pass.Length > 0)
                                return Encoding.Default.GetString(pass);
                            else
                                return "";
                        }
                        else
                            return "";
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                else
                    return "";
            }

            set
            {
                // Must stay the same as the entropy used in the getter above.
                byte[] pass = ProtectedData.Protect(Encoding.Default.GetBytes(value),
                    Encoding.Default.GetBytes("commonPaw921"), DataProtectionScope.CurrentUser);
                config.set("PasswordProducer", BitConverter.ToString(pass).Replace("-", " "));
                OnPropertyChanged("PasswordProducer");
            }
        }

        public string Language
        {
            get
            {
                // Stored under the key "Lang", while the change notification below uses the
                // property name "Language"; the default culture name is pl-PL.
                return config.get("Lang", "pl-PL");
            }

            set
            {
                config.set("Lang", value);
                OnPropertyChanged("Language");
            }
        }

        public string Phone
        {
            get
            {
                return config.get("Phone", "");
            }

            set
            {
                config.set("Phone", value);
                OnPropertyChanged("Phone");
            }
        }

        public string Pin
        {
            get
            {
                return config.get("Pin", "");
            }

            set
            {
                config.set("Pin", value);
                OnPropertyChanged("Pin");
            }
        }

        public string IPAddress
        {
            get
            {
                return config.get("IPAddress", "");
            }

            set
            {
                config.set("IPAddress", value);
                OnPropertyChanged("IPAddress");
            }
        }

        public int IPPort
        {
            get
            {
                // Defaults to 5000; int.Parse accepts any int, including values outside the valid
                // TCP port range.
                return int.Parse(config.get("IPPort", "5000"));
            }

            set
            {
                config.set("IPPort", value.ToString());
                OnPropertyChanged("IPPort");
            }
        }

        public ushort AlarmsEventsReadStep
        {
            get
            {
                // UInt16.Parse limits the stored value to 0 to 65535, and the default is 256.
                return UInt16.Parse(config.get("AlarmsEventsReadStep", "256"));
            }

            set
            {
                config.set("AlarmsEventsReadStep", value.ToString());
                OnPropertyChanged("AlarmsEventsReadStep");
            }
        }

        public bool AutoUpdateDevice
        {
            get
            {
                // bool.Parse ignores case and accepts only "True" or "False"; the setter writes
                // value.ToString(), which produces exactly these words, so a round trip always
                // parses.
                return bool.Parse(config.get("AutoUpdateDevice", "True"));
            }

            set
            {
                config.set("AutoUpdateDevice", value.ToString());
                OnPropertyChanged("AutoUpdateDevice");
            }
        }

        public bool SaveReadAlarmsEvent
        {
            get
            {
                // Defaults to False, unlike most switches in this class, which default to True.
                return bool.Parse(config.get("SaveReadAlarmsEvent", "False"));
            }

            set
            {
                config.set("SaveReadAlarmsEvent", value.ToString());
                OnPropertyChanged("SaveReadAlarmsEvent");
            }
        }

        public bool SaveLoginPasswords
        {
            get
            {
                // Defaults to False when unset.
                return bool.Parse(config.get("SaveLoginPasswords", "False"));
            }

            set
            {
                config.set("SaveLoginPasswords", value.ToString());
                OnPropertyChanged("SaveLoginPasswords");
            }
        }

        public bool IsCogWifi
        {
            get
            {
                return bool.Parse(config.get("IsCogWifi", "True"));
            }

            set
            {
                config.set("IsCogWifi", value.ToString());
                OnPropertyChanged("IsCogWifi");
            }
        }

        public bool IsLocal
        {
            get
            {
                return Boolean.Parse(config.get("IsLocal", "True"));
            }

            set
            {
                config.set("IsLocal", value.ToString());
                OnPropertyChanged("IsLocal");
            }
        }

        public bool IsTCP
        {
            get
            {
                return Boolean.Parse(config.get("IsTCP", "True"));
            }

            set
            {
                config.set("IsTCP", value.ToString());
                OnPropertyChanged("IsTCP");
            }
        }

        public bool ShowConfigurationBeforeSend
        {
            get
            {
                return Boolean.Parse(config.get("ShowConfigurationBeforeSend", "True"));
            }

            set
            {
                config.set("ShowConfigurationBeforeSend", value.ToString());
                OnPropertyChanged("ShowConfigurationBeforeSend");
            }
        }
        
        public bool AutoUpdateDir
        {
            get
            {
                return Boolean.Parse(config.get("AutoUpdateDir", "True"));
            }

            set
            {
                config.set("AutoUpdateDir", value.ToString());
                OnPropertyChanged("AutoUpdateDir");
            }
        }

        public List<KeyValuePair<string, string>> VIDsPIDs
        {
            get
            {
                // The default text holds three pairs separated by spaces, with the two parts of
                // each pair joined by '-', for example "0403-D328".
                var configStr = config.get("VIDsPIDs", string.Format("{0}-{1} {2}-{3} {4}-{5}",
                    "0403", "D328",
                    "0403", "D329",
                    "10C4", "885A"));
                // A single space separates pairs, so two spaces in a row produce an empty entry,
                // and that entry fails below.
                string[] confLines = configStr.Split(' ');
                List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();
               
                try
                {
                    foreach (string line in confLines)
                    {
                        // An entry without '-' leaves idsPair with one element, so idsPair[1]
                        // throws; extra dashes are ignored, so "A-B-C" gives ("A", "B").
                        var idsPair = line.Split('-');
                        ret.Add(new KeyValuePair<string, string>(idsPair[0], idsPair[1]));
                    }
                }
                catch (Exception)
                {
                    // One bad entry discards the whole list, not only that entry; the property is
                    // read-only, so a bad stored value can only be changed outside this class.
                    return new List<KeyValuePair<string, string>>();
                }

                return ret;
            }
        }


        public bool ReadConfiguration
        {
            get
            {
                // Defaults to True; stored text other than True or False in any case makes
                // bool.Parse throw.
                return Boolean.Parse(config.get("ReadConfiguration", "True"));
            }

            set
            {
                config.set("ReadConfiguration", value.ToString());
                OnPropertyChanged("ReadConfiguration");
            }
        }

        public bool ReadConfigurationAfterSend
        {
            get
            {
                return Boolean.Parse(config.get("ReadConfigurationAfterSend", "True"));
            }

            set
            {
                config.set("ReadConfigurationAfterSend", value.ToString());
                OnPropertyChanged("ReadConfigurationAfterSend");
            }
        }

        public bool KeepAliveOnlineConfig
        {
            get
            {
                // Defaults to True, like the two ReadConfiguration switches above.
                return Boolean.Parse(config.get("KeepAliveOnlineConfig", "True"));
            }

            set
            {
                config.set("KeepAliveOnlineConfig", value.ToString());
                OnPropertyChanged("KeepAliveOnlineConfig");
            }
        }
    }
}
