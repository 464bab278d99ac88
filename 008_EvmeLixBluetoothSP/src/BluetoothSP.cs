using EvmeLix;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace EvmeLix.BluetoothSP
{
    /// <summary>
    /// Komunikacja po bluetooth w trybie SPP.
    /// </summary>
    public class BluetoothSP : NotificationBase, ICommunication
    {
        /// <summary>
        /// Logger
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// parametry połączenia
        /// </summary>
        BluetoothClient bClient;
        /// <summary>
        /// Together with serviceClass this forms the endpoint Open connects to; the parsed address
        /// stays fixed for the whole life of the object.
        /// </summary>
        BluetoothAddress bAddress;
        Guid serviceClass = BluetoothService.SerialPort;

        /// <summary>
        /// kanał transmisji
        /// </summary>
        NetworkStream inOutStream;

        /// <summary>
        /// zdarzenie przerwania operacji blokujących(czytania ich zatrzymania)
        /// </summary>
        ManualResetEvent stopEv;

        /// <summary>
        /// odczyt przerwany zatrzymaniem, przejmowany przez następny Read, oraz jego bufor
        /// </summary>
        IAsyncResult pendingRead;
        byte[] readBuffer;
        int readOffset, readCount;

        public BluetoothSP(string bluetoothDevAddress, string pin, ManualResetEvent stopEvent)
        {        
            // A malformed address makes Parse throw here, so the object is never built with an
            // unusable address.
            bAddress = BluetoothAddress.Parse(bluetoothDevAddress);
            bClient = new BluetoothClient();
            stopEv = stopEvent;
            Pin = pin;
        }

        /// <summary>
        /// Pin urządzenia Bluetooth
        /// </summary>
        public string Pin { get; private set; }

        /// <summary>
        /// Informacje o medium
        /// </summary>
        public string Info
        {
            get
            {
                return "Bluetooth SPP address:" + bAddress.ToString();
            }
        }

        /// <summary>
        ///Medium jest otwarte
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return bClient != null && bClient.Connected;
            }
        }

        /// <summary>
        /// Informacja o tym czy jakaś operacja odczytu nie została przerwana
        /// </summary>
        public bool IsReading
        {
            // Always false: Read and Write block the caller until they finish or stop is
            // signalled, so no operation is left pending between calls.
            get { return false; }
        }

        /// <summary>
        /// Informacja o tym czy jakaś operacja zapisu nie została przerwana
        /// </summary>
        public bool IsWriting
        {
            get { return false; }
        }
        /// <summary>
        /// Maksymalny czas oczekiwania na odczyt z medium(w ms)
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return inOutStream.ReadTimeout;
            }
            set
            {
                inOutStream.ReadTimeout = value;
                OnPropertyChanged("ReadTimeout");
            }
        }


        /// <summary>
        /// Maksymalny czas oczekiwania na zapis do medium (w ms)
        /// </summary>
        public int WriteTimeout
        {
            get
            {
                return inOutStream.WriteTimeout;
            }
            set
            {
                inOutStream.WriteTimeout = value;
                OnPropertyChanged("WriteTimeout");
            }
        }

        /// <summary>
        /// Wywoła zdarzenie zmiany danych na łączu
        /// </summary>
        /// <param name="data"></param>
        protected void OnDataChanged(DataAllArg data)
        {
            var h = DataChanged;

            if (h != null)
                h(this, data);
        }

        /// <summary>
        /// Wywoła zdarzenie odebrania danych z łącza
        /// </summary>
        /// <param name="data"></param>
        protected void OnDataReceived(DataArg data)
        {
            var h = DataReceived;

            if (h != null)
                h(this, data);
        }

        /// <summary>
        /// Wywoła zdarzenie wysłania danych na łącze
        /// </summary>
        /// <param name="data"></param>
        protected void OnDataSent(DataArg data)
        {
            var h = DataSended;

            if (h != null)
                h(this, data);
        }

        /// <summary>
        /// Zdarzenie wykonuje się gdy data strumienia się zmienią
        /// </summary>
        public event EventHandler<DataAllArg> DataChanged;

        /// <summary>
        /// Zdarzenie wykonuje się gdy data strumienia się zmienią
        /// </summary>
        public event EventHandler<DataArg> DataReceived;

        /// <summary>
        /// Zdarzenie wykonuje się gdy data strumienia się zmienią
        /// </summary>
        public event EventHandler<DataArg> DataSended;

        /// <summary>
        /// Czyszczenie buforów medium
        /// </summary>
        public void ClearInBuffer()
        {
            // Pending received bytes are read and dropped, as the socket channels do.
            Read();
        }
        /// <summary>
        /// Zamyka medium
        /// </summary>
        public void Close()
        {
            Dispose();
            logger.Info("Zakonczono polaczenie bluetooth");
        }

        /// <summary>
        /// Konfiguracja medium
        /// </summary>
        /// <param name="settings"></param>
        public void Configure(object settings)
        {
        }

        /// <summary>
        ///Zwolnienie zasobow
        /// </summary>
        public void Dispose()
        {
            if (inOutStream != null) { inOutStream.Dispose(); }
            pendingRead = null;
            if (bClient != null && bClient.Connected) 
            { 
                bClient.Close(); 
            }
            // Dispose is called even when the client was never connected; after it, IsOpen stays
            // false until Open creates a new client.
            bClient.Dispose();
            inOutStream = null;
            OnPropertyChanged("IsOpen");
            OnPropertyChanged("Info");
        }

        /// <summary>
        /// Powoduje wysłanie bufora nadawczego medium
        /// </summary>
        public void FlushBuffers()
        {
            inOutStream.Flush();
        }

        /// <summary>
        /// Pobiera konfigurację medium
        /// </summary>
        /// <returns>obiekt z konfiguracją</returns>
        public object GetConfig()
        {
            return null;
        }

        /// <summary>
        /// Otwiera medium
        /// </summary>
        public bool Open()
        {
            try
            {
     
                // A previous client is disposed before a new one is created, so Open can be called
                // again after Close or a failed attempt; errors from that disposal are ignored.
                if (bClient != null)
                {
                    try
                    {
                        bClient.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }

                BluetoothEndPoint bep = new BluetoothEndPoint(bAddress, serviceClass);
                bClient = new BluetoothClient();
                bClient.SetPin(Pin);
                // The connect is started asynchronously and polled so the stop signal can abort
                // it; a plain Connect call would block until the stack gives up.
                IAsyncResult result = bClient.BeginConnect(bep, null, null);

                while (!result.IsCompleted)
                {
                    // WaitOne(0) only tests the signal without waiting; the event is never reset
                    // here, so once set it keeps aborting every later Open, Read and Write until
                    // the owner resets it.
                    if (stopEv != null && stopEv.WaitOne(0, false))
                    {
                        bClient.Close();
                        OnPropertyChanged("IsOpen");
                        OnPropertyChanged("Info");
                        return false;
                    }

                    // A 1 ms sleep keeps the poll from spinning a core while the connect is
                    // pending.
                    Thread.Sleep(1);
                }


                // If stop was signalled just as the connect completed, EndConnect is skipped and
                // the outcome is decided only by bClient.Connected below.
                if (stopEv == null || !stopEv.WaitOne(0, false))
                {
                    if (bClient.Connected)
                    {
                        bClient.EndConnect(result);
                    }
                    else
                    {
                        // EndConnect is still called on failure so the pending operation is
                        // finished; it may throw the connect error, which the outer catch logs
                        // before returning false.
                        bClient.EndConnect(result);
                        bClient.Close();
                        OnPropertyChanged("IsOpen");
                        OnPropertyChanged("Info");
                        return false;
                    }
                }

                if (bClient.Connected)
                {
                    // The stream exists only after a successful connect; ReadTimeout,
                    // WriteTimeout, Flush, Read and Write all dereference it and throw if Open has
                    // not succeeded.
                    inOutStream = bClient.GetStream();
                    pendingRead = null;
                    logger.Info("Otwarto polaczenie bluetooth");
                }

                return bClient.Connected;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return false;
            }
            finally
            {
                // Both properties are raised on every exit path, including the early returns, so
                // bound views always refresh after an attempt.
                OnPropertyChanged("IsOpen");
                OnPropertyChanged("Info");
            }
        }

        /// <summary>
        /// odczytuje całość dostępnych z medium danych
        /// </summary>
        /// <returns>tablica odczytanych danych</returns>
        public byte[] Read()
        {
            // With no data pending this returns an empty array at once instead of blocking.
            if ((pendingRead != null && pendingRead.IsCompleted) || inOutStream.DataAvailable)
            {
                // The buffer is sized from the bytes the client reports as available (or asked by
                // a read taken up), and the result is trimmed to what was actually read, e.g. 10
                // available but 6 read gives a 6-byte array.
                byte[] buf = new byte[pendingRead != null ? readCount : bClient.Available];
                int bytesRead = Read(buf, 0, buf.Length);
                return new List<byte>(buf).GetRange(0, bytesRead).ToArray();
            }
            else
                return new byte[0];
        }

        /// <summary>
        /// Odczyt z medium (w trybie blokującym): maksymalny czas oczekiwania ustawia ReadTimeout.
        /// TimeoutException w przypadku upłynięcia czasu oczekiwania i nie odczytania danych
        /// </summary>
        /// <param name="buffer">bufor na dane</param>
        /// <param name="offset">index od którego są wpisywane dane</param>
        /// <param name="count">maksymalna ilość bajtów do odczytania</param>
        /// <returns></returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            //rozpoczecie operacji asynchronicznej albo przejęcie odczytu przerwanego zatrzymaniem
            IAsyncResult result = pendingRead;
            pendingRead = null;
            if (result == null)
            {
                result = inOutStream.BeginRead(buffer, offset, count, null, null);
                readBuffer = buffer; readOffset = offset; readCount = count;
            }

            while (!result.IsCompleted)
            {
                // If stop is signalled mid-read, 0 is returned and the begun read is kept, so the
                // next Read takes up the bytes it gets; a caller cannot tell this apart from an
                // empty read.
                if (stopEv != null && stopEv.WaitOne(0, false))
                {
                    pendingRead = result;
                    return 0;
                }

                Thread.Sleep(1);
            }

            int n = 0;

            // EndRead is skipped once stop is set, so n stays 0, no events are raised and the read
            // is kept for the next Read.
            if (stopEv == null || !stopEv.WaitOne(0, false))
            {
                n = Math.Min(inOutStream.EndRead(result), count);
                Array.Copy(readBuffer, readOffset, buffer, offset, n);
            }
            else
            {
                pendingRead = result;
            }

            if (n > 0)
            {
                // Only the n bytes written at offset are copied, so subscribers never see stale
                // buffer contents, e.g. offset 4 and n 3 gives buffer[4..6].
                byte[] arr = new List<byte>(buffer).GetRange(offset, n).ToArray();

                //wyślij informację o danych odebranych
                OnDataReceived(new DataArg(arr));
                OnDataChanged(new DataAllArg(arr, DataDirection.Received));
            }

            return n;
        }
        /// <summary>
        /// Zapis do medium (w trybie blokującym): maksymalny czas oczekiwania ustawia WriteTimeout.
        /// TimeoutException w przypadku upłynięcia czasu oczekiwania i nie zapisania danych
        /// </summary>
        /// <param name="data">dane do zapisu</param>
        public void Write(byte[] data)
        {
            Write(data, 0, data.Length);
        }

        /// <summary>
        /// Zapis do medium (w trybie blokującym): maksymalny czas oczekiwania ustawia WriteTimeout.
        /// TimeoutException w przypadku upłynięcia czasu oczekiwania i nie zapisania danych
        /// </summary>
        /// <param name="data">dane do zapisu</param>
        /// <param name="offset">index od którego są odczytywane dane</param>
        /// <param name="count">ilość bajtów danych do zapisu</param>
        public void Write(byte[] data, int offset, int count)
        {
            //rozpoczecie operacji asynchronicznej
            IAsyncResult result = inOutStream.BeginWrite(data, offset, count, null, null);

            while (!result.IsCompleted)
            {
                if (stopEv != null && stopEv.WaitOne(0, false))
                {
                    // On stop the method returns without raising the sent events, so subscribers
                    // see nothing for an interrupted write.
                    return;
                }

                Thread.Sleep(1);
            }

            //zakonczenie operacji 
            if (stopEv == null || !stopEv.WaitOne(0, false))
            {
                // EndWrite surfaces any write error or timeout as an exception to the caller.
                inOutStream.EndWrite(result);
            }
            //wyślij bufor z danymi
            inOutStream.Flush();

            //wyślij informację o danych wysłąnych
            OnDataSent(new DataArg(data));
            // The whole data array is reported, not just the offset/count slice, so a
            // partial-range write reports more bytes than were sent.
            OnDataChanged(new DataAllArg(data, DataDirection.Sended));
        }
    }
}
