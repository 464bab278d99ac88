/*
 * Pairs a raw value with its parameter definition and derives a display string from them.
 * CalculatedValue converts the raw value through the parameter and falls back to the raw value on
 * any exception. FormattedValue applies the parameter's Format, where a leading "T" means truncate
 * to the given decimal places instead of rounding.
 */
using System;
using EvmeLix.GazModem;
using EvmeLix;

namespace ObraLix
{
    public class GazModemBaseElement
    {
        public GazModemBaseElement(ValueItemGM2 val, DPItem dp)
        {
            Value = val;
            ParameterInfo = dp;
        }

        public object CalculatedValue
        {
            get
            {
                try
                {
                    return ParameterInfo.GetValue(Value.Value);
                }
                catch (Exception)
                {
                    return Value.Value;
                }
            }
        }

        public string FormattedValue
        {
            get
            {
                object val = CalculatedValue;
                string format = ParameterInfo.Format;
                // The text after "T" sets the number of places. "F2" gives 2 from its digits, and
                // "0.000" gives 3 from the text after the dot, so a format without F must contain
                // a dot.
                if (format.StartsWith("T"))
                {
                    string strRir = ParameterInfo.Format.Substring(1);
                    int decPlaces = 0;
                    if (strRir.ToLower().StartsWith("f"))
                    {
                        decPlaces = int.Parse(strRir.Substring(1));
                    }
                    else
                    {
                        decPlaces = strRir.Split('.')[1].Length;
                    }
                    try
                    {
                        // Scales, truncates toward zero and scales back: 3.149 with 2 places
                        // becomes 314.9, then 314, then 3.14, where rounding by F2 would show
                        // 3.15.
                        val = Math.Truncate(Convert.ToDecimal(CalculatedValue) * (decimal)Math.Pow(10, decPlaces)) / (decimal)Math.Pow(10, decPlaces);
                    }
                    catch (OverflowException)
                    {
                        // NaN, infinity and values beyond decimal have no decimal places to cut.
                    }
                    format = strRir;
                }
                // Applies the format without its "T"; a null provider uses the current culture.
                return string.Format(null, "{0:" + format + "}", val);
            }
        }

        public ValueItemGM2 Value { get; private set; }

        public DPItem ParameterInfo { get; private set; }
    }
}
