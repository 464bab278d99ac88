/*
 * Keeps a device configuration in step with the table info last read from a device. The
 * constructor stores the services and the list of configuration types, picks a first configuration
 * from LastReadInfo, and then subscribes to the info service. From then on, each change of
 * LastReadInfo or LastReadInfoOffline reruns SelectProperConfiguration. That method creates a
 * matching type by reflection or falls back to a DefaultConfiguration, then publishes the result
 * through ActiveConfiguration.
 */
using System;
using System.ComponentModel;
using System.Linq;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using ObraLix.Modules.Configuration.Base;

namespace ObraLix
{
    public class ConfigurationController : NotificationBase, IConfigurationController
    {
        private ILastReadInfoService activeDevSrv;
        private IDeviceStructsHelpers ds;
        private IConfigPart settingsConfig;
        private Tuple<GMDeviceID, IDeviceConfiguration> m_ActiveConfiguration;

        /// <summary>
        /// AvailableConfigurations must be set before the first selection, which reads it. The
        /// handler is attached only afterwards, so the first pick uses LastReadInfo alone, with no
        /// offline fallback, and a null LastReadInfo leaves ActiveConfiguration null.
        /// </summary>
        public ConfigurationController(ILastReadInfoService activeDeviceInfo, IDeviceStructsHelpers devStr, IConfigPart settings, Tuple<GMDeviceID, Type>[] availableConfigs)
        {
            activeDevSrv = activeDeviceInfo;
            settingsConfig = settings;
            ds = devStr;

            AvailableConfigurations = availableConfigs;

            SelectProperConfiguration(activeDevSrv.LastReadInfo);

            activeDevSrv.PropertyChanged += LastDeviceInfo_PropertyChanged;
        }
        /// <summary>
        /// A LastReadInfo change falls back to the offline info when the online info is null. A
        /// LastReadInfoOffline change selects from the offline info even while online info exists.
        /// </summary>
        private void LastDeviceInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "LastReadInfo") 
            {
                if (activeDevSrv.LastReadInfo == null)
                {
                    SelectProperConfiguration(activeDevSrv.LastReadInfoOffline); 
                }
                else
                {
                    SelectProperConfiguration(activeDevSrv.LastReadInfo); 
                }
            } 
            
