namespace EvmeLix.Devices
{
    /// <summary>
    /// The calculator part of a CRP-03, reached through the channel its ID device opens.
    /// </summary>
    public class CRP03Calculator : CRP03Base, ICRP03Calculator
    {
        public CRP03Calculator(ushort gmAddress, IDataProtocol<IFrame> gmMaster)
            : base(gmAddress, gmMaster)
        {
        }

        public DeviceInfo09 GetPlate()
        {
            return ReadPlate();
        }
    }
}
