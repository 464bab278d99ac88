using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;
using EvmeLix.Serial;
using EvmeLix.SerialPort.Gm.DataDefinition;

namespace CTS04Config.Model
{
    /// <summary>
    /// Typ urządzenia GazModem podłączonego do profilu i jego definicje danych (DP, DD GM1/GM3, DCHW GM3)
    /// </summary>
    public class GMDevice
    {
        public GMDevice(string deviceType, string description = "")
        {
            DeviceType = deviceType;
            Description = description;
            DPDefinition = DDGM1Oefinition = DDGM3Oefinition = DCHWGM3Oefinition = new DPHelper[0];
        }

        public string DeviceType { get; private set; }
        public string Description { get; private set; }
        public string Name { get { return DeviceType; } }
        public GMDevice Value { get { return this; } }
        public DPHelper[] DPDefinition { get; set; }
        public DPHelper[] DDGM1Oefinition { get; set; }
        public DPHelper[] DDGM3Oefinition { get; set; }
        public DPHelper[] DCHWGM3Oefinition { get; set; }

        public override string ToString() { return string.IsNullOrEmpty(Description) ? DeviceType : Description; }
    }

    /// <summary>
    /// Wykrywa urządzenie GazModem sparowane z profilem CTS-04 i podaje jego definicje danych
    /// </summary>
    public interface IDeviceDetector : INotifyPropertyChanged
    {
        GMDevice Device { get; set; }
        List<GMDevice> DeviceGMTypes { get; }
        void RefreshGMTypes();
        void Detect(ICTS04Device device, ushort address, ushort powerUpDelaySec);
        void Detect(ICTS04Device device, byte profile);
        event EventHandler<ProgressArgs> Progress;
        event EventHandler<CompletedArgs> Completed;
    }
}

namespace CTS04Config.Model
{
    /// <summary>
    /// Detektor urządzenia profilu. Typy do wyboru: "Nieznany" i urządzenia już wykryte; wykryte urządzenie staje się
    /// bieżącym (Device). Zdarzenia Progress/Completed przychodzą z wątku roboczego.
    /// </summary>
    public class DeviceDetector : NotificationBase, IDeviceDetector
    {
        readonly ManualResetEvent stopEv;
        readonly ISynchronizeInvoke invoker;
        GMDevice device;
        readonly List<GMDevice> types;

        public DeviceDetector(ManualResetEvent stopEv, ISynchronizeInvoke invoker)
        {
            this.stopEv = stopEv;
            this.invoker = invoker;
            types = new List<GMDevice> { new GMDevice(CTS04Config.Properties.Resources.Nieznany) };
            device = types[0];
        }

        /// <summary>
        /// Nowa lista przy każdym odczycie: powiązana lista wyboru odświeża się po "DeviceGMTypes"
        /// </summary>
        public List<GMDevice> DeviceGMTypes { get { return new List<GMDevice>(types); } }

        public GMDevice Device
        {
            get { return device; }
            set
            {
                if (value == null || value == device) return;
                device = value;
                OnPropertyChanged("Device");
            }
        }

        public event EventHandler<ProgressArgs> Progress;
        public event EventHandler<CompletedArgs> Completed;

        public void RefreshGMTypes()
        {
            OnPropertyChanged("DeviceGMTypes");
        }

        /// <summary>
        /// Tabliczka urządzenia sparowanego z profilem, zapamiętana przez CTS-04
        /// </summary>
        public void Detect(ICTS04Device dev, byte profile)
        {
            Run(() => Found(dev.GetDevicePlate(profile)));
        }

        /// <summary>
        /// Tabliczka, tablica DP i indeksy danych chwilowych odczytane przez kanał przezroczysty CTS-04 z urządzenia
        /// o adresie GazModem <paramref name="address"/>; z nich definicje danych urządzenia
        /// </summary>
        public void Detect(ICTS04Device dev, ushort address, ushort powerUpDelaySec)
        {
            Run(() =>
            {
                if (!dev.OpenChannelWithRsGaz())
                    throw new Exception(CTS04Config.Properties.Resources.NiepodłączoneUrządzenieRSGAZ2);
                try
                {
                    if (stopEv.WaitOne(powerUpDelaySec * 1000)) return null;
                    var gm = new GazModem2Device(dev.DataProtocol, address);
                    var found = Found(gm.GetDeviceInfo09());
                    if (found == null || stopEv.WaitOne(0)) return null;
                    gm.RefreshDPTable();
                    gm.RefreshMomentaryIndexes();
                    var dp = gm.DPTable ?? new DPTable(new DPTable_Param[0]);
                    var momentary = gm.MomentaryRecordedDPTableParamIndexes ?? new MomentaryIndex[0];
                    found.DPDefinition = Definition(dp.Parameters);
                    found.DDGM1Oefinition = found.DDGM3Oefinition = Definition(dp.DailyRecordedParameters);
                    found.DCHWGM3Oefinition = Definition(momentary.Select(m => dp[m.DPTablePramIndex]).Where(p => p != null).ToArray());
                    return found;
                }
                finally
                {
                    dev.CloseChannelWithRsGaz();
                }
            });
        }

        GMDevice Found(DeviceInfo09 plate)
        {
            return plate == null ? null : types.Find(d => d.DeviceType == plate.DeviceType) ?? new GMDevice(plate.DeviceType, plate.ToString());
        }

        static DPHelper[] Definition(DPTable_Param[] pars)
        {
            return (pars ?? new DPTable_Param[0]).Select(p => new DPHelper(p.Index, p.Name, p.Unit, p.ValueCodeName, p.Exp)).ToArray();
        }

        void Run(Func<GMDevice> read)
        {
            stopEv.Reset();
            new Thread(() =>
            {
                GMDevice found = null;
                Exception exc = null;
                try
                {
                    if (Progress != null) Progress(this, new ProgressArgs(CTS04Config.Properties.Resources.OdczytTabliczkiSparowanegoUrządzenia));
                    found = read();
                    if (found == null && !stopEv.WaitOne(0))
                        throw new Exception(CTS04Config.Properties.Resources.NieZnalezionoUrządzenia);
                }
                catch (Exception ex)
                {
                    exc = ex;
                }
                Action done = () =>
                {
                    if (found != null)
                    {
                        if (!types.Contains(found)) types.Add(found);
                        RefreshGMTypes();
                        Device = found;
                    }
                    if (Completed != null) Completed(this, new CompletedArgs(stopEv.WaitOne(0), exc, found));
                };
                if (invoker != null && invoker.InvokeRequired) invoker.Invoke(done, null); else done();
            }) { IsBackground = true }.Start();
        }
    }
}
