/*
 * Keeps a running estimate of a device's clock alongside the computer clock and publishes both
 * through change-notifying properties. Each new CLOCK value stores its gap from the computer's
 * current UTC. Every 500 ms, a timer adds that gap to the computer's UTC to get device UTC, then
 * shifts the result by the device time-zone offset to get device local time. The gap is shared
 * between both handlers under one lock, and Dispose detaches both.
 */
using System;
using EvmeLix;
using System.ComponentModel;
using System.Timers;
using SmartGas.Objects;

namespace SmartGas
{
    public class SmartGasTimeNotification : NotificationBase, IDisposable
    {
        System.Timers.Timer m_Timer;
        ClockObjGroup clckGrp;

        DateTime m_ComputerTime;
        DateTime m_DeviceTimeUTC;
        DateTimeOffset m_DeviceTimeLocal;

        /// <summary>
        /// Stays zero until the first CLOCK value arrives, so until then device UTC equals computer
        /// UTC.
        /// </summary>
        TimeSpan timeDiff = new TimeSpan();

        /// <summary>
        /// Guards timeDiff, which the CLOCK handler writes and timer callbacks on pool threads
        /// read.
        /// </summary>
        object lockObj = new object();


        public SmartGasTimeNotification(ClockObjGroup clockGroup)
        {
            clckGrp = clockGroup;

            clockGroup.CLOCK.PropertyChanged += CLOCK_PropertyChanged;

            m_Timer = new System.Timers.Timer(500);
            m_Timer.AutoReset = true;
            m_Timer.Elapsed += M_Timer_Elapsed;
            m_Timer.Start();
        }
 

        // When receiving a fresher CLOCK, update the device vs computer UTC diff.
        private void CLOCK_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                lock (lockObj)
                {
                    // Example: CLOCK reads 12:00:05 while computer UTC is 12:00:00, so every later
                    // tick adds +5 s.
                    timeDiff = clckGrp.CLOCK.Value - DateTime.UtcNow;
                }
            }
        }


        public static TimeSpan GetTimeOffset(ClockObjGroup clckGrp)
        {            
            sbyte low = clckGrp.TIME_ZONE_OFFSET.Value;
            sbyte winter = clckGrp.TIME_ZONE_OFFSET_WINTER.Value;
            sbyte summer = clckGrp.TIME_ZONE_OFFSET_SUMMER.Value;

            int offsetInMinutes = 0;
            // Offsets count 15-minute steps, and 127 or -128 select the winter or summer field
            // instead. Example: low 8 gives 120 minutes, and low 127 with winter 4 gives 60.
            if (low == 127)
            {
                offsetInMinutes = 15 * winter;
            }
            else if (low == -128)
            {
                offsetInMinutes = 15 * summer;
            }
            else
            {
                offsetInMinutes = 15 * low;
            }

            return TimeSpan.FromMinutes(offsetInMinutes);
        }

        public static DateTimeOffset GetDeviceLocalTime(DateTime deviceUTC, ClockObjGroup clckGrp)
        {
            
            // The timer passes a value with Kind Utc, so this cast keeps the instant at offset
            // zero and ToOffset only changes the wall-clock reading.
            DateTimeOffset timeDevice = (DateTimeOffset)deviceUTC;
            timeDevice = timeDevice.ToOffset(GetTimeOffset(clckGrp));
            return timeDevice;
        }

        public static DateTimeOffset GetDeviceLocalTime(DateTime deviceUTC, sbyte offsetIn15mins)
        {

            DateTimeOffset timeDevice = (DateTimeOffset)deviceUTC;
            // ToOffset rejects offsets beyond 14 hours, so a value outside -56..56 throws.
            timeDevice = timeDevice.ToOffset(TimeSpan.FromMinutes(15 * offsetIn15mins));
            return timeDevice;
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Elapsed -= M_Timer_Elapsed;
            m_Timer.Dispose();
            clckGrp.CLOCK.PropertyChanged -= CLOCK_PropertyChanged;
        }

        private void M_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // No SynchronizingObject is set, so this runs on a pool thread and the notifications
            // below are raised there.
            DateTime curComputerTime = DateTime.Now;
            DateTime curDeviceTime = curComputerTime.ToUniversalTime();

            lock (lockObj)
            {
                curDeviceTime = curDeviceTime.Add(timeDiff);
            }

            ComputerTime = curComputerTime;
            DeviceTimeUTC = curDeviceTime;

            DeviceTimeLocal =  GetDeviceLocalTime(curDeviceTime, clckGrp);
        }


        public DateTime ComputerTime
        {
            get
            {
                return m_ComputerTime;
            }
            private set
            {
                m_ComputerTime = value;
                OnPropertyChanged("ComputerTime");
            }
        }

        // Device UTC Time
        public DateTime DeviceTimeUTC
        {
            get
            {
                return m_DeviceTimeUTC;
            }
            private set
            {
                m_DeviceTimeUTC = value;
                OnPropertyChanged("DeviceTimeUTC");                 
            }
        }

        // Device Local Time
        public DateTimeOffset DeviceTimeLocal
        {
            get
            {
                return m_DeviceTimeLocal;
            }
            private set
            {
                m_DeviceTimeLocal = value;
                OnPropertyChanged("DeviceTimeLocal");
            }
        }
    }
}
