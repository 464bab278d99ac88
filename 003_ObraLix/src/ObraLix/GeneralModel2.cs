/*
 * Binds only the "Nazwa stacji" parameter as a string element, starting empty and limited by the
 * validator to characters from space through '\x7f'.
 */
using EvmeLix.GazModem;
using EvmeLix;
using DORRENIX;

namespace ObraLix
{
    public class GeneralModel2 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.generalTitle; }
        }

        public GeneralModel2(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            StationName = new ConfigElement<string>(GetDPByName("Nazwa stacji"), DORRENIX.Properties.Resources.NazwaStacji, "", new AsciiRangeValidator(' ', '\x7f'));
        }

        public ConfigElement<string> StationName { get; private set; }
    }
}
