/*
 * Groups general, datagram, packet and object settings that TestModel applies through
 * ConfigurationPreaparator.SetConfig before a test starts.
 */
using SmartGas.Objects;

namespace SmartGas.WinForms.HelpersUC.Base
{
    public class TestConfiguration
    {
        public GeneralConfiguration GeneralCfg { get; set; }

        public DatagramLayerConfiguration DatagramsCfg { get; set; }

        public PacketLayerConfiguration PacketsCfg { get; set; }

        public ObjectLayerConfiguration ObjectsCfg { get; set; }
    }
}
