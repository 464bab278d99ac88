/*
 * Same gas-meter page as GasMeterModel, binding the same data point names to the same properties.
 * The six range and limit elements hold uint instead of ushort, and each label comes from a named
 * resource rather than a gm-numbered one. The constructor builds every element first and then
 * pairs min and max elements into the three LimitsModel objects.
 */
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class GasMeterModel1006: ModelConfigBase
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
        //col3
        public ConfigElement<ushort> Dr { get; private set; }

        #endregion

        public GasMeterModel1006(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            ImpLF = new ConfigElement<ushort>(GetDPByName("impLF"), Resources.WagaLF);
            HfLf = new ConfigElement<uint>(GetDPByName("l HF/LF"), Resources.StałaGazomierza);
            Qmmin = new ConfigElement<uint>(GetDPByName("dlQm"), Resources.LimitQmmin);
            Qmmax = new ConfigElement<uint>(GetDPByName("glQm"), Resources.LimitQmmax);
            Qbmin = new ConfigElement<uint>(GetDPByName("dlQb"), Resources.LimitQbmin);
            Qbmax = new ConfigElement<uint>(GetDPByName("glQb"), Resources.LimitQbmax);
            // As in GasMeterModel, QRmmin and QRmmax read the "Qmmin" and "Qmmax" data points, not
            // "dlQm" and "glQm".
            QRmmin = new ConfigElement<uint>(GetDPByName("Qmmin"), Resources.ZakresQmmin);
            QRmmax = new ConfigElement<uint>(GetDPByName("Qmmax"), Resources.ZakresQmmax);
            Dr = new ConfigElement<ushort>(GetDPByName("Dr"), Resources.ŚrednicaRurociąguWWarunkachPomiaru);
            // Relies on the elements above being assigned already; LimitsModel receives the same
            // instances that the properties return.
            QRLimits = new LimitsModel(QRmmin, QRmmax);
            QBLimits = new LimitsModel(Qbmin, Qbmax);
            QMLimits = new LimitsModel(Qmmin, Qmmax);
        }
    }
}
