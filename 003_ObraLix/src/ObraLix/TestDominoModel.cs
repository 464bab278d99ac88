/*
 * General settings part that binds byte elements to "dtau" and "P.doby" and a UInt16 element to
 * "GM adr", with 10, 6 and 1 as their third constructor argument. It has no Image override, so it
 * shows the base Update image.
 */
using EvmeLix;
using EvmeLix.GazModem;
using System;

namespace ObraLix
{
    public class TestDominoModel : ModelConfigBase
    {
        public TestDominoModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            this.DTau = new ConfigElement<byte>(this.GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji,
                10, null, null);
            // Data-point names must match the table exactly, including the dot and the space, or
            // the lookup throws.
            this.PDoby = new ConfigElement<byte>(this.GetDPByName("P.doby"), DORRENIX.Properties.Resources.PoczątekDobyGazowniczej,
                6, null, null);
            this.GMAddr = new ConfigElement<UInt16>(this.GetDPByName("GM adr"), DORRENIX.Properties.Resources.AdresGazModem,
                1, null, null);
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Ogólne; }
        }

        public ConfigElement<byte> DTau
        {
            get;
            private set;
        }

        public ConfigElement<byte> PDoby
        {
            get;
            private set;
        }

        public ConfigElement<UInt16> GMAddr
        {
            get;
            private set;
        }
    }
}
