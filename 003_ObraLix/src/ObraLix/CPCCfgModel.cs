namespace ObraLix {
    using EvmeLix.GazModem;
    using DORRENIX;
    using Properties = DORRENIX.Properties;

    /// <summary>
    /// Klasa obsługująca parametry konfiguracyjne CPC
    /// </summary>
    public class CPCCfgModel : CPCCfgModelBase {
        #region Properties

        /// <summary>
        /// Częstotliwośc dla wewnętrznego CPC
        /// </summary>
        public ConfigElement<byte> FreqInt { get; private set; }

        /// <summary>
        /// Częstotliwośc dla zewnętrznego CPC
        /// </summary>
        public ConfigElement<byte> FreqExt { get; private set; }

        /// <summary>
        /// Ciśnienie zastępcze
        /// </summary>
        public ConfigElement<double> P1Sim { get; private set; }
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="devID">Identyfikator urządzenia GM</param>
        /// <param name="dp">Tablica elementów bazy danych</param>
        /// <param name="gasComposition">Model składu gazu</param>
        public CPCCfgModel(GMDeviceID devID, DPItem[] dp, NORTEDOR03GasComponentsModel gasComposition) : base(devID, dp, gasComposition) {
            #region częstotliwość
            // The same items and defaults as VALTARIA v1, but labelled with each item's Description.
            this.FreqInt = new ConfigElement<byte>(
                          base.GetDPByName("RdCpcInt"),
                          base.GetDPByName("RdCpcInt").Description,
                          (byte)1
                          );

            this.FreqExt = new ConfigElement<byte>(
                              base.GetDPByName("RdCpcAux"),
                              base.GetDPByName("RdCpcAux").Description,
                              (byte)10
                              );
            #endregion
            // The item holding the substitute pressure depends on device type and data table
            // version. For NORTEDOR-03, versions 21 to 25 use "P1sym" and 26 or later use "P1zast".
            // Everything else, including NORTEDOR-03 below 21, uses "Psym". int.Parse throws on a
            // non-numeric DPVersion, but only for NORTEDOR-03 devices.
            if (base.DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(base.DeviceID.DPVersion) >= 21 && int.Parse(base.DeviceID.DPVersion) < 26) {
                this.P1Sim = new ConfigElement<double>(
                                   base.GetDPByName("P1sym"),
                                   Properties.Resources.P1Zastępcze,
                                   double.NaN);
            } else
                if (base.DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(base.DeviceID.DPVersion) >= 26) {
                    this.P1Sim  = new ConfigElement<double>(
                                        base.GetDPByName("P1zast"),
                                        Properties.Resources.P1Zastępcze,
                                        double.NaN);
            } else {
                this.P1Sim  = new ConfigElement<double>(
                                    base.GetDPByName("Psym"),
                                    Properties.Resources.P1Zastępcze,
                                    double.NaN);
            }
        }

        /// <summary>
        /// Akcesor getter, tablica elementów bazy danych do odczytu
        /// </summary>
        public override ConfigElementBase[] ItemsToRead {
            get {
                // The base list is copied first, so base items are read before the three added
                // here.
                var tmp = new System.Collections.Generic.List<ConfigElementBase>(base.ItemsToRead);
                tmp.AddRange(new ConfigElementBase[] { this.FreqInt, this.FreqExt, this.P1Sim });
                return tmp.ToArray();
            }
        }

        /// <summary>
        /// Akcesor getter, tablica elementów bazy danych do zapisu
        /// </summary>
        public override ConfigElementBase[] ItemsToWrite {
            get {
                // The write list matches the read list, so all three extra items are always
                // written back.
                var tmp = new System.Collections.Generic.List<ConfigElementBase>(base.ItemsToWrite);
                tmp.AddRange(new ConfigElementBase[] { this.FreqInt, this.FreqExt, this.P1Sim });
                return tmp.ToArray();
            }
        }
    }
}
