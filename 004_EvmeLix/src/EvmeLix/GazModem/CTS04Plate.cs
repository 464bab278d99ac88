namespace EvmeLix.GazModem
{
    /// <summary>
    /// The information plate: zero-terminated texts in the order manufacturer, device name,
    /// factory number, firmware version, configuration version. Missing texts stay empty.
    /// </summary>
    public class CTS04Plate
    {
        public string Manufacturer { get; private set; } = "";
        public string DeviceName { get; private set; } = "";
        public string FactoryNum { get; private set; } = "";
        public string FirmwareVer { get; private set; } = "";
        public string CfgVersion { get; private set; } = "";

        public void Init(string[] values)
        {
            if (values == null)
                return;
            if (values.Length > 0) Manufacturer = values[0];
            if (values.Length > 1) DeviceName = values[1];
            if (values.Length > 2) FactoryNum = values[2];
            if (values.Length > 3) FirmwareVer = values[3];
            if (values.Length > 4) CfgVersion = values[4];
        }

        public override string ToString()
        {
            return string.Format("{0} {1}, nr {2}, firmware {3}", Manufacturer, DeviceName, FactoryNum, FirmwareVer);
        }
    }
}
