/*
 * Channel to one remote peer over a UdpClient supplied by the caller, with FirstBytes holding a
 * first datagram passed in. Open and IsOpen are only a flag. Read takes at most one datagram per
 * call and only when one is waiting. Write sends one datagram to the current endpoint. Each raises
 * its DataReceived or DataSended event plus DataChanged. The timeout properties are stored but not
 * applied.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace EvmeLix
{
    public class UDPServerComm : NotificationBase, ICommunication
    {
        UdpClient server;

        IPEndPoint ePoint;

        public byte[] FirstBytes { get; private set; }

        public UDPServerComm(UdpClient udp, IPEndPoint eP, byte[] firstData)
        {
            server = udp;
            ePoint = eP;
            FirstBytes = firstData;

        }

  
        #region SerialCommunication Members

        public string Info
        {
            get { return "UDP: " + ePoint.ToString(); }
        }

        public bool IsOpen {get;private set;}

        public bool IsReading
        {get;private set;}
        
        public bool IsWriting
        {get; private set;}

      
        public int ReadTimeout {get;set;}
        

        public int WriteTimeout
        {get;set;}

        #endregion

        #region IDataTransferLite Members

        public void ClearInBuffer()
        {
            // Drops at most one waiting datagram per call.
            Read();
        }

        public event EventHandler<DataAllArg> DataChanged;

        public void FlushBuffers()
        {
            Read();
            
        }

        #endregion

        #region IDataTransfer Members

        public event EventHandler<DataArg> DataReceived;

        public event EventHandler<DataArg> DataSended;

        public void Close()
        {
            
                // Closes the UdpClient given to the constructor.
                server.Close();
                IsOpen = false;
            
        }

        public void Dispose()
        {
            Close();
        }

        public void Configure(object settings)
        {
               
        }

        public object GetConfig()
        {
            return null;
        }

        public bool Open()
        {
            IsOpen = true;
            return IsOpen;
        }

        public byte[] Read()
        {
          
                if (server.Available>0)
                {
                    // Receive overwrites ePoint with this datagram's sender, so later writes go to
                    // whoever sent last.
                    byte[] buffer = server.Receive(ref ePoint);
                    if (buffer != null)
                    {
                        if (DataReceived != null)
                            DataReceived(this, new DataArg(buffer));
                        if (DataChanged != null)
                            DataChanged(this, new DataAllArg(buffer, DataDirection.Received));
                    }

                    return buffer;
                }
                else
                    return new byte[0];
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // A datagram longer than count is cut, as a datagram socket does.
            byte[] data = Read();
            int len = Math.Min(count, data.Length);
            Array.Copy(data, 0, buffer, offset, len);
            return len;
        }

        public void Write(byte[] data)
        {
        
                server.Send(data, data.Length, ePoint);
                if (DataSended != null)
                    DataSended(this, new DataArg(data));
                if (DataChanged != null)
                    DataChanged(this, new DataAllArg(data, DataDirection.Sended));
        }

        public void Write(byte[] data, int offset, int count)
        {
            Write(data.SubArray(offset, count));                    
        }

        #endregion



    }


}
