namespace EvmeLix.GazModem
{
    /// <summary>
    /// Bytes of one configuration area (device part or a profile) from a start address.
    /// </summary>
    public class EEPROMData
    {
        public EEPROMData(ConfigurationType configType, uint startAddress, byte[] data)
        {
            ConfigType = configType;
            StartAddress = startAddress;
            Data = data;
        }

        public ConfigurationType ConfigType { get; private set; }
        public uint StartAddress { get; private set; }
        public byte[] Data { get; private set; }
    }
}
