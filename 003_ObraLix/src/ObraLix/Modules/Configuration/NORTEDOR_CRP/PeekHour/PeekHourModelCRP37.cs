/*
 * Configuration page with three uint elements: two limits read from "dVmh1_limit" and
 * "dVmh2_limit" and labelled with each data point's Description, and the "dVmh" value. Its title,
 * description and image match the other pages in this folder.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class PeekHourModelCRP37: ModelConfigBase
    {
        public override string Name //Szczyty Godzinowe
        {
            get { return Resources.SzczytyGodzinowe; }
        }
        public override string Description
        {
            get { return Resources.KonfiguracjaSzczytówGodzinowych; }
        }

        public override ImgElement Image { get { return ImgElement.Limits; } }
        
        #region Properties public

        public ConfigElement<uint> DVmh { get; private set; }
        public ConfigElement<uint> dVmh1Limit { get; private set; }
        public ConfigElement<uint> dVmh2Limit { get; private set; }

        #endregion

        public PeekHourModelCRP37(GMDeviceID dev, DPItem[] dp) : base(dev, dp)
        {
            dVmh1Limit = new ConfigElement<uint>(GetDPByName("dVmh1_limit"), GetDPByName("dVmh1_limit").Description);
            dVmh2Limit = new ConfigElement<uint>(GetDPByName("dVmh2_limit"), GetDPByName("dVmh2_limit").Description);
            // Uses the fixed label "dVmh" rather than the data point's Name or Description.
            DVmh = new ConfigElement<uint>(GetDPByName("dVmh"), "dVmh");
        }
    }
}
