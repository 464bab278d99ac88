/*
 * Registration settings part holding two byte elements bound to the "dtau" and "HD" data points,
 * with 10 and 6 as their third constructor argument; it is shown with the general image.
 */
using EvmeLix;
using EvmeLix.GazModem;

namespace ObraLix
{
    public class RegModel : ModelConfigBase
    {
        public override ImgElement Image
        {
            get
            {
                return ImgElement.General;
            }
        }

        public RegModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Either lookup throws if its name is missing from the table, so the model cannot be
            // built unless both data points exist.
            this.DTau = new ConfigElement<byte>(this.GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji,
                10, null, null);
            this.HD = new ConfigElement<byte>(this.GetDPByName("HD"), DORRENIX.Properties.Resources.GodzinaPoczątkuDobyGaz,
                6, null, null);
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Rejestracja; }
        }

        public ConfigElement<byte> HD
        {
            get;
            private set;
        }
        
        public ConfigElement<byte> DTau
        {
            get;
            private set;
        }

    }
}
