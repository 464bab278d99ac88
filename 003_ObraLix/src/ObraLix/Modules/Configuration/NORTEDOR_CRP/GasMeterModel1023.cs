/*
 * Gas-meter configuration pages for two device variants. GasMeterModel1023 drops the HfLf element
 * of the earlier pages, adds a ulong Vm element, types ImpLF as LFWeight and reads the HF constant
 * through ImpHF from the "impHF" data point. Its range, limit, QmSource and HF error elements
 * match GasMeterModel1012 and are paired into four LimitsModel objects after all elements exist.
 * GasMeterModel1042 inherits all of that and adds one QmStop element.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP
{
    public class GasMeterModel1023: ModelConfigBase
    {
        #region Properties

        public LimitsModel QRLimits { get; private set; }
        public LimitsModel QMLimits { get; private set; }
        public LimitsModel QBLimits { get; private set; }
        public LimitsModel HfLimits { get; private set; }

        public override string Name //Gazomierz
        {
            get { return Resources.Gazomierz; }
        }

        public override ImgElement Image { get { return ImgElement.GasMeter; } }

        //col1
        public ConfigElement<ulong> Vm { get; private set; }
        /// <summary>
        /// Typed by LFWeight here instead of the ushort used by the older gas-meter pages, so
        /// callers see LFWeight values.
        /// </summary>
        public ConfigElement<LFWeight> ImpLF { get; private set; }
        public ConfigElement<uint> ImpHF { get; private set; }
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

        public GasMeterModel1023(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Vm has no resource label; its label is the Name of the same data point, which is
            // looked up a second time.
            Vm = new ConfigElement<ulong>(GetDPByName("Vm"), GetDPByName("Vm").Name);
            ImpLF = new ConfigElement<LFWeight>(GetDPByName("impLF"), Resources.WagaLF);
            // Gets the StałaGazomierza label that the older pages gave to the "l HF/LF" element.
            ImpHF = new ConfigElement<uint>(GetDPByName("impHF"), Resources.StałaGazomierza);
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
            HfLimits = new LimitsModel(HfDl, HfGl);
        }
    }

    /// <summary>
    /// The base constructor runs first, so every GasMeterModel1023 element and limits pair already
    /// exists when QmStop is added.
    /// </summary>
    public class GasMeterModel1042 : GasMeterModel1023
    {
        public GasMeterModel1042(GMDeviceID devID, DPItem[] dp) : base(devID, dp)
        {
            var qmStop = GetDPByName("QmStop");
            // The data point is fetched once into qmStop and reused for both the value and its
            // Name label.
            QmStop = new ConfigElement<uint>(qmStop, qmStop.Name);
        }

        public ConfigElement<uint> QmStop { get; private set; }
    }

}
