using System;
using EvmeLix.GazModem;

namespace ObraLix
{
    /// <summary>
    /// Display setting of a CRP-03 measurement kept in one byte: the low four bits hold the number
    /// format, the high four bits the unit.
    /// </summary>
    [Serializable]
    public class ConfigItemCRP03FormatCfg<TFormat, TUnit> : ConfigElement<byte>
        where TFormat : struct, IConvertible
        where TUnit : struct, IConvertible
    {
        public ConfigItemCRP03FormatCfg(DPItem dp, string name, byte value = 0, IValidator<byte> valid = null)
            : base(dp, name, value, valid)
        {
        }

        public TFormat FormatIdx
        {
            get { return (TFormat)Enum.ToObject(typeof(TFormat), Value & 0x0F); }
            set
            {
                Value = (byte)((Value & 0xF0) | (Convert.ToByte(value) & 0x0F));
                OnPropertyChanged("FormatIdx");
            }
        }

        public TUnit UnitIdx
        {
            get { return (TUnit)Enum.ToObject(typeof(TUnit), Value >> 4); }
            set
            {
                Value = (byte)((Value & 0x0F) | ((Convert.ToByte(value) & 0x0F) << 4));
                OnPropertyChanged("UnitIdx");
            }
        }
    }
}
