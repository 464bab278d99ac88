
namespace ObraLix.Modules.Configuration {
    /// <summary>
    /// Konfiguracja portów COM
    /// </summary>
    public class NORTEDOR03ComCfgModel : ModelConfigBase {
        /// <summary>
        /// Zwraca opis konfiguracji
        /// </summary>
        public override string Description {
            get {
                return DORRENIX.Properties.Resources.com1;
            }
        }

        /// <summary>
        /// Obrazek
        /// </summary>
        public override ObraLix.ImgElement Image {
            get {
                return ObraLix.ImgElement.COMPort;
            }
        }

        /// <summary>
        /// Konfiguracja port1 COM
        /// </summary>
        public ConfigElementCOMPort COM1Cfg { get; private set; }

        /// <summary>
        /// Konfiguracja port2 COM
        /// </summary>
        public ConfigElementCOMPort COM2Cfg { get; private set; }

        /// <summary>
        /// Konfiguracja port3 COM
        /// </summary>
        public ConfigElementCOMPort COM3Cfg { get; private set; }

        /// <summary>
        /// Konfiguracja port OPTO
        /// </summary>
        public ConfigElementCOMPort OptoCfg { get; private set; }

        /// <summary>
        /// Konfiguracja adresu rejestru
        /// </summary>
        public ConfigElement<ushort> COM1GM { get; private set; }

        /// <summary>
        /// Czas do wylaczenia opto
        /// </summary>
        public ConfigElement<ushort> OptoTime { get; private set; }

        /// <summary>
        /// Konfiguracja adresu rejestru
        /// </summary>
        public ConfigElement<ushort> COM2GM { get; private set; }

        /// <summary>
        /// Konfiguracja adresu rejestru
        /// </summary>
        public ConfigElement<ushort> COM3GM { get; private set; }

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Numery i nazwy datapointów</param>
        public NORTEDOR03ComCfgModel(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp) :
            base(devID, dp) {
            // Register addresses for the three serial ports default to 1; the third argument is
            // the default value passed to the element.
            COM1GM = new ConfigElement<ushort>(GetDPByName("COM1GM"), DORRENIX.Properties.Resources.gmAddressTxt, 1);
            COM2GM = new ConfigElement<ushort>(GetDPByName("COM2GM"), DORRENIX.Properties.Resources.gmAddressTxt, 1);
            COM3GM = new ConfigElement<ushort>(GetDPByName("COM3GM"), DORRENIX.Properties.Resources.gmAddressTxt, 1);
            // The port number is appended to the shared resource label, so the three ports differ
            // only by suffix.
            COM1Cfg = new ConfigElementCOMPort(GetDPByName("COM1Cfg"), DORRENIX.Properties.Resources.comCfg + "1", 5);
            COM2Cfg = new ConfigElementCOMPort(GetDPByName("COM2Cfg"), DORRENIX.Properties.Resources.comCfg + "2", 5);
            COM3Cfg = new ConfigElementCOMPort(GetDPByName("COM3Cfg"), DORRENIX.Properties.Resources.comCfg + "3", 5);
            // The optical port uses the datapoint name "OPTOCfg", in upper case unlike the COM
            // entries.
            OptoCfg = new ConfigElementCOMPort(GetDPByName("OPTOCfg"), DORRENIX.Properties.Resources.optoCfg, 5);
            // Default time before the optical port is switched off is 60.
            OptoTime = new ConfigElement<ushort>(GetDPByName("OptoExpireTime"),
                DORRENIX.Properties.Resources.OptoExpireTime, 60);
        }

        /// <summary>
        /// Nazwa konfiguracji
        /// </summary>
        public override string Name {
            get { return DORRENIX.Properties.Resources.comPorts; }
        }
    }

    /// <summary>
    /// Druga wersja konfiguracji portów
    /// </summary>
    public class NORTEDOR03ComCfgModelv2 : NORTEDOR03ComCfgModel {
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Numery i nazwy datapointów</param>
        public NORTEDOR03ComCfgModelv2(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp) : base(devID, dp) {
            // Modbus addresses are single bytes per port and default to 1.
            COM1Modbus = new ConfigElement<byte>(GetDPByName("COM1ModBus"), DORRENIX.Properties.Resources.AdresModbus, 1);
            COM2Modbus = new ConfigElement<byte>(GetDPByName("COM2ModBus"), DORRENIX.Properties.Resources.AdresModbus, 1);
            COM3Modbus = new ConfigElement<byte>(GetDPByName("COM3ModBus"), DORRENIX.Properties.Resources.AdresModbus, 1);
            // Swap settings are given no default argument.
            COM1ModbusSwap = new ConfigElement<ModbusSwap>(GetDPByName("COM1ModBusSwap"), DORRENIX.Properties.Resources.ZamieńKolejność);
            COM2ModbusSwap = new ConfigElement<ModbusSwap>(GetDPByName("COM2ModBusSwap"), DORRENIX.Properties.Resources.ZamieńKolejność);
            COM3ModbusSwap = new ConfigElement<ModbusSwap>(GetDPByName("COM3ModBusSwap"), DORRENIX.Properties.Resources.ZamieńKolejność);
        }

        /// <summary>
        /// Konfiguracja adresu modbus
        /// </summary>
        public ConfigElement<byte> COM1Modbus { get; private set; }

        /// <summary>
        /// Konfiguracja adresu modbus
        /// </summary>
        public ConfigElement<byte> COM2Modbus { get; private set; }

        /// <summary>
        /// Konfiguracja adresu modbus
        /// </summary>
        public ConfigElement<byte> COM3Modbus { get; private set; }

        /// <summary>
        /// Ustawienie zamiany środkowych bajtów w ModBus
        /// </summary>
        public ConfigElement<ModbusSwap> COM1ModbusSwap { get; private set; }

        /// <summary>
        /// Ustawienie zamiany środkowych bajtów w ModBus
        /// </summary>
        public ConfigElement<ModbusSwap> COM2ModbusSwap { get; private set; }

        /// <summary>
        /// Ustawienie zamiany środkowych bajtów w ModBus
        /// </summary>
        public ConfigElement<ModbusSwap> COM3ModbusSwap { get; private set; }
    }

    /// <summary>
    /// Trzecia wersja konfiguracji portów
    /// </summary>
    public class NORTEDOR03ComCfgModelv3 : NORTEDOR03ComCfgModelv2 {
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Numery i nazwy datapointów</param>
        public NORTEDOR03ComCfgModelv3(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp) : base(devID, dp) {
            // Adds Modbus address, byte-swap setting and register address for the optical port,
            // which the earlier versions configure only for the COM ports.
            OPTOModBus = new ConfigElement<byte>(GetDPByName("OPTOModBus"), DORRENIX.Properties.Resources.AdresModbus, 1);
            OPTOModbusSwap = new ConfigElement<ModbusSwap>(GetDPByName("OPTOModBusSwap"), DORRENIX.Properties.Resources.ZamieńKolejność);
            OPTOGM = new ConfigElement<ushort>(GetDPByName("OPTOGM"), DORRENIX.Properties.Resources.gmAddressTxt, 1);
        }

        /// <summary>
        /// Konfiguracja adresu modbus
        /// </summary>
        public ConfigElement<byte> OPTOModBus { get; private set; }

        /// <summary>
        /// Konfiguracja adresu rejestru
        /// </summary>
        public ConfigElement<ushort> OPTOGM { get; private set; }

        /// <summary>
        /// Ustawienie zamiany środkowych bajtów w ModBus
        /// </summary>
        public ConfigElement<ModbusSwap> OPTOModbusSwap { get; private set; }
    }
}
