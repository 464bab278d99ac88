using System;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Presents a separate IDataSender and IDataReceiver as one ICommunication. After Open, bytes
    /// reported by the receiver are raised as DataReceived and bytes reported by the sender as
    /// DataSended, and each is also raised as DataChanged with its direction. Read returns null or
    /// 0 and Write discards its input, so data reaches listeners only through the wrapped objects'
    /// events.
    /// </summary>
    public class TempComm : NotificationBase, ICommunication
    {
        IDataReceiver dRec;
        IDataSender dSnd;

        public TempComm(IDataSender s, IDataReceiver dr)
        {
            dSnd = s;
            dRec = dr;
            Info = "";
        }

        public string Info { get; set; }
        public bool IsOpen { get; set; }
        public bool IsReading { get; set; }
        public bool IsWriting { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public event EventHandler<DataAllArg> DataChanged;
        public event EventHandler<DataArg> DataReceived;
        public event EventHandler<DataArg> DataSended;

        /// <summary>
        /// DataReceived is raised before DataChanged, and both events get the same array.
        /// </summary>
        private void SetDataRead(byte[] data)
        {
            DataReceived?.Invoke(this, new DataArg(data));
            DataChanged?.Invoke(this, new DataAllArg(data, DataDirection.Received));
        }
        private void SetDataWrite(byte[] data)
        {
            DataSended?.Invoke(this, new DataArg(data));
            DataChanged?.Invoke(this, new DataAllArg(data, DataDirection.Sended));
        }

        public void ClearInBuffer()
        {
        }

        /// <summary>
        /// Detaching handlers that were never attached has no effect, so Close is harmless before
        /// Open.
        /// </summary>
        public void Close()
        {
            dSnd.DataSent -= DSnd_DataSent;
            dRec.DataReceived -= DRec_DataReceived;
            IsOpen = false;
        }

        private void DRec_DataReceived(object sender, EventArgs<byte[]> e)
        {
            SetDataRead(e.Data);
        }

        private void DSnd_DataSent(object sender, EventArgs<byte[]> e)
        {
            SetDataWrite(e.Data);
        }

        public void Configure(object settings)
        {
        }

        /// <summary>
        /// Only closes; the wrapped sender and receiver are not disposed.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        public void FlushBuffers()
        {
        }

        public object GetConfig()
        {
            return null;
        }

        /// <summary>
        /// Handlers are attached only on the first transition to open, so repeated Open calls do
        /// not attach them twice. The result is always true.
        /// </summary>
        public bool Open()
        {
            if (!IsOpen)
            {
                IsOpen = true;
                dSnd.DataSent += DSnd_DataSent;
                dRec.DataReceived += DRec_DataReceived;
            }
            return IsOpen;
        }

        public byte[] Read()
        {
            return null;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return 0;
        }

        public void Write(byte[] data)
        {

        }

        public void Write(byte[] data, int offset, int count)
        {

        }
    }
}
