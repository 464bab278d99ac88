/*
 * Describes one gas-meter configuration page. The constructor binds each property to a named
 * device data point through GetDPByName from ModelConfigBase and labels it with a gm-numbered
 * resource. Three LimitsModel objects then pair the lower and upper elements of the QR, QM and QB
 * ranges, reusing the same ConfigElement instances that the properties expose.
 */
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class GasMeterModel: ModelConfigBase
    {
        #region Properties

        /// <summary>
        /// Each limits pair is set only in the constructor, after both of its elements exist.
        /// </summary>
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
        /// <summary>
        /// The HF/LF constant is held as uint, while every other numeric element on this page is
        /// ushort.
        /// </summary>
        public ConfigElement<uint> HfLf { get; private set; }
        //col2
        public ConfigElement<ushort> QRmmin { get; private set; }
        public ConfigElement<ushort> QRmmax { get; private set; }
        public ConfigElement<ushort> Qmmin { get; private set; }
        public ConfigElement<ushort> Qmmax { get; private set; }
        public ConfigElement<ushort> Qbmin { get; private set; }
        public ConfigElement<ushort> Qbmax { get; private set; }
        //col3
        public ConfigElement<ushort> Dr { get; private set; }

        #endregion

        public GasMeterModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            ImpLF = new ConfigElement<ushort>(GetDPByName("impLF"), Resources.gm4);
            HfLf = new ConfigElement<uint>(GetDPByName("l HF/LF"), Resources.gm5);
            Qmmin = new ConfigElement<ushort>(GetDPByName("dlQm"), Resources.gm6);
            Qmmax = new ConfigElement<ushort>(GetDPByName("glQm"), Resources.gm7);
            Qbmin = new ConfigElement<ushort>(GetDPByName("dlQb"), Resources.gm8);
            Qbmax = new ConfigElement<ushort>(GetDPByName("glQb"), Resources.gm9);
            // Property names and data point names do not match one to one: QRmmin and QRmmax read
            // "Qmmin" and "Qmmax", while Qmmin and Qmmax read "dlQm" and "glQm".
            QRmmin = new ConfigElement<ushort>(GetDPByName("Qmmin"), Resources.gm10);
            QRmmax = new ConfigElement<ushort>(GetDPByName("Qmmax"), Resources.gm11);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.gm12);
            // These three lines must stay after the assignments above; if moved earlier, they
            // would receive null elements.
            QRLimits = new LimitsModel(QRmmin, QRmmax);
            QBLimits = new LimitsModel(Qbmin, Qbmax);
            QMLimits = new LimitsModel(Qmmin, Qmmax);
        }
    }
}
