/*
 * Holds the state of an archive view: the receiver that fetches data, the time range and the read
 * configuration, each raising a change notification when set. Get fills ArchiveData through the
 * receiver, and GenerateRaport then writes that data as a CSV report to a stream, so Get must run
 * first.
 */
using System;
using System.Linq;
using System.IO;
using EvmeLix;
using SmartGas.Archive;
using SmartGas.WinForms.HelpersUC.Base;
using SmartGas.Tests.Raports;

namespace SmartGas.WinForms.Client
{
    public class ArchiveVM : NotificationBase, IDisposable
    {
        #region Fields
        private IDataArchiveReceiver dataArchiveReceiver;
        private DateTime m_StartTime;
        private ReadDataConfiguration m_Configuration;
        private DateTime m_StopTime;
        #endregion

        #region Properties
        private ArchiveData[] m_ArchiveData;
        public ArchiveData[] ArchiveData
        {
            get
            {
                return m_ArchiveData;
            }
            private set
            {
                m_ArchiveData = value;
                OnPropertyChanged("ArchiveData");
            }
        }
        public Boolean IsDaily { get; private set; }
        #endregion

        #region Constructor
        public ArchiveVM(IDataArchiveReceiver receiver, ReadDataConfiguration config, Boolean isDaily)
        {
            dataArchiveReceiver = receiver;
            IsDaily = isDaily;
            Configuration = config;
            // The range defaults to a fixed start and the current local time; the configuration is
            // set before the times.
            StartTime = new DateTime(2019, 1, 1, 0, 0, 0);
            StopTime = DateTime.Now;
        }

        public DateTime StartTime
        {
            get
            {
                return m_StartTime;
            }
            set
            {
                m_StartTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        public DateTime StopTime
        {
            get
            {
                return m_StopTime;
            }
            set
            {
                m_StopTime = value;
                OnPropertyChanged("StopTime");
            }
        }

        public ReadDataConfiguration Configuration
        {
            get
            {
                return m_Configuration;
            }
            set
            {
                m_Configuration = value;
                OnPropertyChanged("Configuration");
            }
        }

        #endregion

        public void Get()
        {
            // When the common object is in use, the local times are converted to UTC before the
            // request; otherwise they are passed as they are.
            if(Configuration.isCommonObjUsed)
                ArchiveData = dataArchiveReceiver.GetData(StartTime.ToUniversalTime(), StopTime.ToUniversalTime(), Configuration);
            else
                ArchiveData = dataArchiveReceiver.GetData(StartTime, StopTime, Configuration);
        }

        public void GenerateRaport(Stream fs, ArchivesRaportMode mode = ArchivesRaportMode.Full)
        {
            IClientRaport raport = null;
            // Modes other than Full and Simple leave raport null, so nothing is written to the
            // stream.
            if (mode == ArchivesRaportMode.Full)
                raport = new FullCsvArchiveRaport();
            else if(mode == ArchivesRaportMode.Simple)
                raport = new StandardCsvArchiveRaport();

            if (raport != null)
            {
                // OrderBy is a stable sort, so the second sort orders by RegistrationTime and
                // keeps Time order among rows with equal registration times.
                var sorted = ArchiveData.OrderBy(o => o.Time).ToArray();
                sorted = sorted.OrderBy(o => o.RegistrationTime).ToArray();
                raport.Generate(sorted, fs);
            }
        }

        public void Dispose()
        {
            // Clears the field directly, so no change notification is raised.
            m_ArchiveData = null;
        }
    }
}
