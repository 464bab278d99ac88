/*
 * Wraps a CALIB_ConstHF and exposes its ConstHF value as a string property with description and
 * category attributes. Edits are parsed back with UInt32.Parse, which throws on text that is not a
 * valid UInt32.
 */
using System;
using System.ComponentModel;

namespace EGMTester
{
    public class CALIB_ConstHFDesc : ICalibDesc
    {
        CALIB_ConstHF cfgHF = null;
        public CALIB_ConstHFDesc(CALIB_ConstHF hf)
        {
            cfgHF = hf;
        }

        [Description("Stała gazomierza [1e-3 imp/m3]")]
        [Category("HF")]
        public string ConstHF
        {
            get { return cfgHF.ConstHF.ToString(); }
            set { cfgHF.ConstHF = UInt32.Parse(value); }
        }

    }
}
