using System.ComponentModel;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04Config
{
    /// <summary>
    /// Objects shared by the whole program: settings, busy overlay, stop event, the main form
    /// (Invoker) and the device of the open session.
    /// </summary>
    public static class AppConstants
    {
        public static readonly ConfigurationPreferences Configuration = new ConfigurationPreferences(new Preferences("CTS04Config"));
        public static readonly BusyService BusyService = new BusyService();
        public static readonly ManualResetEvent StopEvent = new ManualResetEvent(false);
        public static readonly DeviceNotification DeviceNotification = new DeviceNotification();
        public static readonly LicCfg LicCfg = new LicCfg();
        /// <summary>
        /// The main window (Form1); device events are marshalled through it.
        /// </summary>
        public static ISynchronizeInvoke Invoker { get; set; }
    }

    /// <summary>
    /// Publishes the device of the open session; raises "ActiveDevice" when it changes.
    /// </summary>
    public class DeviceNotification : NotificationBase
    {
        private ICTS04Device m_ActiveDevice;

        public ICTS04Device ActiveDevice
        {
            get { return m_ActiveDevice; }
            set { m_ActiveDevice = value; OnPropertyChanged("ActiveDevice"); }
        }
    }

    /// <summary>
    /// Firmware package settings: the package password stays the placeholder the code holds.
    /// </summary>
    public class LicCfg
    {
        public string PasswordFirmware { get { return "FIRMWARE_PACKAGE_PASSWORD"; } }

        /// <summary>
        /// The FTP folder where the update check looks for newer packages (setting FirmwareFTPDir)
        /// </summary>
        public string UpdateFirmwarePath { get { return AppConstants.Configuration.FirmwareFTPDir; } }
    }
}
