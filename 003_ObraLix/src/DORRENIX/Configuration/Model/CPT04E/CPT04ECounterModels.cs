/*
 * Two configuration models for the counter view, one per device variant, both deriving from
 * ModelConfigBase. Each constructor first hands the device ID and data-point array to the base
 * constructor. It then looks up each data point by its dotted name with GetDPByName and wraps it
 * in a typed ConfigElement with a label and a default value. Both classes report the GasCounters
 * image but differ in where their name comes from and in which data points they wrap. The elements
 * are exposed as properties with private setters, and in the shown code only the constructors
 * assign them.
 */
using System;
using ObraLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Wraps the volume and delta groups, plus dVm.ch.lim, the Qm flow points and the LF.const,
    /// HF.const and fimp points, none of which CPT04ECountersModel26 wraps.
    /// </summary>
    public class CPT04ECountersModel23: ModelConfigBase
    {
        public override ImgElement Image 
        { 
            get { return ImgElement.GasCounters; } 
        }

        /// <summary>
        /// Every lookup below runs after base(devID, dp) has completed, so GetDPByName works on
        /// what the base constructor received. Each ConfigElement gets the data point, a label and
        /// a default: 0.0 for double, 0.0F for float and 0 for uint.
        /// </summary>
        public CPT04ECountersModel23(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Here the label is a literal equal to the lookup name. The .ph, .pd, .pm and .py
            // lines below instead read the label from the looked-up point's Name, which looks the
            // same name up a second time.
            Vm = new ConfigElement<double>(GetDPByName("Vm"), "Vm", 0.0);
            Vm_rev = new ConfigElement<double>(GetDPByName("Vm.Rev"), "Vm.Rev", 0.0);
            // If GetDPByName yields null for this name, reading .Name throws a
            // NullReferenceException and construction stops here. The literal-label lines pass the
            // lookup result to ConfigElement without dereferencing it.
            Vm_ph = new ConfigElement<double>(GetDPByName("Vm.ph"), GetDPByName("Vm.ph").Name, 0.0);
            Vm_pd = new ConfigElement<double>(GetDPByName("Vm.pd"), GetDPByName("Vm.pd").Name, 0.0);
            Vm_pm = new ConfigElement<double>(GetDPByName("Vm.pm"), GetDPByName("Vm.pm").Name, 0.0);
            Vm_py = new ConfigElement<double>(GetDPByName("Vm.py"), GetDPByName("Vm.py").Name, 0.0);

            // The dVm group mixes element types: .ch, .ch.lim, .cd, .ph and .pd are float, while
            // .cm, .cy, .pm and .py are double.
            dVm_ch = new ConfigElement<float>(GetDPByName("dVm.ch"), "dVm.ch", 0.0F);
            dVm_ch_lim = new ConfigElement<float>(GetDPByName("dVm.ch.lim"), "dVm.ch.lim", 0.0F);
            dVm_cd = new ConfigElement<float>(GetDPByName("dVm.cd"), "dVm.cd", 0.0F);
            dVm_cm = new ConfigElement<double>(GetDPByName("dVm.cm"), "dVm.cm", 0.0);
            dVm_cy = new ConfigElement<double>(GetDPByName("dVm.cy"), "dVm.cy", 0.0);

            dVm_ph = new ConfigElement<float>(GetDPByName("dVm.ph"), "dVm.ph", 0.0F);
            dVm_pd = new ConfigElement<float>(GetDPByName("dVm.pd"), "dVm.pd", 0.0F);
            dVm_pm = new ConfigElement<double>(GetDPByName("dVm.pm"), "dVm.pm", 0.0);
            dVm_py = new ConfigElement<double>(GetDPByName("dVm.py"), "dVm.py", 0.0);

            Qm = new ConfigElement<float>(GetDPByName("Qm"), "Qm", 0.0F);
            Qm_stop = new ConfigElement<float>(GetDPByName("Qm.stop"), "Qm.stop", 0.0F);
            // The property names drop the .R segment of the data-point names, so Qm_min wraps
            // Qm.R.min and Qm_max wraps Qm.R.max.
            Qm_min = new ConfigElement<float>(GetDPByName("Qm.R.min"), "Qm.R.min", 0.0F);
            Qm_max = new ConfigElement<float>(GetDPByName("Qm.R.max"), "Qm.R.max", 0.0F);

            // LF.const is wrapped as uint. The int constant 0 converts implicitly to uint, just as
            // the 0 passed for HF.const converts to double.
            LF_const = new ConfigElement<uint>(GetDPByName("LF.const"), GetDPByName("LF.const").Name, 0);
            HF_const = new ConfigElement<double>(GetDPByName("HF.const"), GetDPByName("HF.const").Name, 0);
            fimp = new ConfigElement<float>(GetDPByName("fimp"), GetDPByName("fimp").Name, 0.0F);
        }

        public override string Name 
        { 
            // Unlike CPT04ECountersModel26, the display name here is a literal string rather than
            // a Resources entry.
            get { return "Licznki"; } 
        }

        /// <summary>
        /// Within the shown code these properties are assigned only in the constructor. The private
        /// setter stops other classes from replacing an element, but the element objects themselves
        /// are handed out to callers.
        /// </summary>
        public ConfigElement<double> Vm { get; private set; }
        public ConfigElement<double> Vm_rev { get; private set; }
        public ConfigElement<double> Vm_ph { get; private set; }
        public ConfigElement<double> Vm_pd { get; private set; }
        public ConfigElement<double> Vm_pm { get; private set; }
        public ConfigElement<double> Vm_py { get; private set; }

        public ConfigElement<float> dVm_ch { get; private set; }
        public ConfigElement<float> dVm_ch_lim { get; private set; }
        public ConfigElement<float> dVm_cd { get; private set; }
        public ConfigElement<double> dVm_cm { get; private set; }
        public ConfigElement<double> dVm_cy { get; private set; }

        public ConfigElement<float> dVm_ph { get; private set; }
        public ConfigElement<float> dVm_pd { get; private set; }
        public ConfigElement<double> dVm_pm { get; private set; }
        public ConfigElement<double> dVm_py { get; private set; }

        public ConfigElement<float> Qm { get; private set; }
        public ConfigElement<float> Qm_stop { get; private set; }
        public ConfigElement<float> Qm_min { get; private set; }
        public ConfigElement<float> Qm_max { get; private set; }

        public ConfigElement<UInt32> LF_const { get; private set; }
        public ConfigElement<double> HF_const { get; private set; }
        public ConfigElement<float> fimp { get; private set; }
    }

    /// <summary>
    /// Adds the Vm.Fwd.Tot, Vm.Rev.Tot and Vm.Tot totals. It wraps neither dVm.ch.lim nor the Qm,
    /// LF.const, HF.const and fimp points, and those flow and constant points appear in
    /// CPT04EGasMeterModel26 instead.
    /// </summary>
    public class CPT04ECountersModel26: ModelConfigBase
    {    
        public override ImgElement Image 
        { 
            get { return ImgElement.GasCounters; } 
        }

        public override string Name 
        { 
            // The name is read from Resources on every get and is not cached in the model.
            get { return Resources.gc1; } 
        }

        public CPT04ECountersModel26(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            Vm = new ConfigElement<double>(GetDPByName("Vm"), "Vm", 0.0);
            Vm_rev = new ConfigElement<double>(GetDPByName("Vm.Rev"), "Vm.Rev", 0.0);
            // The three totals take their labels from the looked-up point's Name, so each of these
            // names is looked up twice.
            VmFwdTot = new ConfigElement<double>(GetDPByName("Vm.Fwd.Tot"), GetDPByName("Vm.Fwd.Tot").Name, 0.0); 
            VmRevTot = new ConfigElement<double>(GetDPByName("Vm.Rev.Tot"), GetDPByName("Vm.Rev.Tot").Name, 0.0);
            VmTot = new ConfigElement<double>(GetDPByName("Vm.Tot"), GetDPByName("Vm.Tot").Name, 0.0);
            Vm_ph = new ConfigElement<double>(GetDPByName("Vm.ph"), GetDPByName("Vm.ph").Name, 0.0);
            Vm_pd = new ConfigElement<double>(GetDPByName("Vm.pd"), GetDPByName("Vm.pd").Name, 0.0);
            Vm_pm = new ConfigElement<double>(GetDPByName("Vm.pm"), GetDPByName("Vm.pm").Name, 0.0);
            Vm_py = new ConfigElement<double>(GetDPByName("Vm.py"), GetDPByName("Vm.py").Name, 0.0);

            dVm_ch = new ConfigElement<float>(GetDPByName("dVm.ch"), "dVm.ch", 0.0F);
            dVm_cd = new ConfigElement<float>(GetDPByName("dVm.cd"), "dVm.cd", 0.0F);
            dVm_cm = new ConfigElement<double>(GetDPByName("dVm.cm"), "dVm.cm", 0.0);
            dVm_cy = new ConfigElement<double>(GetDPByName("dVm.cy"), "dVm.cy", 0.0);

            dVm_ph = new ConfigElement<float>(GetDPByName("dVm.ph"), "dVm.ph", 0.0F);
            dVm_pd = new ConfigElement<float>(GetDPByName("dVm.pd"), "dVm.pd", 0.0F);
            dVm_pm = new ConfigElement<double>(GetDPByName("dVm.pm"), "dVm.pm", 0.0);
            dVm_py = new ConfigElement<double>(GetDPByName("dVm.py"), "dVm.py", 0.0);
        }

        /// <summary>
        /// The properties are declared in a different order from the constructor's assignments, and
        /// nothing shown depends on either order.
        /// </summary>
        public ConfigElement<double> Vm { get; private set; }
        public ConfigElement<double> Vm_rev { get; private set; }
        public ConfigElement<double> Vm_ph { get; private set; }
        public ConfigElement<double> Vm_pd { get; private set; }
        public ConfigElement<double> Vm_pm { get; private set; }
        public ConfigElement<double> Vm_py { get; private set; }

        public ConfigElement<float> dVm_ch { get; private set; }
        public ConfigElement<float> dVm_cd { get; private set; }
        public ConfigElement<double> dVm_cm { get; private set; }
        public ConfigElement<double> dVm_cy { get; private set; }

        public ConfigElement<float> dVm_ph { get; private set; }
        public ConfigElement<float> dVm_pd { get; private set; }
        public ConfigElement<double> dVm_pm { get; private set; }
        public ConfigElement<double> dVm_py { get; private set; }

        /// <summary>
        /// These totals are wrapped only by this variant.
        /// </summary>
        public ConfigElement<double> VmFwdTot { get; private set; }
        public ConfigElement<double> VmRevTot { get; private set; }
        public ConfigElement<double> VmTot { get; private set; }
    }
}
