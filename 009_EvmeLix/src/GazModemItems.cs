using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace EvmeLix
{
    /// <summary>
    /// Wartość parametru DP ze statusem
    /// </summary>
    public interface IDPValue
    {
        DPTable_Param DPParam { get; }
        object Value { get; }
        StatusVal Status { get; }
    }

    public class DPVal : IDPValue
    {
        public DPVal(DPTable_Param dpParam, object value, StatusVal status)
        {
            DPParam = dpParam;
            Value = value;
            Status = status;
        }

        public DPTable_Param DPParam { get; private set; }
        public object Value { get; private set; }
        public StatusVal Status { get; private set; }
    }

    /// <summary>
    /// Zdarzenie GM3: numer, kod (tablica ZD), czas początku i końca oraz wartości parametrów
    /// </summary>
    [Serializable]
    public class EventGM3 : Param
    {
        public uint UniqueIndex { get; private set; }
        public UInt16 Code { get; private set; }
        public DateTime? StartTime { get; private set; }
        public DateTime? StopTime { get; private set; }
        public ValueItemGM2[] Parameters { get; private set; }

        /// <summary>
        /// Opis zdarzenia z tablicy ZD urządzenia
        /// </summary>
        public ZDTable_Param ZDParam { get; set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            UniqueIndex = gmRd.GetDWordValue();
            Code = gmRd.GetWordValue();
            StartTime = gmRd.GetDateTime(GMDateTime.FullDateTime);
            StopTime = gmRd.GetDateTime(GMDateTime.FullDateTime);
            Parameters = new ValueItemGM2[gmRd.GetByte()];
            for (int i = 0; i < Parameters.Length; i++)
            {
                var par = new ValueItemGM2();
                par.Initialize(gmRd, gmRd.GetWordValue(), device);
                Parameters[i] = par;
            }
        }
    }

    /// <summary>
    /// Sposób wyświetlania wartości: format, jednostka i przeliczenie (i odwrotne)
    /// </summary>
    public class UnitConv
    {
        public UnitConv(string format, string unit, Func<double, double> conv = null, Func<double, double> revConv = null)
        {
            Format = format;
            Unit = unit;
            Conv = conv;
            RevConv = revConv;
        }

        public string Format { get; private set; }
        public string Unit { get; private set; }
        public Func<double, double> Conv { get; private set; }
        public Func<double, double> RevConv { get; private set; }
    }

    /// <summary>
    /// Wartość z nazwą do wyświetlenia na liście
    /// </summary>
    public class ValueName<T>
    {
        public ValueName(string name, T value, string description = null, bool enabled = true)
        {
            Name = name;
            Value = value;
            Description = description;
            Enabled = enabled;
        }

        public string Name { get; private set; }
        public T Value { get; private set; }
        public string Description { get; private set; }
        public bool Enabled { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class PathHelpers
    {
        /// <summary>
        /// Zastępuje znaki niedozwolone w nazwie pliku znakiem '_'
        /// </summary>
        public static string CleanFileName(string fileName)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' });
            return invalid.Aggregate(fileName, (s, c) => s.Replace(c, '_'));
        }
    }

    public static class BinaryHelpers
    {
        /// <summary>
        /// Napis ASCII od <paramref name="offset"/> do bajtu <paramref name="terminator"/> (lub końca danych);
        /// <paramref name="next"/> wskazuje bajt za terminatorem
        /// </summary>
        public static string GetString(byte[] data, int offset, out int next, byte terminator)
        {
            int end = Array.IndexOf(data, terminator, offset);
            if (end < 0) end = data.Length;
            next = Math.Min(end + 1, data.Length);
            return Encoding.ASCII.GetString(data, offset, end - offset);
        }
    }
}

namespace EvmeLix.GazModem
{
    /// <summary>
    /// Opis parametru DP do wyświetlania: parametr tablicy DP, opis, format i przeliczenie jednostek.
    /// Wartość wyliczona = wartość * 10^Exp, przeliczona przez UnitModel.
    /// </summary>
    public class DPItem : NotificationBase
    {
        string format;
        UnitConv unitModel;

        public DPItem(DPTable_Param dpParam, string description = "", string format = "G")
        {
            DPParam = dpParam;
            Description = description;
            this.format = format;
        }

        public DPTable_Param DPParam { get; private set; }
        public string Description { get; private set; }
        public string Name { get { return DPParam.Name; } }
        public UInt16 Index { get { return DPParam.Index; } }
        public sbyte Exp { get { return DPParam.Exp; } }
        public Factories.GMDataType ValueCode { get { return DPParam.ValueCode; } }
        public bool CanBeRead { get { return DPParam.CanBeRead; } }
        public bool CanBeModified { get { return DPParam.CanBeModified; } }
        public string ExtraByte { get { return DPParam.ExtraByte.ToString(); } }
        public string Unit { get { return unitModel != null ? unitModel.Unit : DPParam.Unit; } }
        public string Format { get { return unitModel != null ? unitModel.Format : format; } }

        public UnitConv UnitModel
        {
            get { return unitModel; }
            set
            {
                unitModel = value;
                OnPropertyChanged("UnitModel");
            }
        }

        static bool IsNumber(object v)
        {
            return v is sbyte || v is byte || v is short || v is ushort || v is int || v is uint
                || v is long || v is ulong || v is float || v is double || v is decimal;
        }

        /// <summary>
        /// Wartość wyliczona z surowej
        /// </summary>
        public object GetValue(object raw)
        {
            if (!IsNumber(raw) || (Exp == 0 && (unitModel == null || unitModel.Conv == null)))
                return raw;
            double v = Convert.ToDouble(raw) * Math.Pow(10, Exp);
            return unitModel != null && unitModel.Conv != null ? unitModel.Conv(v) : v;
        }

        /// <summary>
        /// Wartość surowa z wyliczonej (odwrotność GetValue)
        /// </summary>
        public object SetValue(object calc)
        {
            double v;
            if (calc == null || !double.TryParse(Convert.ToString(calc), out v) || ValueCode == Factories.GMDataType.STRING)
                return calc;
            if (unitModel != null && unitModel.RevConv != null) v = unitModel.RevConv(v);
            return v / Math.Pow(10, Exp);
        }

        public override string ToString()
        {
            return String.Format("{0}) {1} [{2}]", Index, Name, Unit);
        }
    }

    /// <summary>
    /// Wersja tablicy DP typu urządzenia z opisami parametrów
    /// </summary>
    public class DPVersion
    {
        public DPVersion(string deviceType, string version, DPItem[] items)
        {
            DeviceType = deviceType;
            Version = version;
            DPItems = items;
        }

        public string DeviceType { get; private set; }
        public string Version { get; private set; }
        public DPItem[] DPItems { get; private set; }
        public DPTable_Param[] DPTable { get { return DPItems.Select(d => d.DPParam).ToArray(); } }
    }

    public class ZDItem
    {
        public ZDItem(ZDTable_Param zdParameter)
        {
            ZDParameter = zdParameter;
        }

        public ZDTable_Param ZDParameter { get; private set; }
    }

    /// <summary>
    /// Wersja tablicy ZD (opisy zdarzeń) typu urządzenia
    /// </summary>
    public class ZDVersion
    {
        public ZDVersion(string deviceType, string version, ZDItem[] items)
        {
            DeviceType = deviceType;
            Version = version;
            ZDItems = items;
        }

        public string DeviceType { get; private set; }
        public string Version { get; private set; }
        public ZDItem[] ZDItems { get; private set; }
    }
}
