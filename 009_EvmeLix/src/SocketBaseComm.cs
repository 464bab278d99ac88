/*
 * Base for socket-backed ICommunication channels; subclasses create, open and close m_Socket, and
 * this class does the I/O. Write, both Reads, the buffer clears and Dispose run under lockObj.
 * Each starts an asynchronous socket call and polls it every millisecond so the shared stop event
 * can abort it, closing the socket when it does. Failures are logged and swallowed, so writes
 * return silently and reads return 0 or an empty array. Finished transfers raise DataSended or
 * DataReceived plus DataChanged, and IsReading/IsWriting changes raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using NLog;

namespace EvmeLix
{
   internal abstract class SocketBaseComm : NotificationBase, ICommunication
    {
       static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
       
       protected string m_IP;
       protected int m_Port;
       bool m_IsWriting;
       bool m_IsReading;
       /// <summary>
       /// Stop event shared with the caller; once set, pending socket calls are abandoned and the
       /// socket closed.
       /// </summary>
       protected ManualResetEvent stopEv;

       /// <summary>
       /// Protected so subclasses' Open and Close take the same lock as the I/O here.
       /// </summary>
       protected object lockObj = new object();

       /// <summary>
       /// tworzy abstrakcyjne polaczenie poprzez socket
       /// </summary>
       protected SocketBaseComm(string ip, int port, ManualResetEvent stopEvent)
       {
           stopEv = stopEvent;
           m_IP = ip;
           m_Port = port;
       }

       protected Socket m_Socket;

       protected abstract Socket CreateSocket();

        #region ICommunication Members

       public virtual void Configure(object settings)
       {         
          
       }

       public virtual object GetConfig()
       {
           return null;
       }

       /// <summary>
       /// sprawdza czy socket jest polaczony
       /// </summary>
       public virtual bool IsOpen
       {
           // Connected reflects the socket as of its last operation; an exception while reading it
           // is logged and reported as closed.
           get
           {
               if (m_Socket != null)
               {
                   bool res = false;
                   try
                   {
                       res = m_Socket.Connected;
                   }
                   catch (Exception ex)
                   {
                       logger.Error(ex.Message);
                   }
                   return res;

               }
               else
                   return false;
           }
       }

        /// <summary>
        /// zapisuje dane do socketa
        /// </summary>
       public void Write(byte[] data)
       {
           Write(data, 0, data.Length);
       }


       public void Write(byte[] data, int offset, int count)
       {
           lock (lockObj)
           {
               IsWriting = true;
               try
               {

                   // Copying the range first means a bad offset or count throws here and is
                   // caught, before anything is sent.
                   byte[] temp = (new List<byte>(data)).GetRange(offset, count).ToArray();

                     if (stopEv!=null && stopEv.WaitOne(0,false))
                    {
                    IsWriting = false;
                    return;
                    }

                   // With no socket or no connection nothing is sent and no event fires.
                   if (m_Socket != null && m_Socket.Connected)
                   {               
                           IAsyncResult res = m_Socket.BeginSend(temp, 0, temp.Length, SocketFlags.None, null, null);
                           while (!res.IsCompleted)
                           {
                               if (stopEv!=null && stopEv.WaitOne(0,false))
                               {
                                   // Stopping mid-send closes the socket, so the channel has to be
                                   // opened again afterwards.
                                   m_Socket.Close();
                                   IsWriting = false;
                                   return;
                               }
                               Thread.Sleep(1);
                           }
                          if (!(stopEv!=null && stopEv.WaitOne(0,false)))
                           {
                               m_Socket.EndSend(res);
                               IsWriting = false;
                               // The events carry the whole data array given to the method, not
                               // only the offset/count range.
                               OnDataSended(data);
                               OnDataChanged(DataDirection.Sended, data);
                           }
                       }

               IsWriting = false;
               }           
                catch (Exception ex)
               {
                    logger.Error(ex.Message); 
                   IsWriting = false;
               }
               
           }
       }

        /// <summary>
        /// odczytuje dane
        /// </summary>
       public int Read(byte[] buffer, int offset, int count)
       {
           lock (lockObj)
           {
               IsReading = true;
               try
               {
                   // m_Socket is not checked for null here; that and any socket error end in the
                   // catch, which returns 0.
                   IAsyncResult res = m_Socket.BeginReceive(buffer, offset, count, SocketFlags.None, null, null);
                   while (!res.IsCompleted)
                   {
                       if (stopEv!=null && stopEv.WaitOne(0,false))
                       {
                           m_Socket.Close();
                           m_Socket.EndReceive(res);
                           IsReading = false;
                           return 0;
                       }
                       Thread.Sleep(1);
                   }
                  int res2 = m_Socket.EndReceive(res);
                           
                  // Only the res2 bytes received from offset are reported in the events.
                  byte[] temp = (new List<byte>(buffer)).GetRange(offset, res2).ToArray();
                  OnDataReceived(temp);
                  OnDataChanged(DataDirection.Received, temp);
                   IsReading = false;
                   return res2;
               }
                     catch (Exception ex)
               {
                   logger.Error(ex.Message); 
                   IsReading = false;
                   return 0;
               }
           }

       }
        /// <summary>
        /// odczytuje bufer
        /// </summary>
       public byte[] Read()
       {
           lock (lockObj)
           {
               IsReading = true;
               try
               {
                   if (m_Socket != null && m_Socket.Connected)
                   {
                       // Takes exactly the bytes already buffered, so it does not wait for new
                       // data; with none it returns a zero-length array, which ReceiveAnswer polls
                       // for.
                       int count = m_Socket.Available;
                       byte[] buffer = new byte[count];
                       if (count > 0)
                       {
                           IAsyncResult res = m_Socket.BeginReceive(buffer, 0, count, SocketFlags.None, null, null);
                           while (!res.IsCompleted)
                           {
                               if (stopEv!=null && stopEv.WaitOne(0,false))
                               {
                                   // A stop during the receive closes the socket and returns no
                                   // data.
                                   m_Socket.Close();                              
                                   IsReading = false;
                                   return new byte[0];
                               }
                               Thread.Sleep(1);
                           }                         
                         if(!(stopEv!=null && stopEv.WaitOne(0,false)))
                               m_Socket.EndReceive(res);
                           OnDataReceived(buffer);
                           OnDataChanged(DataDirection.Received, buffer);
                           IsReading = false;
                           return buffer;
                       }
                   }
                   IsReading = false;
                   return new byte[0];
               }
               catch (Exception ex)
               {
                   logger.Error(ex.Message); 
                   IsReading = false;
                   return new byte[0];
               }
           }
       }

        /// <summary>
        /// zdarzenie odebrania danych
        /// </summary>
       public event EventHandler<DataArg> DataReceived;


       protected void OnDataReceived(byte[] data)
       {
           if (DataReceived != null)
               DataReceived(this, new DataArg(data));
       }

       /// <summary>
       /// zdarzenie wyslania danych
       /// </summary>
       public event EventHandler<DataArg> DataSended;

       protected void OnDataSended(byte[] data)
       {
           if (DataSended != null)
               DataSended(this, new DataArg(data));
       }

       public bool IsWriting
       {
           get
           {
               return m_IsWriting;
           }
           private set
           {
               m_IsWriting = value;
               OnPropertyChanged("IsWriting");
           }
       }

       public bool IsReading
       {
           get
           {
               return m_IsReading;
           }
           // Unlike IsWriting, this setter is public.
           set
           {
               m_IsReading = value;
               OnPropertyChanged("IsReading");
           }
       }

       public int ReadTimeout
       {
           get
           {
               // Both timeout properties read and write m_Socket directly, so they need a created
               // socket.
               return m_Socket.ReceiveTimeout;
           }
           set
           {
               m_Socket.ReceiveTimeout = value;
           }
       }

       public int WriteTimeout
       {
           get {
               return m_Socket.SendTimeout;
           }
           set {
               m_Socket.SendTimeout = value;
                }
       }

        #endregion

       #region IDataTransferLite Members

        /// <summary>
        /// Czyści bufor "wejściowy"
        /// </summary>
       public void ClearInBuffer()
       {
           lock (lockObj)
           {
               try
               {
                   // Drops only what is buffered at this moment by calling Read, which also raises
                   // DataReceived for the dropped bytes; the nested lock in Read re-enters the
                   // lock already held.
                   if (m_Socket != null && m_Socket.Connected)
                   {
                       Read();
                   }
               }
               catch (Exception ex)
               {
                   logger.Error(ex.Message); 
               }

           }
       }

       public event EventHandler<DataAllArg> DataChanged;


        /// <summary>
        /// Czyści wszystkie bufory (nadawania i odbioru w przypadku portu szeregowego)
        /// </summary>
       public void FlushBuffers()
       {
           lock (lockObj)
           {
               try
               {
                   // Same as ClearInBuffer: pending input is read and discarded.
                   if (m_Socket != null && m_Socket.Connected)
                   {
                       Read();
                   }
               }
               catch (Exception ex)
               {
                   logger.Error(ex.Message); 
               }

           }
       }

       public void Dispose()
       {
           lock (lockObj)
           {
               try
               {
                   // Close comes from the subclass; any exception from it is logged, not thrown.
                   Close();
               }
               catch (Exception ex)
               {
                   logger.Error(ex.Message); 
               }
           }
       }

       public abstract void Close();

       public abstract bool Open();

       public virtual string Info
       {
           get
           {
               // Channels around accepted sockets pass an empty address, so the peer's endpoint is
               // shown instead.
               if (string.IsNullOrEmpty(m_IP))
               {
                   return m_Socket.RemoteEndPoint.ToString();
               }
               return m_IP.ToString() + ":" + m_Port.ToString();
           }
       }

       protected void OnDataChanged(DataDirection dir, byte[] data)
       {
           if (DataChanged != null)
               DataChanged(this, new DataAllArg(data, dir));
       }

       #endregion
    }
}
