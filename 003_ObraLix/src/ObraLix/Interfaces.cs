/*
 * Contracts for moving configuration and archive data between a device and the application.
 * IConfigurationReceiver reads ConfigElementBase arrays from an IGazModem2Device and
 * IConfigurationSender writes them, and both expose events for completion and errors.
 * IDataRepository reads archive records by index or by time range, IArchvieData adds saving and
 * deleting, and IEventsReader and IEventsRepository do the same for EventGM3 events. Report
 * generators take those records or events together with a DeviceInfo09. IDeviceStructsHelpers
 * supplies DPVersion and ZDVersion tables, and template loading takes one along with a device type
 * and DP version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;
using ObraLix.Modules.Configuration.Base;

namespace ObraLix
{
    public interface IAlarmsReport
    {
        void Generate(IEnumerable<EventGM3> events, DeviceInfo09 info);
    }

    public interface IArchiveDataRaport
    {
        void Generate(string fileName, IEnumerable<IRecordBase> records, DeviceInfo09 info, ManualResetEvent stopEv, DPVersion tab);
    }

    public interface IArchvieData : IDataRepository, IDisposable
    {
        void Save(IEnumerable<IRecordBase> records);

        void DeleteAll();
    }

    /// <summary>
    /// Status is nullable, so a model can report no status rather than a default StatusVal.
    /// </summary>
    public interface ICfgModel : INotifyPropertyChanged
    {
        void SetVirtualChanged();

        string StatusDesc { get; }

        StatusVal? Status { get; }

        bool Initialized { get; }

        bool IsValid { get; }

        string Name { get; }

        string Description { get; }

        string ParamInfo { get; }

        string Unit { get; }

        bool HasChanged { get; }

        bool CanBeModified { get; }

        string Error { get; }
    }

    public interface IClearStats : INotifyPropertyChanged
    {
        bool ClearStatsOnDisconnect { get; set; }
    }

    public interface IConfigPart : INotifyPropertyChanged
    {
        bool GetAllParamsConfig { get; set; }

        bool VisualConfiguration { get; set; }
    }

    public interface IConfigurationController : INotifyPropertyChanged
    {
        Tuple<GMDeviceID, IDeviceConfiguration> ActiveConfiguration { get; }
    }

    public interface IConfigurationPart : IDeviceConfiguration
    {
        string Name { get; }

        string Description { get; }

        ImgElement Image { get; }
    }

    public interface IConfigurationReceiver
    {
        event EventHandler<EventArgs<ConfigElementBase[]>> BeforeConfigurationReceived;

        event EventHandler<EventArgs<ConfigElementBase[]>> ConfigurationReceived;

        event EventHandler<EventArgs<string, Exception>> Error;

        /// <summary>
        /// ctrl is an ISynchronizeInvoke, the standard way to marshal calls onto a given thread;
        /// readStep and progress are optional.
        /// </summary>
        bool ReceiveData(IGazModem2Device dev, ConfigElementBase[] cfgElements, ISynchronizeInvoke ctrl, byte readStep = 64, Action<string> progress = null);
    }

    public interface IConfigurationSender
    {
        event EventHandler<EventArgs<string, Exception>> Error;

        event EventHandler<EventArgs<ConfigElementBase[]>> ConfigurationSent;

        event EventHandler<ConfigArgs> BeforeConfigurationSent;

        /// <summary>
        /// The DataToSend overload reports errors through onError and takes a maxDataSize that
        /// defaults to 1013. The ConfigElementBase overload instead takes an ISynchronizeInvoke and
        /// relies on the events.
        /// </summary>
        bool SendData(IGazModem2Device dev, DataToSend[] cfgElements, Action<string> onError, ushort maxDataSize = 1013);

        bool SendData(IGazModem2Device dev, ConfigElementBase[] cfgElements, ISynchronizeInvoke ctrl);
    }

    public interface IDPElementsTemplateRepository
    {
        void SaveTemplate(DPElementsTemplate template, string path);

        void SaveTemplate(DPElementsTemplate template, Stream stream);

        /// <summary>
        /// Every load takes devType, dpVer and ds, while saving needs only the template and a
        /// target path or Stream.
        /// </summary>
        List<DPElementsTemplate> GetAllTemplates(string dir, string devType, string dpVer, IDeviceStructsHelpers ds);

        DPElementsTemplate LoadTemplate(string path, string devType, string dpVer, IDeviceStructsHelpers ds);

        DPElementsTemplate LoadTemplate(Stream stream, string devType, string dpVer, IDeviceStructsHelpers ds);
    }

    public interface IDPVersionInfo : INotifyPropertyChanged
    {
        DPVersion DPVersion { get; }
    }

    public interface IDataRepository : IDisposable
    {
        DPTable_Param[] GetAllDPItems();

        string TimeFormat { get; }

        uint? FindFirstIndex();

        uint? FindLastIndex();

        /// <summary>
        /// Indexes are nullable so a search can return null when nothing is found; FindIndex also
        /// passes a DateTime back through realTime.
        /// </summary>
        uint? FindIndex(DateTime time, out DateTime realTime);

        /// <summary>
        /// The index overload returns an array. The time-range overload returns an IEnumerable and
        /// takes a step that defaults to 16, an optional stop event and a progress callback.
        /// </summary>
        IRecordBase[] GetData(uint startUniqueIdx, uint count, IEnumerable<ushort> dpIdxs, Action<int> onProgress = null);

        IEnumerable<IRecordBase> GetData(DateTime startTime, DateTime stopTime, ushort[] dpIdxs, byte step = 16, ManualResetEvent stopEv = null, Action<int> onProgress = null);
    }

    public interface IDeviceInfo : INotifyPropertyChanged
    {
        IGazModem2Device Device { get; set; }
    }

    public interface IDeviceStructsHelpers : INotifyPropertyChanged
    {
        /// <summary>
        /// DP and ZD tables each have a Proper and a Last lookup by device type and version string,
        /// plus a Refresh and a Save.
        /// </summary>
        DPVersion GetProperTable(string devType, string dpVer);

        DPVersion GetLastTable(string devType, string lastDpVer);

        void RefreshDP();

        void SaveDP(DPVersion tab);

        ZDVersion GetProperZDVer(string devType, string zdVer);

        ZDVersion GetLastZDTable(string devType, string lastZDVer);

        void RefreshZD();

        void SaveZD(ZDVersion tab);
    }

    public interface IEventsReader : IDisposable
    {
        uint? FindFirstEvent();

        uint? FindLastEvent();

        uint[] FindOpenEvents();

        IEnumerable<EventGM3> GetAll(uint startIdx, uint count);
    }

    /// <summary>
    /// Adds saving and deletion of one event or all events to IEventsReader; IDisposable is already
    /// inherited.
    /// </summary>
    public interface IEventsRepository : IEventsReader, IDisposable
    {
        void Save(EventGM3[] items);

        void DeleteAll();

        void DeleteEvent(uint idx);
    }

    public interface IExtraInfo
    {
        /// <summary>
        /// Four parameters are ref, so the method may read and replace the caller's valLastPar,
        /// valCalc, extra and unit in place.
        /// </summary>
        void GenerateExtraInfo(DPVersion fndTableDesc, ZDVersion zdVer, ref DPItem valLastPar, ValueItemGM2 par, ref object valCalc, ref object extra, ref string unit);
    }

    public interface IGMVersionCfg : INotifyPropertyChanged
    {
        bool GM3FunModifyUserPasswordInFrame { get; set; }
    }

    public interface IKWDBCfg : INotifyPropertyChanged
    {
        bool DeviceWithoutKWDB { get; set; }

        byte KWDBSetStep { get; set; }
    }

    /// <summary>
    /// LastReadInfo can be set, while LastReadInfoOffline is read-only.
    /// </summary>
    public interface ILastReadInfoService : INotifyPropertyChanged
    {
        DeviceInfo09 LastReadInfo { get; set; }

        DeviceInfo09 LastReadInfoOffline { get; }
    }

    /// <summary>
    /// Each step is a byte, so 255 is the largest step any of these properties can hold.
    /// </summary>
    public interface IStructsRead : INotifyPropertyChanged
    {
        bool AlwaysRefreshStructuresFromDevice { get; set; }

        byte DPStep { get; set; }

        byte DpDescStep { get; set; }

        byte MomStep { get; set; }

        byte ZDStep { get; set; }
    }

    /// <summary>
    /// Returns a string for the value given; the interface does not define what a null or empty
    /// result means.
    /// </summary>
    public interface IValidator<T>
    {
        string Validate(T val);
    }

    /// <summary>
    /// Exposes two read-only ConfigElement&lt;double&gt; items; kTLimits below has the same shape.
    /// </summary>
    public interface kP1Limits
    {
        ConfigElement<double> dlp1K1 { get; }

        ConfigElement<double> glp1K1 { get; }
    }

    public interface kTLimits
    {
        ConfigElement<double> dltK1 { get; }

        ConfigElement<double> gltK1 { get; }
    }
}
