/*
 * Contracts for restarting, flashing and upgrading CRP03 devices, and for the ID unit's calculator
 * channel and language flash. IUpgradable.Upgrade takes firmware pages, reports progress through
 * an UpgradeStep callback, and reports completion with an exception, a success flag and a
 * DeviceInfo09. ICRP03ID opens a channel to an ICRP03Calculator, which has the same flash, upgrade
 * and boot contracts. GetLanguageFlashData returns address and byte pairs in the shape
 * GetDataSplittedAndPreapared takes and returns, and each pair fits WriteLanguageFlash.
 */
using System;
using System.IO;
using System.Threading;
using System.ComponentModel;

namespace EvmeLix.Devices
{
    /// <summary>
    /// Members are numbered 0 to 4 in declaration order, running from a cleared flash to a booted
    /// device.
    /// </summary>
    public enum UpgradeStep : int
    {
        FlashCleared,
        FirmwareSending,
        FirmwareSent,
        Restarted,
        Booted
    }

    public interface IBootable
    {
        bool Restart();

        event EventHandler DeviceRestarted;

        event EventHandler<MnemonicValueArgs> BootloadProgress;

        event EventHandler<BootResult> BootCompleted;
    }

    public interface IBootladerInfoService : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Pobiera wartości wyszukiwane przez klucze Keys
        /// </summary>
        string[] Keys { get; }        

        event EventHandler<MnemonicValueArgs> KeyValueFound;

        void Start();

        void Stop();

        bool IsActive { get; }
    }

    public interface IUpgradable
    {
        /// <summary>
        /// Every parameter after data is optional. progress receives an UpgradeStep together with
        /// an int, and stopEv is an event the caller can set.
        /// </summary>
        void Upgrade(Page[] data, 
            Action<Exception,bool,DeviceInfo09> completed = null, 
            Action<UpgradeStep, int> progress = null, 
            int waitForDeviceSecs = 45,
            ManualResetEvent stopEv = null,
            bool restart = true);



        void RestartAndReadPlate(Action<Exception, bool, DeviceInfo09> completed = null, 
            Action<UpgradeStep, int> progress = null, 
            int waitForDeviceSecs = 45,
            ManualResetEvent stopEv = null);
    }

    public interface IDeviceVALTARIA : IFlashDevice, IUpgradable, System.ComponentModel.INotifyPropertyChanged, IBootable
    {
        IDataProtocol<IFrame> GazModemMaster { get; }

        string User { get; set; }

        string Password { get; set; }

        ushort GazModemAddress { get; }
    }

    public interface IFlashDevice
    {
        bool WriteFlash(uint startAddress, byte[] data);

        bool ClearFirmwareFlash();
    }

    public interface ICRP03ID : IDeviceVALTARIA, IFlashDevice, IUpgradable, System.ComponentModel.INotifyPropertyChanged, IBootable, IDisposable
    {        
        CRP03IDPlate09 GetInfoPlate09();


        /// <summary>
        /// Returns a success flag and passes a byte error code back through errorCode.
        /// </summary>
        bool ServiceFunction(ServiceFuncCode action , out byte errorCode);

        ICRP03Calculator ActiveCalculator { get; }
        /// <summary>
        /// Pairs with CloseIDCalcChannel; IsChannelOpen and ActiveCalculator expose the channel's
        /// state.
        /// </summary>
        ICRP03Calculator OpenIDCalcChannel();
        bool CloseIDCalcChannel();
        bool IsChannelOpen { get; }

        FlashState CheckFlashState();
        void ResetWithoutUpgrade();
        bool ClearLanguageFlash();
        bool InitLanguageFlash();
        Tuple<uint, byte[]>[] GetLanguageFlashData(string path);
        bool WriteLanguageFlash(uint address, byte[] data);

        Tuple<uint, byte[]>[] GetDataSplittedAndPreapared(Tuple<uint, byte[]>[] rawFlashData);

        bool WriteLanguageFile(Stream lngStream);
    }

    public interface ICRP03Calculator : IDeviceVALTARIA, IFlashDevice, IUpgradable, System.ComponentModel.INotifyPropertyChanged, IBootable
    {
        DeviceInfo09 GetPlate();
    }

    /// <summary>
    /// Key codes start at 100 rather than 0, and IRemoteDesktop.LCDControl takes one of them per
    /// call.
    /// </summary>
    public enum LCDControl : ushort
    {
        Up = 100, Down = 101, Left = 102, Right = 103, Esc = 104, Enter = 105,
    }

    public interface IRemoteDesktop
    {
        Stream GetScreen(Action<Stream> progress);
        bool LCDControl(LCDControl action);
    }

    /// <summary>
    /// The values are implicit: OK = 0, Busy = 1, Error = 2.
    /// </summary>
    public enum FlashState : byte
    {
        OK, Busy, Error
    }

    /// <summary>
    /// Values 0 to 9 are the codes that ICRP03ID.ServiceFunction accepts.
    /// </summary>
    public enum ServiceFuncCode : ushort
    {
        [Description("Restore default configuration")]
        DefaultConfiguration = 0,
        [Description("Clear all databases")]
        DataBaseALL = 1,
        [Description("Clear MID alarams database")]
        MIDAlarms = 2,
        [Description("Clear Ingeration Register")]
        IngerationRegister = 3,
        [Description("Clear period database")]
        DataBasePeriod = 4,
        [Description("Clear daily database")]
        DataBaseDaily = 5,
        [Description("Clear momentary database")]
        DataBaseMomentary = 6,
        [Description("Clear events database")]
        Events = 7,
        [Description("Replace batterty and set 100%")]
        ReplaceBattery = 8,
        [Description("Reset counters")]
        ResetCounters = 9
    }
}
