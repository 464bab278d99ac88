/*
 * Holds the connection, datagram-layer, packet-layer and AckSettings timeout settings as four
 * settable properties, with a parameterless constructor for creating an empty instance.
 */
using Newtonsoft.Json;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Layers.DatagramLayer;
using SmartGasMaster;

namespace SmartGas.Configuration
{
    public class ConfigFile
    {
        public ConnectionConfig ConfigConnection { get; set; }

        public DatagramConfig ConfigDtgLayer { get; set; }

        public PacketConfig ConfigPckLayer { get; set; }

        public AckSettings Timeout { get; set; }

        public ConfigFile()
        {
        }
    }

}