            if (e.PropertyName == "LastReadInfoOffline")
            {
                SelectProperConfiguration(activeDevSrv.LastReadInfoOffline);
            }
        }

        protected IConfigPart Settings
        {
            get { return settingsConfig; }
        }
        

        /// <summary>
        /// Null info clears ActiveConfiguration. An exact match on device type, DP and ZD version
        /// with VisualConfiguration on is created directly. Otherwise, with VisualConfiguration on,
        /// the type from FindMostRecentConfiguration is tried against the device's own table. Every
        /// other path, including any exception, ends in a DefaultConfiguration.
        /// </summary>
        protected virtual void SelectProperConfiguration(DeviceInfo09 info)
        {
            if (info != null)
            {
                var t = AvailableConfigurations.FirstOrDefault(w =>
                                                               w.Item1.DeviceType == info.DeviceType &&
                                                               w.Item1.DPVersion == info.DPTableVersion &&
                                                               w.Item1.ZDVersion == info.ZDTableVersion);

                // With VisualConfiguration off, even an exact match ends in DefaultConfiguration,
                // because the condition below also requires it.
                if (t==null || !this.Settings.VisualConfiguration)
                {
                    //wybierz najnowszą dostęną dp_version dla danego urządzenia
                    var devId = new GMDeviceID(info);

                    var t2 = FindMostRecentConfiguration(devId);

                    if (t2 != null && Settings.VisualConfiguration)
                    {
                        try
                        {
                            var dpItems = ds.GetProperTable(info.DeviceType, info.DPTableVersion);
                            var dpItemToConfigure = ds.GetProperTable(t2.Item1.DeviceType, t2.Item1.DPVersion);
                            // The fallback type is built with the device's own ID and DP items,
                            // not those of its registered version, so the type needs a constructor
                            // taking these three arguments.
                            var c = Activator.CreateInstance(t2.Item2, devId, dpItems.DPItems, Settings.GetAllParamsConfig) as IDeviceConfiguration;

                            var rd = c.ItemsToRead.Select(w => w.DPParam.DPParam);
                            var wr = c.ItemsToWrite.Select(w => w.DPParam.DPParam);

                            // For example, reads {A,B} and writes {B,C} give {A,B,C}.
                            var allToConfigure = rd.Concat( wr ).Distinct();

                            if (c is GroupConfiguration)
                            {
                                //usuń te parametry, ktore zostały dodane do innej kategorii
                                var others = (c as GroupConfiguration).Others.ItemsToRead.Concat((c as GroupConfiguration).Others.ItemsToRead).Distinct().Select( w=>w.DPParam.DPParam);

                                allToConfigure = allToConfigure.Except(others);
                            }

                            // The fallback is kept only if each remaining parameter has a
                            // same-named entry with the same ValueCode in the registered version's
                            // table. One missing parameter switches to DefaultConfiguration, while
                            // an empty set passes.
                            if (allToConfigure.All(z=> dpItemToConfigure.DPTable.Any(w=>w.Name==z.Name && w.ValueCode==z.ValueCode)))
                            {
                                this.ActiveConfiguration = new Tuple<GMDeviceID, IDeviceConfiguration>(devId, c);
                            }
                            else
                            {
                                this.ActiveConfiguration = new Tuple<GMDeviceID, IDeviceConfiguration>(devId, new DefaultConfiguration(devId, dpItems.DPItems));
                            }
                        }
                        catch (Exception)
                        {
                            var dpItems = ds.GetProperTable(info.DeviceType, info.DPTableVersion);
                            this.ActiveConfiguration = new Tuple<GMDeviceID, IDeviceConfiguration>(devId, new DefaultConfiguration(devId, dpItems.DPItems));
                        }
                    }
                    else
                    {
                        var dpItems = ds.GetProperTable(info.DeviceType, info.DPTableVersion);
                        this.ActiveConfiguration = new Tuple<GMDeviceID, IDeviceConfiguration>(devId, new DefaultConfiguration(devId, dpItems.DPItems));
                        return;
                    }
                }
                else
                {
                    // An exact match uses its own registered table and ID rather than an ID built
                    // from info.
                    var dpItems = ds.GetProperTable(t.Item1.DeviceType, t.Item1.DPVersion);
                    var c = Activator.CreateInstance(t.Item2, t.Item1, dpItems.DPItems, Settings.GetAllParamsConfig) as IDeviceConfiguration;

                    this.ActiveConfiguration = new Tuple<GMDeviceID, IDeviceConfiguration>(t.Item1, c);
                    return;
                }
            }
            else
            {
                this.ActiveConfiguration = null;
            }
        }

        /// <summary>
        /// Returns the first entry for the device type, in the comparer's descending order, whose
        /// DPVersion parses as an integer not above the device's. With entries ordered 30, 25, 20,
        /// device 27 gives 25 and device 19 gives null. A non-numeric device version also gives
        /// null.
        /// </summary>
        protected virtual Tuple<GMDeviceID, Type> FindMostRecentConfiguration(GMDeviceID devID)
        {
            var t = AvailableConfigurations
                .Where(w => w.Item1.DeviceType == devID.DeviceType) //wylicz wszystkie dostępne dla typu urządzenia
                .OrderByDescending(d => d.Item1.DPVersion, new DefaultDPVersionComparer()); //posortuj wedlug wersji GMDeviceID.DPVersion malejąco

            int dpv;

            if (int.TryParse(devID.DPVersion, out dpv))
            {
                foreach (Tuple<GMDeviceID, Type> c in t)
                {
                    int pdpv;

                    if (int.TryParse(c.Item1.DPVersion, out pdpv) && pdpv <= dpv)
                    {
                        return c;
                    }
                }
            }
          
            return null;
        }

        public Tuple<GMDeviceID, Type>[] AvailableConfigurations
        {
            get { return m_AvailableConfigurations; }
            protected set
            {
                m_AvailableConfigurations = value;
                OnPropertyChanged("AvailableConfigurations");
            }
        }

        /// <summary>
        /// OnPropertyChanged is called on every set, with no equality check.
        /// </summary>
        public Tuple<GMDeviceID, IDeviceConfiguration> ActiveConfiguration
        {
            get { return m_ActiveConfiguration; }
            protected set { m_ActiveConfiguration = value; OnPropertyChanged("ActiveConfiguration"); }
        }

        private Tuple<GMDeviceID, Type>[] m_AvailableConfigurations;
    }

    
}
