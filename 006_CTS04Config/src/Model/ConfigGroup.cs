using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using EvmeLix;
using EvmeLix.GazModem;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Configuration.ConfigControls.Special;

namespace CTS04Config.Model
{
    /// <summary>
    /// Grupa konfiguracji: jej elementy i podgrupy to publiczne pola klasy pochodnej, w kolejności deklaracji
    /// (ta kolejność jest też kolejnością rejestrów w EEPROM)
    /// </summary>
    public abstract class ConfigGroup : NotificationBase, ISubGroup
    {
        protected ConfigGroup(string name, ImgElementCTS04 image, string description = null)
        {
            Name = name;
            Image = image;
            Description = description ?? name;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public ImgElementCTS04 Image { get; private set; }
        public bool CanSee { get { return true; } }
        public void RefreshCanShow() { }

        IEnumerable<object> Members()
        {
            return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).Select(f => f.GetValue(this));
        }

        public IConfigurationGroup[] Groups { get { return Members().OfType<IConfigurationGroup>().ToArray(); } }

        /// <summary>
        /// Elementy grupy i wszystkich jej podgrup
        /// </summary>
        public ConfigItemBase[] GetAll()
        {
            return Members().SelectMany(m => m is ConfigGroup ? ((ConfigGroup)m).GetAll() : m is ConfigItemBase ? new[] { (ConfigItemBase)m } : new ConfigItemBase[0]).ToArray();
        }

        #region tworzenie elementów
        protected static BytesValueConfigItem<string> Str(string name, int size, string description = null)
        {
            return new BytesValueConfigItem<string>(name, description ?? name, size, "");
        }

        /// <summary>
        /// Liczba lub enumeracja o rozmiarze swojego typu; liczba z zakresem [min, max] jest walidowana
        /// </summary>
        protected static BytesValueConfigItem<T> Num<T>(string name, T defaultValue, double min = double.NaN, double max = double.NaN, string description = null)
        {
            Type t = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
            Func<T, string> valid = null;
            if (!double.IsNaN(min))
                valid = v => Convert.ToDouble(v) < min || Convert.ToDouble(v) > max ? string.Format("Dozwolony zakres {0} - {1}", min, max) : null;
            return new BytesValueConfigItem<T>(name, description ?? name, t == typeof(bool) ? 1 : Marshal.SizeOf(t), defaultValue, valid);
        }

        protected static BytesValueConfigItem<TimeSchedule> Schedule(string name)
        {
            return new BytesValueConfigItem<TimeSchedule>(name, name, 4, new TimeSchedule(TimeScheduleMode.Off, 0, 0, 0),
                v => v.Hour > 23 || v.Min > 59 ? "Nieprawidłowa godzina" : null, TimeSchedule.FromBytes, v => v.GetBytes());
        }

        protected static BytesValueConfigItem<DataDefinition> Definition(string name)
        {
            return new BytesValueConfigItem<DataDefinition>(name, name, DataDefinition.Size, DataDefinition.FromBytes(new byte[DataDefinition.Size]),
                null, DataDefinition.FromBytes, v => v.GetBytes());
        }

        /// <summary>
        /// Czas GazModem: rok-2000, miesiąc, dzień, godzina, minuta, sekunda
        /// </summary>
        protected static BytesValueConfigItem<DateTime> Time(string name)
        {
            return new BytesValueConfigItem<DateTime>(name, name, 6, new DateTime(2000, 1, 1), null,
                b => b[1] >= 1 && b[1] <= 12 && b[2] >= 1 && b[2] <= DateTime.DaysInMonth(2000 + b[0], b[1]) && b[3] < 24 && b[4] < 60 && b[5] < 60
                    ? new DateTime(2000 + b[0], b[1], b[2], b[3], b[4], b[5]) : new DateTime(2000, 1, 1),
                v => new[] { (byte)(v.Year - 2000), (byte)v.Month, (byte)v.Day, (byte)v.Hour, (byte)v.Minute, (byte)v.Second });
        }

        /// <summary>
        /// Parametry portu: prędkość, bity danych, bity stopu, parzystość
        /// </summary>
        protected static BytesValueConfigItem<COMCfgModel> COMPort(string name)
        {
            return new BytesValueConfigItem<COMCfgModel>(name, name, 4, new COMCfgModel(), null,
                b => new COMCfgModel { Baud = Defined((v14.BaudRates2)b[0]), DataBits = Defined((DataBits2)b[1]), StopBits = Defined((StopBits2)b[2]), Parity = Defined((Parities2)b[3]) },
                v => new[] { (byte)v.Baud, (byte)v.DataBits, (byte)v.StopBits, (byte)v.Parity });
        }

        /// <summary>
        /// Kod spoza enumeracji (np. niezapisana pamięć) daje wartość domyślną: listy wyboru portu nie mają pustej pozycji
        /// </summary>
        static T Defined<T>(T value) where T : struct
        {
            return Enum.IsDefined(typeof(T), value) ? value : default(T);
        }
        #endregion
    }

    /// <summary>
    /// Część konfiguracji (urządzenie lub profil): obszar EEPROM swojego typu; elementy leżą w nim kolejno od adresu 0
    /// </summary>
    public abstract class ConfigPart : ConfigGroup, IConfigurationPart
    {
        Dictionary<IConfigItem, uint> map;

        protected ConfigPart(string name, ImgElementCTS04 image, ConfigurationType type)
            : base(name, image)
        {
            ConfigurationType = type;
        }

        public ConfigurationType ConfigurationType { get; private set; }

        public Dictionary<IConfigItem, uint> RegistersMap
        {
            get
            {
                if (map == null)
                {
                    map = new Dictionary<IConfigItem, uint>();
                    uint addr = 0;
                    foreach (var item in GetAll())
                    {
                        map[item] = addr;
                        addr += (uint)item.GetRawData().Length;
                    }
                }
                return map;
            }
        }
    }
}
