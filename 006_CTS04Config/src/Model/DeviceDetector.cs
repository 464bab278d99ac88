using System;
using System.Collections.Generic;
using System.ComponentModel;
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

        public DeviceDetector(ManualResetEvent stopEv, ISynchronizeInvoke invoker)
        {
            this.stopEv = stopEv;
            this.invoker = invoker;
            DeviceGMTypes = new List<GMDevice> { new GMDevice(CTS04Config.Properties.Resources.Nieznany) };
            device = DeviceGMTypes[0];
        }

        public List<GMDevice> DeviceGMTypes { get; private set; }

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
            Run(() => dev.GetDevicePlate(profile));
        }

        /// <summary>
        /// Tabliczka odczytana przez kanał przezroczysty CTS-04 z urządzenia o adresie GazModem <paramref name="address"/>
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
                    var res = dev.DataProtocol.Send(EvmeLix.Factories.FrameFactory.CreateFrame(address, 0x09, new byte[0], 0), true);
                    return res == null ? null : new DeviceInfo09(res.Data);
                }
                finally
                {
                    dev.CloseChannelWithRsGaz();
                }
            });
        }

        void Run(Func<DeviceInfo09> read)
        {
            stopEv.Reset();
            new Thread(() =>
            {
                GMDevice found = null;
                Exception exc = null;
                try
                {
                    if (Progress != null) Progress(this, new ProgressArgs(CTS04Config.Properties.Resources.OdczytTabliczkiSparowanegoUrządzenia));
                    var plate = read();
                    if (plate == null && !stopEv.WaitOne(0))
                        throw new Exception(CTS04Config.Properties.Resources.NieZnalezionoUrządzenia);
                    if (plate != null)
                        found = DeviceGMTypes.Find(d => d.DeviceType == plate.DeviceType) ?? new GMDevice(plate.DeviceType, plate.ToString());
                }
                catch (Exception ex)
                {
                    exc = ex;
                }
                Action done = () =>
                {
                    if (found != null)
                    {
                        if (!DeviceGMTypes.Contains(found)) DeviceGMTypes.Add(found);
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
