/*
 * Communication channel choice, serial, internet, modem or Bluetooth, exposed with change
 * notification.
 */
using System.ComponentModel;

namespace EvmeLix.UI
{
    public enum CommunicationMode
    {
        Serial,
        Internet,
        Modem,
        Bluetooth
    }

    public interface IUniversalCommunicationSettings : INotifyPropertyChanged
    {
        CommunicationMode Mode { get; set; }
    }
}
