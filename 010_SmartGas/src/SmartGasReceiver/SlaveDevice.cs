/*
 * Answers incoming packets as a slave device. The constructor builds a SmartGasBase and a
 * SlaveSmartGasStandardOBJs over the same object set and access level, then subscribes to the
 * device's events. The Received handler is attached whenever the device reports a new PacketLayer,
 * and it is detached before disconnect and on Dispose. For each packet the handler sets the access
 * level from the packet and checks the encryption IV. It then lets Slave build the response bytes,
 * drops packets addressed to another serial number, and sends the answer with the request's
 * session id. Changes to the serial number are copied into the packet factory.
 */
using System;
using SmartGas;
using System.IO;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.PacketLayer;
using SmartGas.Helpers;
using SmartGas.Objects;
using NLog;

namespace SmartGasReceiver
{
    public class SlaveDevice : IDisposable
    {
        public SmartGasBase Device { get; private set; }
        public AccLvl AccessLevel { get; private set; }
        public String PrivateKey { get; set; }
        public Boolean SendAlwaysSN { get; set; }
        /// <summary>
        /// An encrypted request is carried out only when its IV is above the last one accepted
        /// (WPP_IV_IN); any other is answered, unencrypted, with WPP_IV_IN alone.
        /// </summary>
        public Boolean CheckIV { get; set; }
        public SlaveSmartGasStandardOBJs Slave { get; private set; }

        public event EventHandler BeforeAnswer;

        /// <summary>
        /// AccessLevel is one shared instance: PacketLayer_Received fills it for each packet and
        /// Slave holds the same object, so every response is built with that packet's level.
        /// </summary>
        public SlaveDevice(UInt16 bufout, StdObjSet objSet = null)
        {
            Device = new SmartGasBase(false, objSet, null);
            this.AccessLevel = new AccLvl((Device.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE));
            this.Slave = new SlaveSmartGasStandardOBJs(false, Device.FactoryDtg, AccessLevel, new AccessLevelService(Device.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS), Device.ObjSet, new AccessLevelActive(Device.ObjSet.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY), bufout);
            Device.BeforeDisconnect += new EventHandler(Device_BeforeDisconnect);
            Device.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Device_PropertyChanged);

            Device.ObjSet.InfoObjGroup.SERIAL_NBR.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(serialN_PropertyChanged);
        }

        void Device_BeforeDisconnect(object sender, EventArgs e)
        {
            if (Device.PacketLayer != null)
            {
                Device.PacketLayer.Received -= new EventHandler<DataRecArgs<IPacket>>(PacketLayer_Received);
            }
        }

        void Device_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PacketLayer")
            {

                // Subscribing here ties the handler to each new layer; a null layer leaves nothing
                // attached.
                if (Device.PacketLayer != null)
                {
                    Device.PacketLayer.Received += new EventHandler<DataRecArgs<IPacket>>(PacketLayer_Received);
                }
            }
        }

        void serialN_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Device.PacketFact.Serial = Device.ObjSet.InfoObjGroup.SERIAL_NBR.Value;
        }

        void PacketLayer_Received(object sender, DataRecArgs<IPacket> e)
        {
            // Resetting first means a packet without access-level data is not served at the
            // previous packet's level.
            AccessLevel.Reset();
            if (e.Data.AccessLevel.IsOn == true)
            {
                AccessLevel.Level = e.Data.AccessLevel.Level;
                AccessLevel.Password = e.Data.AccessLevel.Pass;
            }

            var ivIn = Device.ObjSet.ProtocolParamsGroup.WPP_IV_IN;
            // The first four bytes of the IV are read as an unsigned number in machine byte order,
            // even when encryption is off.
            uint iv = BitConverter.ToUInt32(e.Data.Encryption.IV, 0);
            // With CheckIV on and WPP_IV_IN at 10, an encrypted packet with IV 9 or 10 is refused.
            // One with IV 11 is accepted and stores 11, so the same IV arriving again is refused.
            // Unencrypted packets, or CheckIV off, never refuse and never change WPP_IV_IN.
            bool ivRefused = CheckIV && e.Data.Encryption.IsOn && iv <= ivIn.Value;
            if (CheckIV && e.Data.Encryption.IsOn && !ivRefused)
            {
                ivIn.Value = iv;
            }

            Byte[] toSend = null;
            try
            {
                // For a refused packet its own data is ignored, and a get of WPP_IV_IN is
                // processed in its place, so the answer reports the current IV.
                using (MemoryStream mss = new MemoryStream(ivRefused ? ivIn.PreapareGetRequest().GetBinary() : e.Data.Data))
                {
                    toSend = Slave.PreapareResponse(mss);
                }
            }
            catch (Exception ex)
            {
                // If building the response fails, the error is logged and toSend stays null, which
                // later falls back to echoing the request data.
                logger.Error(ex.Message);
            }

            // The serial check runs after Slave has processed the request, so a packet for another
            // serial number is still processed and only its answer is dropped.
            if (e.Data.SerialNumber.IsOn == true)
            {
                if (e.Data.SerialNumber.SerialNumber != Device.ObjSet.InfoObjGroup.SERIAL_NBR.Value)
                {
                    logger.Log(LogLevel.Warn, string.Format("Wiadomość nieprzetwarzana, zaadresowana do numeru fabrycznego: {0}, ustawiony: {1}", e.Data.SerialNumber.SerialNumber, Device.ObjSet.InfoObjGroup.SERIAL_NBR.Value));
                    return;
                }
            }

            if (BeforeAnswer != null)
            {
                BeforeAnswer.Invoke(null, EventArgs.Empty);
            }

            Device.PacketFact.PrivateKey = SmartGasHelpers.GetPrivateKey(PrivateKey);
            Device.PacketFact.Direction = false;

            // The autoincrement flag is saved and turned off so that the reply carries the
            // request's SESID. It is restored after sending.
            var tempVar = Device.PacketFact.AutoincrementSesid;
            Device.PacketFact.AutoincrementSesid = false;
            Device.PacketFact.Sesid = e.Data.SESID;
            Device.PacketFact.Seso = SESO.SC;
            // When there are no response bytes, the request data itself is sent back.
            if (toSend == null || toSend.Length == 0)
            {
                toSend = e.Data.Data;
            }

            var item = Device.PacketFact.Create(toSend);
            // The reply uses a serial number when the request did, or always when SendAlwaysSN is
            // set; encryption follows the request, unless its IV was refused.
            item.SerialNumber.IsOn = e.Data.SerialNumber.IsOn;
            if (this.SendAlwaysSN == true)
            {
                item.SerialNumber.IsOn = true;
            }

            item.SerialNumber.SerialNumber = Device.ObjSet.InfoObjGroup.SERIAL_NBR.Value;
            item.Encryption.IsOn = e.Data.Encryption.IsOn && !ivRefused;
            Device.PacketLayer.Send(item);

            Device.PacketFact.AutoincrementSesid = tempVar;
        }

        #region IDisposable Members

        /// <summary>
        /// These calls remove the same handlers that the constructor and Device_PropertyChanged
        /// added. Delegates compare by target and method, so new delegate instances still remove
        /// them.
        /// </summary>
        public void Dispose()
        {
            Device.BeforeDisconnect -= new EventHandler(Device_BeforeDisconnect);
            Device.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Device_PropertyChanged);

            Device.ObjSet.InfoObjGroup.SERIAL_NBR.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(serialN_PropertyChanged);
            if (Device.PacketLayer != null)
            {
                Device.PacketLayer.Received -= new EventHandler<DataRecArgs<IPacket>>(PacketLayer_Received);
            }
        }

        #endregion
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
