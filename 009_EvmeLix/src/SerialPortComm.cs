using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using NLog;

namespace EvmeLix.SerialPort
{
    /// <summary>
    /// Kanał komunikacyjny na porcie szeregowym. Bajty z portu odbiera własny wątek do bufora
    /// (Mono nie wywołuje SerialPort.DataReceived); Read oddaje je wywołującemu i wtedy, tak jak
    /// kanały gniazd, wywołuje DataReceived i DataChanged.
    /// </summary>
    internal class SerialPortComm : NotificationBase, ICommunication
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        protected SerialPortSettings settings;
        protected ManualResetEvent stopEv;
        protected System.IO.Ports.SerialPort port;
        protected object lockObj = new object();

        readonly List<byte> inBuffer = new List<byte>();
        readonly AutoResetEvent dataArrived = new AutoResetEvent(false);
        Thread readThread;
        volatile bool readRun;
        bool m_IsReading, m_IsWriting;
        int readTimeout, writeTimeout;

        public SerialPortComm(SerialPortSettings cfg, ManualResetEvent stopEvent)
        {
            settings = cfg;
            stopEv = stopEvent;
            readTimeout = cfg.ReadTimeout;
            writeTimeout = cfg.WriteTimeout;
        }

        public string Info
        {
            get { return settings.ToString(); }
        }

        public bool IsOpen
        {
            get { return port != null && port.IsOpen; }
        }

        public bool IsReading
        {
            get { return m_IsReading; }
            private set { m_IsReading = value; OnPropertyChanged("IsReading"); }
        }

        public bool IsWriting
        {
            get { return m_IsWriting; }
            private set { m_IsWriting = value; OnPropertyChanged("IsWriting"); }
        }

        public int ReadTimeout
        {
            get { return readTimeout; }
            set { readTimeout = value; OnPropertyChanged("ReadTimeout"); }
        }

        public int WriteTimeout
        {
            get { return writeTimeout; }
            set
            {
                writeTimeout = value;
                if (port != null)
                    port.WriteTimeout = value;
                OnPropertyChanged("WriteTimeout");
            }
        }

        public event EventHandler<DataArg> DataReceived;
        public event EventHandler<DataArg> DataSended;
        public event EventHandler<DataAllArg> DataChanged;

        public void Configure(object cfg)
        {
            if (cfg is SerialPortSettings)
                settings = (SerialPortSettings)cfg;
        }

        public object GetConfig()
        {
            return settings;
        }

        public virtual bool Open()
        {
            lock (lockObj)
            {
                try
                {
                    if (IsOpen)
                        return true;

                    port = new System.IO.Ports.SerialPort(settings.PortName, settings.Baud, settings.Parity, settings.DataBits, settings.StopBits);
                    port.Handshake = settings.Handshake;
                    port.DtrEnable = settings.DTR;
                    port.RtsEnable = settings.RTS;
                    port.WriteTimeout = writeTimeout;
                    // The reading thread waits at most this long, so Close ends it quickly.
                    port.ReadTimeout = 200;
                    port.Open();

                    lock (inBuffer)
                        inBuffer.Clear();
                    readRun = true;
                    readThread = new Thread(ReadLoop) { IsBackground = true, Name = "SerialPortComm " + settings.PortName };
                    readThread.Start();
                    logger.Info("Otwarto port " + settings.PortName);
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(settings.PortName + ": " + ex.Message);
                    port = null;
                    return false;
                }
                finally
                {
                    OnPropertyChanged("IsOpen");
                    OnPropertyChanged("Info");
                }
            }
        }

        public virtual void Close()
        {
            lock (lockObj)
            {
                readRun = false;
                try
                {
                    if (port != null)
                        port.Close();
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
                if (readThread != null && readThread != Thread.CurrentThread)
                    readThread.Join(1000);
                readThread = null;
                port = null;
                OnPropertyChanged("IsOpen");
                OnPropertyChanged("Info");
            }
        }

        public void Dispose()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        void ReadLoop()
        {
            byte[] buf = new byte[4096];
            while (readRun)
            {
                try
                {
                    int n = port.BaseStream.Read(buf, 0, buf.Length);
                    if (n > 0)
                    {
                        lock (inBuffer)
                            inBuffer.AddRange(new ArraySegment<byte>(buf, 0, n));
                        dataArrived.Set();
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (Exception ex)
                {
                    if (readRun)
                    {
                        logger.Error(ex.Message);
                        Thread.Sleep(50);
                    }
                }
            }
        }

        bool Stopped
        {
            get { return stopEv != null && stopEv.WaitOne(0, false); }
        }

        /// <summary>
        /// Zabiera z bufora co najwyżej count bajtów i zgłasza je zdarzeniami.
        /// </summary>
        byte[] Take(int count)
        {
            byte[] data;
            lock (inBuffer)
            {
                data = inBuffer.GetRange(0, Math.Min(count, inBuffer.Count)).ToArray();
                inBuffer.RemoveRange(0, data.Length);
            }
            if (data.Length > 0)
            {
                DataReceived?.Invoke(this, new DataArg(data));
                DataChanged?.Invoke(this, new DataAllArg(data, DataDirection.Received));
            }
            return data;
        }

        /// <summary>
        /// Odczytuje wszystko, co już odebrano (bez czekania).
        /// </summary>
        public byte[] Read()
        {
            return Take(int.MaxValue);
        }

        /// <summary>
        /// Czeka na dane najwyżej ReadTimeout ms (lub do sygnału stopu); 0 gdy nic nie przyszło.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            IsReading = true;
            try
            {
                DateTime end = DateTime.Now.AddMilliseconds(readTimeout);
                while (true)
                {
                    lock (inBuffer)
                        if (inBuffer.Count > 0)
                            break;
                    if (Stopped || !IsOpen || DateTime.Now >= end)
                        return 0;
                    dataArrived.WaitOne(10, false);
                }
                byte[] data = Take(count);
                Array.Copy(data, 0, buffer, offset, data.Length);
                return data.Length;
            }
            finally
            {
                IsReading = false;
            }
        }

        public void Write(byte[] data)
        {
            Write(data, 0, data.Length);
        }

        public void Write(byte[] data, int offset, int count)
        {
            if (Stopped)
                return;
            IsWriting = true;
            try
            {
                port.Write(data, offset, count);
                byte[] sent = new byte[count];
                Array.Copy(data, offset, sent, 0, count);
                DataSended?.Invoke(this, new DataArg(sent));
                DataChanged?.Invoke(this, new DataAllArg(sent, DataDirection.Sended));
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            finally
            {
                IsWriting = false;
            }
        }

        public void ClearInBuffer()
        {
            lock (inBuffer)
                inBuffer.Clear();
            try
            {
                if (IsOpen)
                    port.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        public void FlushBuffers()
        {
            ClearInBuffer();
            try
            {
                if (IsOpen)
                    port.DiscardOutBuffer();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
    }
}
