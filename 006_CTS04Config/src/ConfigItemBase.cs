using System;
using System.ComponentModel;
using System.IO;
using EvmeLix;
using CTS04Config.Model;

namespace CTS04Config
{
    /// <summary>
    /// Element konfiguracji CTS-04: nazwa, opis, stan inicjalizacji (skąd i kiedy wczytany) i walidacja.
    /// Wartość i jej zapis bajtowy w EEPROM daje klasa pochodna.
    /// </summary>
    public abstract class ConfigItemBase : NotificationBase, IConfigItem
    {
        protected ConfigItemBase(string name, string description, byte filterLevel)
        {
            Name = name;
            Description = description;
            FilterLevel = filterLevel;
            Enabled = true;
        }

        public bool Enabled { get; protected set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool CanBeModified { get { return Enabled; } }
        public byte FilterLevel { get; private set; }

        public InitializeMode InitMode { get; private set; }
        public bool WasInitialized { get; private set; }
        public DateTime InitializedTime { get; private set; }

        public abstract string ValueDesc { get; }
        public abstract string OldValueDesc { get; }
        public abstract bool HasChanged { get; }
        public abstract string Warning { get; }
        public bool IsValid { get { return Warning == null; } }

        public abstract void SetDefaultValue();
        public abstract void SetInitializedValue();
        public abstract byte[] GetRawData();

        /// <summary>
        /// Wczytuje wartość z danych (urządzenie, plik); wysłana/wczytana wartość staje się wartością początkową
        /// </summary>
        public bool Initialize(BinaryReader reader, InitializeMode mode)
        {
            if (!Read(reader))
                return false;
            InitMode = mode;
            WasInitialized = true;
            InitializedTime = DateTime.Now;
            OnPropertyChanged("WasInitialized");
            OnPropertyChanged("HasChanged");
            return true;
        }

        protected abstract bool Read(BinaryReader reader);

        /// <summary>
        /// Po wysłaniu bieżąca wartość jest tą, którą ma urządzenie
        /// </summary>
        public void Send()
        {
            Initialize(new BinaryReader(new MemoryStream(GetRawData())), InitMode);
        }

        public string Error { get { return Warning; } }
        public string this[string columnName] { get { return columnName == "Value" ? Warning : null; } }
    }
}
