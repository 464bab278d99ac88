using System;
using System.Linq;

namespace EvmeLix
{
    /// <summary>
    /// Pozycja definicji danych urządzenia GazModem (parametr tablicy DP): indeks, nazwa, jednostka, typ i wykładnik
    /// </summary>
    public class DPHelper
    {
        public DPHelper(ushort index, string name, string unit, string dataType, int exp)
        {
            Index = index;
            Name = name;
            Unit = unit;
            DataType = dataType;
            Exp = exp;
        }

        public ushort Index { get; private set; }
        public string Name { get; private set; }
        public string Unit { get; private set; }
        public string DataType { get; private set; }
        public int Exp { get; private set; }
    }
}

namespace EvmeLix.SerialPort.Gm.DataDefinition
{
    /// <summary>
    /// Wiersz listy wyboru indeksów (DPHelper z zaznaczeniem)
    /// </summary>
    public class DIdx : NotificationBase
    {
        bool isChecked;

        public DIdx(string name, ushort index, string unit, string dataType, int exp, bool isChecked)
        {
            Name = name;
            Index = index;
            Unit = unit;
            DataType = dataType;
            Exp = exp;
            this.isChecked = isChecked;
        }

        public string Name { get; private set; }
        public ushort Index { get; private set; }
        public string Unit { get; private set; }
        public string DataType { get; private set; }
        public int Exp { get; private set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnPropertyChanged("IsChecked"); }
        }
    }

    /// <summary>
    /// Do sześciu zakresów danych do odczytu: indeks początkowy i liczba kolejnych pozycji definicji.
    /// W EEPROM 6 × (bajt liczby, słowo indeksu) = 18 bajtów.
    /// </summary>
    public class DataDefinition
    {
        public const int Size = 18;

        public DataDefinition(byte[] rangeSize, ushort[] rangeIndex)
        {
            RangeSize = rangeSize;
            RangeIndex = rangeIndex;
        }

        public byte[] RangeSize { get; private set; }
        public ushort[] RangeIndex { get; private set; }

        /// <summary>
        /// Czy indeks leży w którymś zakresie; liczba zakresu liczy pozycje w kolejności definicji
        /// </summary>
        public bool ContainsIndex(ushort index, DPHelper[] definition)
        {
            int pos = Array.FindIndex(definition, d => d.Index == index);
            for (int i = 0; i < RangeSize.Length; i++)
            {
                if (RangeSize[i] == 0) continue;
                int start = Array.FindIndex(definition, d => d.Index == RangeIndex[i]);
                if (start < 0 ? index >= RangeIndex[i] && index < RangeIndex[i] + RangeSize[i] : pos >= start && pos < start + RangeSize[i])
                    return true;
            }
            return false;
        }

        public byte[] GetBytes()
        {
            var res = new byte[Size];
            for (int i = 0; i < 6; i++)
            {
                res[i * 3] = RangeSize[i];
                BitConverter.GetBytes(RangeIndex[i]).CopyTo(res, i * 3 + 1);
            }
            return res;
        }

        public static DataDefinition FromBytes(byte[] b)
        {
            return new DataDefinition(Enumerable.Range(0, 6).Select(i => b[i * 3]).ToArray(),
                Enumerable.Range(0, 6).Select(i => BitConverter.ToUInt16(b, i * 3 + 1)).ToArray());
        }

        public override string ToString()
        {
            return string.Join(" ", Enumerable.Range(0, 6).Where(i => RangeSize[i] > 0).Select(i => RangeIndex[i] + "+" + RangeSize[i]));
        }
    }
}
