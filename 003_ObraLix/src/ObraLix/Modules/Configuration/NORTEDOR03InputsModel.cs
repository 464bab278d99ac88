
namespace ObraLix.Modules.Configuration {
    /// <summary>
    /// Digital input settings: enable/configuration, state and polarization, each bound to a
    /// datapoint looked up by name.
    /// </summary>
    public class NORTEDOR03InputsModel : ModelConfigBase {
        /// <summary>
        /// Obrazek wyświetlany w menu
        /// </summary>
        public override ObraLix.ImgElement Image { get { return ObraLix.ImgElement.Inputs; } }

        /// <summary>
        /// Nazwa wyświetlana w menu
        /// </summary>
        public override string Name {
            get { return DORRENIX.Properties.Resources.in4; }
        }

        /// <summary>
        /// Konfiguracja wejść
        /// </summary>
        public ConfigElement<CfgIn> InputsConfig { get; private set; }

        /// <summary>
        /// Konfiguracja stanu wejść
        /// </summary>
        public ConfigElement<StateIN> InputsStateConfig { get; private set; }

        /// <summary>
        /// Konfiguracja polaryzacji
        /// </summary>
        public ConfigElement<PolarIN> InputsPolarization { get; private set; }

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="devID">Informacje o urządzeniu</param>
        /// <param name="dp">Numery i nazwy datapointów</param>
        public NORTEDOR03InputsModel(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp) :
            base(devID, dp) {
            // Datapoint names must match the names supplied in dp; the order of construction has
            // no dependency between elements.
            InputsStateConfig = new ConfigElement<StateIN>(GetDPByName("StateIN"),
                DORRENIX.Properties.Resources.in5);
            InputsConfig = new ConfigElement<CfgIn>(GetDPByName("INcfg"),
                DORRENIX.Properties.Resources.in7);
            InputsPolarization = new ConfigElement<PolarIN>(GetDPByName("INpolar"),
               DORRENIX.Properties.Resources.in8);
        }
    }
}
