/*
 * Configuration page whose title, description and image come from overrides. The constructor binds
 * ten elements to named data points. Five limits and a byte time setting are labelled with their
 * data point's Description. Three double values and one ulong value are labelled with their data
 * point's Name. Each label lookup calls GetDPByName again for the same name.
 */
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class PeekHourModel2012: ModelConfigBase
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
        /// <summary>
        /// Property and data point names differ: dVbh1Limit reads "dVbsh1_limit_dbl", and
        /// dVbh2Limit and dVbh3Limit likewise read the dVbsh names.
        /// </summary>
        public ConfigElement<double> dVbh1Limit { get; private set; }
        /// <summary>
        /// Held as ulong and read from "edVbsh", while the other values here come from double
        /// "_dbl" data points.
        /// </summary>
        public ConfigElement<ulong> EdVbsh { get; private set;}
        public ConfigElement<byte> EdVbsh_time { get; private set; }
        public ConfigElement<double> dVbh2Limit { get; private set; }
        public ConfigElement<double> dVbh3Limit { get; private set; }
        public ConfigElement<double> eph1Limit { get; private set; }
        public ConfigElement<double> eph2Limit { get; private set; }

        #endregion

        public PeekHourModel2012(GMDeviceID dev, DPItem[] dp) : base(dev, dp)
        {
            dVbh1Limit = new ConfigElement<double>(GetDPByName("dVbsh1_limit_dbl"), GetDPByName("dVbsh1_limit_dbl").Description);
            dVbh2Limit = new ConfigElement<double>(GetDPByName("dVbsh2_limit_dbl"), GetDPByName("dVbsh2_limit_dbl").Description);
            dVbh3Limit = new ConfigElement<double>(GetDPByName("dVbsh3_limit_dbl"), GetDPByName("dVbsh3_limit_dbl").Description);
            eph1Limit = new ConfigElement<double>(GetDPByName("eph1_limit_dbl"), GetDPByName("eph1_limit_dbl").Description);
            eph2Limit = new ConfigElement<double>(GetDPByName("eph2_limit_dbl"), GetDPByName("eph2_limit_dbl").Description);
            // The four value elements use the data point's Name as their label, whereas the limits
            // above and the time setting below use its Description.
            DVbh = new ConfigElement<double>(GetDPByName("dVbh_dbl"), GetDPByName("dVbh_dbl").Name);
            DVbsh = new ConfigElement<double>(GetDPByName("dVbsh_dbl"), GetDPByName("dVbsh_dbl").Name);
            Eph = new ConfigElement<double>(GetDPByName("eph_dbl"), GetDPByName("eph_dbl").Name);
            EdVbsh = new ConfigElement<ulong>(GetDPByName("edVbsh"), GetDPByName("edVbsh").Name);
            EdVbsh_time = new ConfigElement<byte>(GetDPByName("edVbsh_time"), GetDPByName("edVbsh_time").Description);
        }
    }
}
