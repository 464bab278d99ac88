/*
 * Slave for the standard object set that keeps a few derived values in that set current. It gives
 * the base class a request layer parsed as a request and a response layer. It can set the CLOCK
 * object from the system time every 500 ms. It folds written volume and energy offsets into their
 * counters, and copies the newest archive row into the last-time, last-volume and last-energy
 * objects whenever the archive changes. It also keeps the WDP_ARP object and the datagram
 * factory's acknowledge policy in step.
 */
using System;
using SmartGas.Objects;
using SmartGas.DatagramLayer;
using SmartGas.Common;
using System.ComponentModel;
using SmartGas.DatagramLayer.Datagrams;
using System.Timers;

namespace SmartGas {
	public class SlaveSmartGasStandardOBJs:SlaveSmartGas {
        System.Timers.Timer tm;
		/// <summary>
		/// Handlers are attached to obj, the same set the base class holds as Objects.
		/// </summary>
		public SlaveSmartGasStandardOBJs(bool autoClock, DatagramFactoryBase datagramFactory,AccLvl alvl , IAccessLevelService aSrv, StdObjSet obj, IAccessLvlActive act, ushort buffOut) : base(new ObjectLayer(false), new ObjectLayer(true), obj, alvl, aSrv, act, buffOut) {
            if (autoClock)
            {
                // AutoReset makes the 500 ms tick repeat, and Elapsed runs on a thread-pool
                // thread.
                tm = new System.Timers.Timer(500);
                tm.AutoReset = true;
                tm.Elapsed += new ElapsedEventHandler(tm_Elapsed);
                tm.Start();
            }
			obj.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.PropertyChanged += 
				new PropertyChangedEventHandler(COMMAND_VOLUME_OFFSET_PropertyChanged);
			obj.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.PropertyChanged += 
				new PropertyChangedEventHandler(COMMAND_ENERGY_OFFSET_PropertyChanged);
            obj.CountersUsageObjGroup.COUNTERS_ARCHIVE.PropertyChanged +=
                new PropertyChangedEventHandler(COUNTERS_ARCHIVE_PropertyChanged);
            if (datagramFactory != null)
            {
                // The value is copied from the factory before the handler is attached, so this
                // first assignment does not write back; later Value changes are pushed to the
                // factory.
                obj.ProtocolParamsGroup.WDP_ARP.Value=datagramFactory.AcknoledgePolicy;
                obj.ProtocolParamsGroup.WDP_ARP.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") datagramFactory.AcknoledgePolicy = obj.ProtocolParamsGroup.WDP_ARP.Value; };
            }
		}

        private void UNITS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                ObjSet.CountersUsageObjGroup.VOLUME.Value = ObjSet.CountersUsageObjGroup.VOLUME.Value;
				ObjSet.CountersUsageObjGroup.ENERGY.Value = ObjSet.CountersUsageObjGroup.ENERGY.Value;
				ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value = ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value;
				ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value = ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value;
            }
        }

        private void COUNTERS_ARCHIVE_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ObjSaved")
            {
                // Columns 0, 1 and 2 of the last row are read as DateTime, double and double, so
                // ObjSaved must hold at least one row.
                ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME.Value = 
                    (ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved[ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved.Count - 1][0] as ObjVal<DateTime>).Value;
				ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME.Value =
                    (ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved[ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved.Count - 1][1] as ObjVal<double>).Value;
				ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY.Value =
                    (ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved[ObjSet.CountersUsageObjGroup.COUNTERS_ARCHIVE.ObjSaved.Count - 1][2] as ObjVal<double>).Value;
            }
        }
        /// <summary>
        /// Writes the local time into CLOCK on every tick.
        /// </summary>
        void tm_Elapsed(object sender, ElapsedEventArgs e)            
        {
            ((StdObjSet)Objects).ClockObjGroup.CLOCK.Value = DateTime.Now;
        }
        public StdObjSet ObjSet { get { return Objects as StdObjSet; } }
		/// <summary>
		/// A non-zero offset is added to ENERGY, with the result floored at 0, and the offset is
		/// then reset to 0. That reset raises this handler again, which the != 0 test ignores.
		/// Example: ENERGY 10 with offset -15 gives 0, and with offset 5 gives 15.
		/// </summary>
		void COMMAND_ENERGY_OFFSET_PropertyChanged(object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "Value" && ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value != 0){
				if (ObjSet.CountersUsageObjGroup.ENERGY.Value + ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value < 0)
					ObjSet.CountersUsageObjGroup.ENERGY.Value = 0;
				else
					ObjSet.CountersUsageObjGroup.ENERGY.Value = ObjSet.CountersUsageObjGroup.ENERGY.Value + ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value;
                ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.Value = 0;
			}		
		}
		/// <summary>
		/// Same add, floor and reset rule for VOLUME and its offset.
		/// </summary>
		void COMMAND_VOLUME_OFFSET_PropertyChanged(object sender, PropertyChangedEventArgs e){
			if(e.PropertyName == "Value" && ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value != 0){
				if (ObjSet.CountersUsageObjGroup.VOLUME.Value + ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value < 0)
					ObjSet.CountersUsageObjGroup.VOLUME.Value = 0;
				else
					ObjSet.CountersUsageObjGroup.VOLUME.Value = ObjSet.CountersUsageObjGroup.VOLUME.Value + ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value;
				ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.Value = 0;
            }
		}
	}
}
