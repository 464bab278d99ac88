/*
 * Same configuration page as PeekHourModel2012, with identical limit and time elements labelled by
 * data point Description. It differs in two ways. EdVbsh is a double element read from
 * "edVbsh_dbl" instead of a ulong from "edVbsh". The four value elements get fixed string labels
 * in the constructor instead of their data point's Name.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class PeekHourModel2014 : ModelConfigBase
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

        public ConfigElement<double> DVbsh { get; private set; }
        public ConfigElement<double> DVbh { get; private set; }
        public ConfigElement<double> Eph { get; private set; }
        public ConfigElement<double> dVbh1Limit { get; private set; }
        /// <summary>
        /// This is double here, unlike the ulong EdVbsh of PeekHourModel2012, so code that works
        /// with both pages must handle the two value types.
        /// </summary>
        public ConfigElement<double> EdVbsh { get; private set; }
        public ConfigElement<byte> EdVbsh_time { get; private set; }
        public ConfigElement<double> dVbh2Limit { get; private set; }
        public ConfigElement<double> dVbh3Limit { get; private set; }
        public ConfigElement<double> eph1Limit { get; private set; }
        public ConfigElement<double> eph2Limit { get; private set; }

        #endregion

        public PeekHourModel2014(GMDeviceID dev, DPItem[] dp)
            : base(dev, dp)
        {
            // As in PeekHourModel2012, the limit property names use dVbh while the data points use
            // dVbsh.
            dVbh1Limit = new ConfigElement<double>(GetDPByName("dVbsh1_limit_dbl"), GetDPByName("dVbsh1_limit_dbl").Description);
            dVbh2Limit = new ConfigElement<double>(GetDPByName("dVbsh2_limit_dbl"), GetDPByName("dVbsh2_limit_dbl").Description);
            dVbh3Limit = new ConfigElement<double>(GetDPByName("dVbsh3_limit_dbl"), GetDPByName("dVbsh3_limit_dbl").Description);
            eph1Limit = new ConfigElement<double>(GetDPByName("eph1_limit_dbl"), GetDPByName("eph1_limit_dbl").Description);
            eph2Limit = new ConfigElement<double>(GetDPByName("eph2_limit_dbl"), GetDPByName("eph2_limit_dbl").Description);
            // These labels are literals, so they stay the same whatever Name the data point
            // carries.
            DVbh = new ConfigElement<double>(GetDPByName("dVbh_dbl"), "dVbh");
            DVbsh = new ConfigElement<double>(GetDPByName("dVbsh_dbl"), "dVbsh");
            Eph = new ConfigElement<double>(GetDPByName("eph_dbl"), "eph");
            EdVbsh = new ConfigElement<double>(GetDPByName("edVbsh_dbl"), "edVbs");
            EdVbsh_time = new ConfigElement<byte>(GetDPByName("edVbsh_time"), GetDPByName("edVbsh_time").Description);
        }
    }
}
