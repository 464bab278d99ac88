using System.Collections.Generic;
using System.ComponentModel;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04Config.Model
{
    /// <summary>
    /// A group that holds further groups, which lets sections nest into a tree.
    /// </summary>
    public interface ISubGroup:IConfigurationGroup
    {
        IConfigurationGroup[] Groups { get; }
    }

    /// <summary>
    /// Obiekt używany w GUI reprezentujący całe urządzenie CST-04 (różne wersje konfiguracji). Odpowiada za 
    /// tworzenie całego drzewa widokowego wszystkich sekcji
    /// </summary>
    public interface IConfigurationCTS04
    {
        /// <summary>
        /// Wersja konfiguracji
        /// </summary>
        string ConfigVersion { get; }

        /// <summary>
        /// Sekcje urządzenia (Np. GazModem, Profile, Synchronizacja)
        /// </summary>
        IConfigurationPart[] ConfigurationParts { get; }

        void RefreshCanShow();
    }

    /// <summary>
    /// A top-level section of the device configuration. Its items map to EEPROM addresses in the
    /// configuration type that is currently loaded.
    /// </summary>
    public interface IConfigurationPart:ISubGroup
    {
        /// <summary>
        /// Mapa item->Adres w EEPROM aktualnie wczytanego typu konfiguracji (protokół GazModem/Modbus)
        /// </summary>
        Dictionary<IConfigItem, uint> RegistersMap { get; }        

        /// <summary>
        /// Typ sekcji konfiguracji (Urządzenie lub Profile)
        /// </summary>
        ConfigurationType ConfigurationType { get; }
    }

    /// <summary>
    /// A raw block of configuration bytes together with the address where it starts.
    /// </summary>
    public interface IRawConfig
    {
        byte[] Data { get; }

        uint StartAddress { get; }
    }

    /// <summary>
    /// Obiekt reprezentuje grupę elementów z konfiguracji (Np. miejsce przechowywania rozkazowych danych pomiarowych)
    /// </summary>
    public interface IConfigurationGroup : INotifyPropertyChanged
    {
        /// <summary>
        /// Nazwa
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Opis
        /// </summary>
        string Description { get; }

        ImgElementCTS04 Image { get; }

        /// <summary>
        /// Pobiera wszystkie IConfigItem
        /// </summary>
        /// <returns></returns>
        ConfigItemBase[] GetAll();

        /// <summary>
        /// Aktualizuje wszystkie IConfigItem
        /// </summary>
        void RefreshCanShow();

        /// <summary>
        /// Whether the group is shown at all; RefreshCanShow recomputes this.
        /// </summary>
        bool CanSee { get; }
    }
}
