/*
 * Holds an address, port and TCP flag for a connection. Each setter stores its value and raises
 * PropertyChanged with the property's name, and the class is marked serializable.
 */
using System;

namespace EvmeLix
{
    /// <summary>
    /// klasa pomocnicza do przechowywania adresu IP,Portu i typu polaczenia
    /// </summary>
    [Serializable]
    public class InternetSettings : NotificationBase,IInternetSettings
    {
        public InternetSettings()
        {
        }

        /// <summary>
        /// Copies through the setters, so each of the three values raises a notification.
        /// </summary>
        public InternetSettings(IInternetSettings settings)
        {
            this.IPAddress = settings.IPAddress;
            this.IsTCP = settings.IsTCP;
            this.Port = settings.Port;
        }
      

        #region IInternetSettings Members
         string m_IPAddress;

        public string IPAddress
        {
            get
            {
                return m_IPAddress;
            }
            set
            {
                m_IPAddress = value;
                OnPropertyChanged("IPAddress");
            }
        }

        int m_Port;

        public int Port
        {
            get
            {
                return m_Port;
            }
            set
            {
                m_Port = value;
                OnPropertyChanged("Port");
            }
        }

        bool m_IsTCP;

        public bool IsTCP
        {
            get
            {
                return m_IsTCP;
            }
            set
            {
                m_IsTCP = value;
                OnPropertyChanged("IsTCP");
            }
        }
        #endregion

       

        public override string ToString()
        {
            // Gives address, True or False for TCP, then port, separated by spaces and ending with
            // a trailing space.
            return  string.Format("{0} {1} {2} ", this.IPAddress.ToString(), this.IsTCP.ToString(), this.Port.ToString());
        }
    }
}
