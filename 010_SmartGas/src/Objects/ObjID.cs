/*
 * Object with the fixed id 0x21C holding one 16-bit value, shown in hex with 0xFFFF marked as off,
 * which is also the default.
 */
using EvmeLix;
using System;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    /// <summary>
    /// Объект для длинных таблиц оповещений с помощью которого посылается в машину только одна запись
    /// </summary>
    [Serializable]
    public class ObjID : ObjVal<ushort>
    {
        public ObjID(IObjDefinitions nameService, ushort val = 0xFFFF)
            : base(val, nameService, 0x21C, new UInt16DataBinary(false))
        {
        }

        public override string ValueStr
        {
            get
            {
                // For example, 0x0FF shows "0ff" and 0xFFFF shows "ffff (off)".
                string off = Value == 0xFFFF ? " (off)" : "";
                return Value.ToString("x3") + off;
            }
            set
            {
                // Text with a leading 0 and at least one more character is read as hex after the 0
                // and passed on in decimal, e.g. "021c" becomes "540". Other text is passed to the
                // base setter unchanged.
                if (value.StartsWith("0") && value.Length > 1)
                {
                    var newVal = Convert.ToUInt16(value.Substring(1), 16);
                    base.ValueStr = newVal.ToString();
                }
                else
                {
                    base.ValueStr = value;
                }
            }
        }
    }
}
