/*
 * Gas-meter configuration page with the same uint range and limit elements and labels as
 * GasMeterModel1006, plus QmSource, an element typed by QmSrc. The constructor looks up each data
 * point by name through GetDPByName and wraps it with a resource label. Once every element exists,
 * it groups the min and max pairs into three LimitsModel objects shared with the individual
 * properties.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class GasMeterModel1008: ModelConfigBase
    {
        #region Properties

        public LimitsModel QRLimits { get; private set; }
        public LimitsModel QMLimits { get; private set; }
        public LimitsModel QBLimits { get; private set; }


        public override string Name //Gazomierz
        {
            get { return Resources.Gazomierz; }
        }

        public override ImgElement Image { get { return ImgElement.GasMeter; } }

        //col1
        public ConfigElement<ushort> ImpLF { get; private set; }
        public ConfigElement<uint> HfLf { get; private set; }
        //col2
        public ConfigElement<uint> QRmmin { get; private set; }
        public ConfigElement<uint> QRmmax { get; private set; }
        public ConfigElement<uint> Qmmin { get; private set; }
        public ConfigElement<uint> Qmmax { get; private set; }
        public ConfigElement<uint> Qbmin { get; private set; }
        public ConfigElement<uint> Qbmax { get; private set; }
        /// <summary>
        /// The value type is QmSrc, so whatever reads or edits this element works with QmSrc values
        /// rather than integers.
        /// </summary>
        public ConfigElement<QmSrc> QmSource { get; private set; }
        //col3
        public ConfigElement<ushort> Dr { get; private set; }

        #endregion

        public GasMeterModel1008(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            ImpLF = new ConfigElement<ushort>(GetDPByName("impLF"), Resources.WagaLF);
            HfLf = new ConfigElement<uint>(GetDPByName("l HF/LF"), Resources.StałaGazomierza);
            Qmmin = new ConfigElement<uint>(GetDPByName("dlQm"), Resources.LimitQmmin);
            Qmmax = new ConfigElement<uint>(GetDPByName("glQm"), Resources.LimitQmmax);
            Qbmin = new ConfigElement<uint>(GetDPByName("dlQb"), Resources.LimitQbmin);
            Qbmax = new ConfigElement<uint>(GetDPByName("glQb"), Resources.LimitQbmax);
            QRmmin = new ConfigElement<uint>(GetDPByName("Qmmin"), Resources.ZakresQmmin);
            QRmmax = new ConfigElement<uint>(GetDPByName("Qmmax"), Resources.ZakresQmmax);
            // QmSource belongs to no LimitsModel; it stands alone on the page.
            QmSource = new ConfigElement<QmSrc>(GetDPByName("Qm src"), Resources.ŹródłoStrumieniaQm);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.ŚrednicaRurociąguWWarunkachPomiaru);

            // Placed after every element assignment, including QmSource, so each LimitsModel gets
            // non-null elements.
            QRLimits = new LimitsModel(QRmmin, QRmmax);
            QBLimits = new LimitsModel(Qbmin, Qbmax);
            QMLimits = new LimitsModel(Qmmin, Qmmax);
        }
    }
}
