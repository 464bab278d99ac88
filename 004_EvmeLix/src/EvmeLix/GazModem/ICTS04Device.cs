using System;
using System.Collections.Generic;
using EvmeLix.GazModem;
using EvmeLix;
using System.Threading;
using System.ComponentModel;
using CTS04Config.Firmware;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// The command interface to a modem. Most operations return false when the device does not
    /// accept the command.
    /// </summary>
    public interface ICTS04Device : IUpgradableDevice, INotifyPropertyChanged
    {
        event EventHandler<EventArgs<EEPROMData[]>> ConfigurationReceived;

        /// <summary>
        /// Reading can be cancelled through stopEv, and errors are reported through the callback.
        /// </summary>
        EEPROMData[] ConfigurationReadAll(Action<Exception> exception, ManualResetEvent stopEv);

        bool OpenChannelWithRsGaz();
        bool CloseChannelWithRsGaz();

        CTS04AccessMode Mode { get; set; }

        /// <summary>
        /// Completion and any error are reported asynchronously through the callback.
        /// </summary>
        void SendConfiguration(EEPROMData[] cfgRaw, Action<bool, Exception> completed);

        CTS04Plate InfoTab { get; }
        CTS04Diangostic DiagnosticInfo { get; }

        IDataProtocol<StringFrame> DataProtocol2 { get; }

        CTS04ADCRawValue GetADCRawValues();

        bool ClearAllExtFlash();

        bool ClearRsGazData(byte profileNum);

        bool ClearAlarms();

        bool ClearEvents();

        bool RestoreDefaultCfg();

        DeviceInfo09 GetDevicePlate(byte profNum);

        bool SendTestSMS(byte numID);

        /// <summary>
        /// Reads a profile's unread data in chunks of the given step size.
        /// </summary>
        byte[] GetAllUnreadRsGazData(byte profileNum,
                                     ushort step);

        /// <summary>
        /// Nullable, so that a missing answer can be told apart from a level such as Guest (0).
        /// </summary>
        CTS04AuthMode? GetAuhorizationLevel();

        bool ProgramStop();

        bool WriteDevicePlate(string[] tab);

        /// <summary>
        /// Reads one configuration area, 800 bytes from offset 0 by default.
        /// </summary>
        EEPROMData ConfigurationRead(ConfigurationType cfgType,
                                     ushort length = 800,
                                     uint startIdx = 0);

        /// <summary>
        /// Zwraca FLASH od momenty startu w parametrze.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="startIdx"></param>
        /// <returns></returns>
        byte[] FlashRead(ushort length,
                         uint startIdx);

        /// <summary>
        /// Pobiera wszystkie alarmy.
        /// </summary>
        /// <param name="startAlarm"></param>
        /// <returns></returns>
        CTS04Alarm[] GetAllCTS04Alarms(ushort step,
                                       Dictionary<short, string> alDescs,
                                       uint startAlarm = 0,
                                       Action<CTS04Alarm[]> Progress = null,
                                       ManualResetEvent stopEv = null);

        CTS04Alarm[] GetAllCTS04Events(ushort step,
                                       Dictionary<short, string> evDescs,
                                       uint startEvnt = 0,
                                       Action<CTS04Alarm[]> Progress = null,
                                       ManualResetEvent stopEv = null);

        bool SynchronizeWithNTP();

        bool ResetDevice();

        bool ModemUpgrade();

        bool ModemUpgradeUser();

        bool SynchronizeWithNewDevice();

        bool IsRsGazDataExists(byte profileNum);

        bool ExecuteProfile(byte profileNum);

        bool GetFTPConfigurationAndFirmware();

        /// <summary>
        /// Returns null when no token is obtained.
        /// </summary>
        ushort? GetToken();

        bool SetNetworkState(byte networkState);

        bool StartServerMode();

        bool ShutdownServer();

        bool TurnOnDebugMode();

        bool TurnOffDebugMode();

        bool SetOptoGsmMode();

        bool ResetCfgChangesCount();
        bool EnterPrducerMode();

        bool TurnOnRsGazCurrentCheck();
        bool TurnOffRsGazCurrentCheck();

        bool TurnOnRsGaz();
        bool TurnOffRsGaz();

        bool TurnOnGSM();
        bool TurnOffGSM();

        bool TurnOnLEDs();
        bool TurnOffLEDs();

        event EventHandler EventsCleared;
        event EventHandler AlarmsCleared;

        ConfigMode EnterConfigMode();

        CTS04Plate GetInfoTab();

        CTS04Diangostic GetDiagnosticInfo();

        CTS04Time GetTime();

        CTS04Time LastReadTime { get; }

        bool SetTime(DateTime timeToSet);

        string Password { get; set; }

        CTS04AuthMode Authorization { get; }

        bool Login(CTS04AuthMode mode, string login);

        bool Logout();

        bool ChangeBatteries();

        /// <summary>
        /// Wykonuje komendy przyjmujące jeden bajt (Patrz: CTS04SubCodes)
        /// </summary>
        /// <param name="subCode"></param>
        /// <returns></returns>
        bool ExecuteCommand(byte subCode);

        /// <summary>
        /// Zwraca aktywne programy (.GetValue() pobiera liczby od 0 do 7, wartości decymalne, zobacz opis PDF), 
        /// wynika z tego że można pobrać 8 różnych, wartości
        /// </summary>
        /// <returns></returns>
        CTS04ActivePrograms ReadActivePrograms();

        CTS04ActivePrograms ActivePrograms { get; }

        /// <summary>
        /// Zmienia hasło na nowe (Nowe hasło musi mieć 4 bajty)
        /// </summary>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        bool ChangePassword(CTS04AuthMode mode,
                            string newPassword);

        string GetModemVersion();

        string ModemVersion { get; }
    }

    public enum ExecuteAnswerCode
    {
        OK = 0,
        Error,
        Busy,
        NoAnswer
    }

    /// <summary>
    /// Function codes of the flash read and write frames, as distinct from the subcodes below.
    /// </summary>
    public enum CRS04FunCodes : byte
    {
        FlashRead = 0x20,
        FlashWrite = 0x21
    }

    /// <summary>
    /// Numbered in step with the Profile enums, so Profile1 to Profile3 convert by value; Device is
    /// 0.
    /// </summary>
    public enum ConfigurationType : byte
    {
        Device = 0,
        Profile1 = 1,
        Profile2 = 2,
        Profile3 = 3
    }

    public enum CTS04Synchronization:ushort
    {
        Off = 0,
        On = 1,
        NeedSync = 2,
        OK = 3,
        LostSync = 4,
        Unknown = 255
    }
    
    /// <summary>
    /// Używany do ICTS04Device.ExecuteCommand
    /// </summary>
    public enum CTS04SubCodes : byte
    {
        Login = 0x00,                           // logowanie
        Logout = 0x01,                          // wylogowanie
        ReadActivePrograms = 0x02,              // odczytanie aktywnych programów
        RestoreDefaultConfiguration = 0x04,     // przywrócenie fabrycznych ustawień
        ClearFlashForNewFirmware = 0x05,
        ExecuteFirmwareUpgrade = 0x06,
        GetInfoTab = 0x07,                      // odczyt tablicy informacyjnej
        GetDiagnosticInfo = 0x08,               // odczyt tablicy diagnostycznej
        GetTime = 0x09,                         // odczyt czasu urządzenia
        SetTime = 0x0A,                         // ustawianie czasu urządzenia
        GetEvents = 0x0B,                       // odczyt zdarzeń
        GetAlarms = 0x0C,                       // odczyt alarmów
        FlashUpgrade = 0x0D,                    // aktualizacja oprogramowania
        GetAuhorizationLevel = 0x0F,
        GetUnreadRsGazData = 0x10,
        CopyConfigToFlash = 0x11,               // zapisanie konfigu znajdującego się w RAMie do flasha
        GetADCRawValues = 0x12,                 // odczyt wartości z przetwornika ADC
        ChangePassword = 0x13,
        ReadConfigurationDevice = 0x14,         // odczyt konfiguracji urządzenia
        ReadConfigurationProf1 = 0x15,          // odczyt konfiguracji profilu 1
        ReadConfigurationProf2 = 0x16,          // odczyt konfiguracji profilu 2
        ReadConfigurationProf3 = 0x17,          // odczyt konfiguracji profilu 3
        WriteConfigurationDevice = 0x1E,        // zapis konfiguracji urządzenia
        WriteConfigurationProf1 = 0x1F,         // zapis konfiguracji profilu 1
        WriteConfigurationProf2 = 0x20,         // zapis konfiguracji profilu 2
        WriteConfigurationProf3 = 0x21,         // zapis konfiguracji profilu 3
        ReadFlash = 0x28,                       // odczyt zawartosci FLASH
        ClearReadedDataFromEEPROM = 0x29,
        SynchronizeWithNewDevice = 0x2A,        // synchronizacja z urządzeniem
        ExecuteProfile = 0x2B,
        GetFTPConfigurationAndFirmware = 0x2C,  // komenda Schedule
        SynchronizeWithNTP = 0x2D,
        SetOptoRsGazMode = 0x2E,                // dostep do gazmodema (urzadzenia)
        StartServerMode = 0x2F,                 // start trybu serwerowego CTS <-> Device
        SendTestSMS = 0x30,                     // wysylanie SMSa
        OpenGsmRsGazModeOnline = 0x33,          // open dostep do urzadzenia - TCP <-> CTS04 <-> Device
        TurnOnDebugMode = 0x34,                 // wlaczenie trybu debug
        TurnOffDebugMode = 0x35,                // wylaczenie trybu debug
        GetSyncPlate = 0x36,                    // odczyt informacji o sparowanych urzadzeniach
        ClearConfigInRAM = 0x37,                // wyczyszczenie konfiguracji w RAM
        ShutdownServer = 0x39,                  // zakonczenie komunikacji z systemem
        GetToken = 0x3A,
        SetNetworkState = 0x3B,
        GetModemVersion = 0x3C,
        ModemUpgradeUser = 0x3D,
        WriteTab = 0x80,                        // zapis tablicy informacyjnej
        TurnOnRsGaz = 0x81,                     // wlaczenie rsgaza
        TurnOffRsGaz = 0x82,                    // wylaczenie rsgaza
        TurnOnGsm = 0x83,                       // wlaczenie gsmu
        TurnOffGsm = 0x84,                      // wylaczenie gsmu
        TurnOnAllLEDs = 0x85,                   // wlaczenie wszystkich ledow
        TurnOffAllLEDs = 0x86,                  // wylaczenie wszystkich ledow
        SetOptoGsmMode = 0x8C,                  // dostep do gsmu
        ModemUpgrade = 0x8D,
        ClearAlarms = 0x8F,                     // kasowanie alarmow
        ClearEvents = 0x90,                     // kasowanie zdarzen
        ClearAllExtFlash = 0x92,
        EnterProducerMode = 0x93,
        ChangeBatteries = 0x94,                 // tryb wymiany baterii
        CheckRsGazCurrentOn = 0x96,             // wlaczenie pomiaru pradu
        CheckRsGazCurrentOff = 0x97,            // wylaczenie pomiaru pradu
        ResetCfgChangesCount = 0x98,            // zresetowanie ilosci konfiguracji
        CfgVersion = 0xFa,                      // odczyt wersji konfiguracji
    }
}
