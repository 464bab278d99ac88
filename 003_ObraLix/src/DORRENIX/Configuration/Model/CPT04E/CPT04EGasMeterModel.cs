/*
 * Three configuration models for the gas-meter view, one per device variant. Each one wraps named
 * device data points in typed ConfigElement properties after the base constructor has taken the
 * device ID and data-point array. All three report the GasMeter image and take their name from the
 * same Resources entry. Each later variant repeats the points of the one before and adds more: 31
 * adds three Qm.ov.R overload groups and the QMAX pair, and 34 adds the Diag.Del pair. G and DN
 * are uint in 26 but ushort in 31 and 34. No variant inherits from another, so a change to a
 * shared point has to be repeated in each class.
 */
using System;
using EvmeLix.GazModem;
using ObraLix;
using DORRENIX.Properties;

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Wraps the flow limits, the LF and HF constants, and G and DN. G and DN are typed uint here
    /// and ushort in the two later variants.
    /// </summary>
    public class CPT04EGasMeterModel26:ModelConfigBase
    {
        public override ObraLix.ImgElement Image
        {
            get { return ImgElement.GasMeter; }
        }

        public override string Name
        {
            get { return Resources.Gazomierz; }
        }

        /// <summary>
        /// After base(devID, dp), most elements look their point up twice: once to wrap it and once
        /// to read its Description as the label. If a lookup yields null, reading .Description
        /// throws before ConfigElement is called.
        /// </summary>
        public CPT04EGasMeterModel26(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Qm.stop is the only element here given two further constructor arguments, null and a
            // Resources text, in addition to the point, the label and the 0.0F default.
            Qm_stop = new ConfigElement<float>(GetDPByName("Qm.stop"), GetDPByName("Qm.stop").Description, 0.0F,
                null, Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Poniżej_tej_wartości_urządzenie_nie_wyznacza_wartości_strumienia_Qm__wynosi_zero_);
            // Qm.R.min and Qm.R.max take their labels from Resources rather than from the data
            // point's Description. Their label therefore stays the same whatever the point's own
            // description holds.
            Qm_min = new ConfigElement<float>(GetDPByName("Qm.R.min"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_minimalny_Qmin, 0.0F);
            Qm_max = new ConfigElement<float>(GetDPByName("Qm.R.max"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_maksymalny_Qmax, 0.0F);

            LF_const = new ConfigElement<uint>(GetDPByName("LF.const"), GetDPByName("LF.const").Description, 0);
            HF_const = new ConfigElement<double>(GetDPByName("HF.const"), GetDPByName("HF.const").Description, 0.0);

            // The int constant 0 converts implicitly to the uint element type used for G and DN in
            // this variant.
            G = new ConfigElement<uint>(GetDPByName("G"), GetDPByName("G").Description, 0);

            DN = new ConfigElement<uint>(GetDPByName("DN"), GetDPByName("DN").Description, 0);
        }

        public ConfigElement<float> Qm_stop { get; private set; }
        public ConfigElement<float> Qm_min { get; private set; }
        public ConfigElement<float> Qm_max { get; private set; }

        public ConfigElement<UInt32> LF_const { get; private set; }
        public ConfigElement<double> HF_const { get; private set; }
        public ConfigElement<UInt32> G { get; private set; }
        public ConfigElement<UInt32> DN { get; private set; }
    }

    /// <summary>
    /// Wraps the same flow-limit, constant, G and DN points as CPT04EGasMeterModel26, with G and DN
    /// narrowed to ushort. It adds the overload groups Qm.ov.R, Qm.ov.R.125 and Qm.ov.R.30m, plus
    /// the QMAX value and time.
    /// </summary>
    public class CPT04EGasMeterModel31 : ModelConfigBase
    {
        public override ObraLix.ImgElement Image
        {
            get { return ImgElement.GasMeter; }
        }

        public override string Name
        {
            get { return Resources.Gazomierz; }
        }

        public CPT04EGasMeterModel31(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Reuses the Resources entries whose keys name CPT04EGasMeterModel26, so editing those
            // texts changes the labels of all three variants.
            Qm_stop = new ConfigElement<float>(GetDPByName("Qm.stop"), GetDPByName("Qm.stop").Description, 0.0F,
                null, Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Poniżej_tej_wartości_urządzenie_nie_wyznacza_wartości_strumienia_Qm__wynosi_zero_);
            Qm_min = new ConfigElement<float>(GetDPByName("Qm.R.min"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_minimalny_Qmin, 0.0F);
            Qm_max = new ConfigElement<float>(GetDPByName("Qm.R.max"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_maksymalny_Qmax, 0.0F);

            LF_const = new ConfigElement<uint>(GetDPByName("LF.const"), GetDPByName("LF.const").Description, 0);
            HF_const = new ConfigElement<double>(GetDPByName("HF.const"), GetDPByName("HF.const").Description, 0.0);

            // Typed ushort here, where CPT04EGasMeterModel26 uses uint for the same G and DN
            // names. Code that reads the value from the element gets the narrower type for this
            // variant and for CPT04EGasMeterModel34.
            G = new ConfigElement<ushort>(GetDPByName("G"), GetDPByName("G").Description, 0);
            DN = new ConfigElement<ushort>(GetDPByName("DN"), GetDPByName("DN").Description, 0);

            // Each overload group follows one pattern: uint .tc points, a ushort .cnt count and a
            // string .tm point. Only the plain Qm.ov.R group also has the .tc.act point.
            Qm_ov_R_tc_act = new ConfigElement<uint>(GetDPByName("Qm.ov.R.tc.act"), GetDPByName("Qm.ov.R.tc.act").Description, 0);
            Qm_ov_R_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.tc.tot"), GetDPByName("Qm.ov.R.tc.tot").Description, 0);
            Qm_ov_R_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.cnt"), GetDPByName("Qm.ov.R.cnt").Description, 0);
            // The .tm time points are wrapped as ConfigElement<string> rather than as a date type,
            // so any parsing is left to whoever reads them.
            Qm_ov_R_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.tm"), GetDPByName("Qm.ov.R.tm").Description, "");
            Qm_ov_R_125_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.125.tc.tot"), GetDPByName("Qm.ov.R.125.tc.tot").Description, 0);
            Qm_ov_R_125_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.125.cnt"), GetDPByName("Qm.ov.R.125.cnt").Description, 0);
            Qm_ov_R_125_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.125.tm"), GetDPByName("Qm.ov.R.125.tm").Description, "");
            Qm_ov_R_30m_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.30m.tc.tot"), GetDPByName("Qm.ov.R.30m.tc.tot").Description, 0);
            Qm_ov_R_30m_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.30m.cnt"), GetDPByName("Qm.ov.R.30m.cnt").Description, 0);
            Qm_ov_R_30m_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.30m.tm"), GetDPByName("Qm.ov.R.30m.tm").Description, "");
            // QMAX.val is a float whose int 0 default converts implicitly, and QMAX.tm is its
            // string-typed companion.
            QMAX_val = new ConfigElement<float>(GetDPByName("QMAX.val"), GetDPByName("QMAX.val").Description, 0);
            QMAX_tm = new ConfigElement<string>(GetDPByName("QMAX.tm"), GetDPByName("QMAX.tm").Description, "");
        }

        /// <summary>
        /// As in the other variants, these properties are assigned only in the constructor in the
        /// shown code.
        /// </summary>
        public ConfigElement<float> Qm_stop { get; private set; }
        public ConfigElement<float> Qm_min { get; private set; }
        public ConfigElement<float> Qm_max { get; private set; }

        public ConfigElement<UInt32> LF_const { get; private set; }
        public ConfigElement<double> HF_const { get; private set; }
        public ConfigElement<ushort> G { get; private set; }
        public ConfigElement<ushort> DN { get; private set; }


        public ConfigElement<uint> Qm_ov_R_tc_act { get; private set; }
        public ConfigElement<uint> Qm_ov_R_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_cnt  { get; private set; }
        public ConfigElement<string> Qm_ov_R_tm   { get; private set; }

        public ConfigElement<uint>   Qm_ov_R_125_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_125_cnt { get; private set; }
        public ConfigElement<string> Qm_ov_R_125_tm { get; private set; }

        public ConfigElement<uint> Qm_ov_R_30m_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_30m_cnt { get; private set; }
        public ConfigElement<string> Qm_ov_R_30m_tm { get; private set; }

        public ConfigElement<float> QMAX_val     { get; private set; }
        public ConfigElement<string> QMAX_tm { get; private set; }
    }

    /// <summary>
    /// Repeats every point of CPT04EGasMeterModel31 with the same types and labels, and adds
    /// Diag.Del.tm and Diag.Del.Cnt.
    /// </summary>
    public class CPT04EGasMeterModel34 : ModelConfigBase
    {
        public override ObraLix.ImgElement Image
        {
            get { return ImgElement.GasMeter; }
        }

        public override string Name
        {
            get { return Resources.Gazomierz; }
        }

        public CPT04EGasMeterModel34(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Qm.stop is set up the same way as in the other two variants, with the same null and
            // Resources-text extra arguments.
            Qm_stop = new ConfigElement<float>(GetDPByName("Qm.stop"), GetDPByName("Qm.stop").Description, 0.0F,
                null, Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Poniżej_tej_wartości_urządzenie_nie_wyznacza_wartości_strumienia_Qm__wynosi_zero_);
            Qm_min = new ConfigElement<float>(GetDPByName("Qm.R.min"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_minimalny_Qmin, 0.0F);
            Qm_max = new ConfigElement<float>(GetDPByName("Qm.R.max"), Resources.CPT04EGasMeterModel26_CPT04EGasMeterModel26_Przepływ_maksymalny_Qmax, 0.0F);

            LF_const = new ConfigElement<uint>(GetDPByName("LF.const"), GetDPByName("LF.const").Description, 0);
            HF_const = new ConfigElement<double>(GetDPByName("HF.const"), GetDPByName("HF.const").Description, 0.0);

            G = new ConfigElement<ushort>(GetDPByName("G"), GetDPByName("G").Description, 0);
            DN = new ConfigElement<ushort>(GetDPByName("DN"), GetDPByName("DN").Description, 0);

            // The overload and QMAX wiring matches CPT04EGasMeterModel31 line for line, so a
            // change made there must be mirrored here.
            Qm_ov_R_tc_act = new ConfigElement<uint>(GetDPByName("Qm.ov.R.tc.act"), GetDPByName("Qm.ov.R.tc.act").Description, 0);
            Qm_ov_R_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.tc.tot"), GetDPByName("Qm.ov.R.tc.tot").Description, 0);
            Qm_ov_R_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.cnt"), GetDPByName("Qm.ov.R.cnt").Description, 0);
            Qm_ov_R_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.tm"), GetDPByName("Qm.ov.R.tm").Description, "");
            Qm_ov_R_125_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.125.tc.tot"), GetDPByName("Qm.ov.R.125.tc.tot").Description, 0);
            Qm_ov_R_125_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.125.cnt"), GetDPByName("Qm.ov.R.125.cnt").Description, 0);
            Qm_ov_R_125_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.125.tm"), GetDPByName("Qm.ov.R.125.tm").Description, "");
            Qm_ov_R_30m_tc_tot = new ConfigElement<uint>(GetDPByName("Qm.ov.R.30m.tc.tot"), GetDPByName("Qm.ov.R.30m.tc.tot").Description, 0);
            Qm_ov_R_30m_cnt = new ConfigElement<ushort>(GetDPByName("Qm.ov.R.30m.cnt"), GetDPByName("Qm.ov.R.30m.cnt").Description, 0);
            Qm_ov_R_30m_tm = new ConfigElement<string>(GetDPByName("Qm.ov.R.30m.tm"), GetDPByName("Qm.ov.R.30m.tm").Description, "");
            QMAX_val = new ConfigElement<float>(GetDPByName("QMAX.val"), GetDPByName("QMAX.val").Description, 0);
            QMAX_tm = new ConfigElement<string>(GetDPByName("QMAX.tm"), GetDPByName("QMAX.tm").Description, "");

            // These two points are what set this variant apart: Diag.Del.tm is wrapped as a string
            // and Diag.Del.Cnt as a uint.
            Diag_Del_tm = new ConfigElement<string>(GetDPByName("Diag.Del.tm"), GetDPByName("Diag.Del.tm").Description, "");
            Diag_Del_Cnt = new ConfigElement<uint>(GetDPByName("Diag.Del.Cnt"), GetDPByName("Diag.Del.Cnt").Description, 0);
        }
                

        public ConfigElement<float> Qm_stop { get; private set; }
        public ConfigElement<float> Qm_min { get; private set; }
        public ConfigElement<float> Qm_max { get; private set; }

        public ConfigElement<UInt32> LF_const { get; private set; }
        public ConfigElement<double> HF_const { get; private set; }
        public ConfigElement<ushort> G { get; private set; }
        public ConfigElement<ushort> DN { get; private set; }


        public ConfigElement<uint> Qm_ov_R_tc_act { get; private set; }
        public ConfigElement<uint> Qm_ov_R_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_cnt { get; private set; }
        public ConfigElement<string> Qm_ov_R_tm { get; private set; }

        public ConfigElement<uint> Qm_ov_R_125_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_125_cnt { get; private set; }
        public ConfigElement<string> Qm_ov_R_125_tm { get; private set; }

        public ConfigElement<uint> Qm_ov_R_30m_tc_tot { get; private set; }
        public ConfigElement<ushort> Qm_ov_R_30m_cnt { get; private set; }
        public ConfigElement<string> Qm_ov_R_30m_tm { get; private set; }

        public ConfigElement<float> QMAX_val { get; private set; }
        public ConfigElement<string> QMAX_tm { get; private set; }

        /// <summary>
        /// Diag_Del_tm and Diag_Del_Cnt are the only properties this class adds over
        /// CPT04EGasMeterModel31.
        /// </summary>
        public ConfigElement<string> Diag_Del_tm { get; private set; }

        public ConfigElement<uint> Diag_Del_Cnt { get; private set; }
    }
}
