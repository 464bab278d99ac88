using System;

namespace EvmeLix.Model
{
    /// <summary>
    /// Ustawienia połączenia modemowego (CSD): inicjalizacja, PIN, numer do wybrania.
    /// ManualMode: modem jest tylko inicjalizowany, komendy AT wysyła użytkownik.
    /// </summary>
    [Serializable]
    public class ModemSettings : NotificationBase
    {
        bool cts04;
        string initializationString = "";
        bool manualMode;
        string phoneNumber;
        string pin;

        public bool CTS04 { get { return cts04; } set { cts04 = value; OnPropertyChanged("CTS04"); } }
        public string InitializationString { get { return initializationString; } set { initializationString = value; OnPropertyChanged("InitializationString"); } }
        public bool ManualMode { get { return manualMode; } set { manualMode = value; OnPropertyChanged("ManualMode"); } }
        public string PhoneNumber { get { return phoneNumber; } set { phoneNumber = value; OnPropertyChanged("PhoneNumber"); } }
        public string PIN { get { return pin; } set { pin = value; OnPropertyChanged("PIN"); } }
    }
}
