using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CTS04Config.Model
{
    /// <summary>
    /// Element konfiguracji o stałej liczbie bajtów w EEPROM. Liczby i enumeracje zapisywane są little-endian,
    /// napisy w kodowaniu Windows-1250 zakończone zerem; inne typy podają własną konwersję.
    /// </summary>
    public class BytesValueConfigItem<T> : ConfigItemBase
    {
        static readonly Encoding Text = Encoding.GetEncoding(1250);
        readonly Func<byte[], T> fromBytes;
        readonly Func<T, byte[]> toBytes;
        readonly Func<T, string> validate;
        readonly T defaultValue;
        byte[] initRaw;
        T value;

        public BytesValueConfigItem(string name, string description, int size, T defaultValue, Func<T, string> validate = null,
            Func<byte[], T> fromBytes = null, Func<T, byte[]> toBytes = null, byte filterLevel = 0)
            : base(name, description, filterLevel)
        {
            Size = size;
            this.defaultValue = defaultValue;
            this.validate = validate;
            this.fromBytes = fromBytes ?? FromBytes;
            this.toBytes = toBytes ?? ToBytes;
            this.value = defaultValue;
            this.initRaw = GetRawData();
        }

        public int Size { get; private set; }

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("HasChanged");
            }
        }

        public override string ValueDesc { get { return Convert.ToString(value); } }
        public override string OldValueDesc { get { return Convert.ToString(fromBytes(initRaw)); } }
        public override bool HasChanged { get { return !GetRawData().SequenceEqual(initRaw); } }

        public override string Warning
        {
            get
            {
                if (typeof(T) == typeof(string) && Text.GetByteCount((string)(object)value ?? "") >= Size)
                    return string.Format("Maksymalnie {0} znaków", Size - 1);
                return validate == null ? null : validate(value);
            }
        }

        public override void SetDefaultValue() { Value = defaultValue; }
        public override void SetInitializedValue() { Value = fromBytes(initRaw); }

        public override byte[] GetRawData()
        {
            var raw = new byte[Size];
            var b = toBytes(value);
            Array.Copy(b, raw, Math.Min(b.Length, Size));
            return raw;
        }

        protected override bool Read(BinaryReader reader)
        {
            var raw = reader.ReadBytes(Size);
            if (raw.Length < Size)
                return false;
            // Bajty za zakończeniem napisu itp. nie są zmianą: wartością początkową jest zapis odczytanej wartości
            value = fromBytes(raw);
            initRaw = GetRawData();
            OnPropertyChanged("Value");
            OnPropertyChanged("HasChanged");
            return true;
        }

        static T FromBytes(byte[] raw)
        {
            if (typeof(T) == typeof(string))
            {
                int end = Array.IndexOf(raw, (byte)0);
                return (T)(object)Text.GetString(raw, 0, end < 0 ? raw.Length : end);
            }
            ulong v = 0;
            for (int i = Math.Min(raw.Length, 8) - 1; i >= 0; i--)
                v = (v << 8) | raw[i];
            Type t = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
            object num = Convert.ChangeType(v, t);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), num) : (T)num;
        }

        static byte[] ToBytes(T value)
        {
            if (typeof(T) == typeof(string))
                return Text.GetBytes((string)(object)value ?? "");
            ulong v = Convert.ToUInt64(Convert.ChangeType(value, typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T)));
            return BitConverter.GetBytes(v);
        }
    }
}
