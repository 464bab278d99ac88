/*
 * Gas-meter configuration page like GasMeterModel1008 that adds a lower and an upper HF error
 * limit as double elements, and a fourth LimitsModel that pairs them. As on the other pages, the
 * constructor resolves each data point by name with GetDPByName and wraps it in a ConfigElement
 * with a resource label. Only then does it build the limits objects from the min and max elements,
 * so each pair shares instances with its properties.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class GasMeterModel1012: ModelConfigBase
    {
        #region Properties

        public LimitsModel QRLimits { get; private set; }
        public LimitsModel QMLimits { get; private set; }
        public LimitsModel QBLimits { get; private set; }
        /// <summary>
        /// The three flow pairs hold uint, but this pair holds double elements, so LimitsModel
        /// accepts elements of differing value types.
        /// </summary>
        public LimitsModel HfLimits { get; private set; }

        public override string Name //Gazomierz
        {
            get { return Resources.Gazomierz; }
        }

        public override ImgElement Image { get { return ImgElement.GasMeter; } }

        //col1
        public ConfigElement<ushort> ImpLF { get; private set; }
        public ConfigElement<uint> HfLf { get; private set; }
        /// <summary>
        /// HfDl and HfGl read the "eHFdl" and "eHFgl" data points and form the two ends of
        /// HfLimits.
        /// </summary>
        public ConfigElement<double> HfDl { get; private set; }
        public ConfigElement<double> HfGl { get; private set; }
        //col2
        public ConfigElement<uint> QRmmin { get; private set; }
        public ConfigElement<uint> QRmmax { get; private set; }
        public ConfigElement<uint> Qmmin { get; private set; }
        public ConfigElement<uint> Qmmax { get; private set; }
        public ConfigElement<uint> Qbmin { get; private set; }
        public ConfigElement<uint> Qbmax { get; private set; }
        public ConfigElement<QmSrc> QmSource { get; private set; }
        //col3
        public ConfigElement<ushort> Dr { get; private set; }

        #endregion

        public GasMeterModel1012(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            ImpLF = new ConfigElement<ushort>(GetDPByName("impLF"), Resources.WagaLF);
            HfLf = new ConfigElement<uint>(GetDPByName("l HF/LF"), Resources.StałaGazomierza);
            HfDl = new ConfigElement<double>(GetDPByName("eHFdl"), Resources.DolnyLimitBłęduHF);
            HfGl = new ConfigElement<double>(GetDPByName("eHFgl"), Resources.GórnyLimitBłęduHF);
            Qmmin = new ConfigElement<uint>(GetDPByName("dlQm"), Resources.LimitQmmin);
            Qmmax = new ConfigElement<uint>(GetDPByName("glQm"), Resources.LimitQmmax);
            Qbmin = new ConfigElement<uint>(GetDPByName("dlQb"), Resources.LimitQbmin);
            Qbmax = new ConfigElement<uint>(GetDPByName("glQb"), Resources.LimitQbmax);
            QRmmin = new ConfigElement<uint>(GetDPByName("Qmmin"), Resources.ZakresQmmin);
            QRmmax = new ConfigElement<uint>(GetDPByName("Qmmax"), Resources.ZakresQmmax);
            QmSource = new ConfigElement<QmSrc>(GetDPByName("Qm src"), Resources.ŹródłoStrumieniaQm);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.ŚrednicaRurociąguWWarunkachPomiaru);

            QRLimits = new LimitsModel(QRmmin, QRmmax);
            QBLimits = new LimitsModel(Qbmin, Qbmax);
            QMLimits = new LimitsModel(Qmmin, Qmmax);
            // HfLimits gets HfDl first and HfGl second, the same argument order as the flow pairs,
            // with the lower element first.
            HfLimits = new LimitsModel(HfDl, HfGl);
        }
    }
}
