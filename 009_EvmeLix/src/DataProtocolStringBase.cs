/*
 * Text-line protocol on DataProtocolBase using code page 1250: an answer is complete once the
 * received text contains the terminator bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Linq;

namespace EvmeLix {
   public class DataProtocolStringBase : DataProtocolBase<StringFrame>
    {
       Encoding defaultEncoding = Encoding.GetEncoding(1250);



       public byte[] Terminator { get; set; }

       protected string m_TerminateSign
       {
           get
           {
               return defaultEncoding.GetString(Terminator);
           }
       }



       /// <summary>
       /// Passes delay as the inter-frame gap, deviceTimeout as both device and between-chunks
       /// timeout, twice it as the total (500 gives 1000), and no wait after connecting.
       /// </summary>
       public DataProtocolStringBase(ICommunication comm,ushort deviceTimeout, ushort retries,
           ushort delay,byte[] terminateSign, ManualResetEvent stopEv = null)
           : base(comm, deviceTimeout, delay, retries,
           deviceTimeout, deviceTimeout*2,0, stopEv)
       {
           Terminator = terminateSign;
       }   
        

         protected override StringFrame AnalyzeBuffer(List<byte> dataBuff)
        {
            // The whole buffer is decoded again on each call.
            string str = defaultEncoding.GetString(dataBuff.ToArray());
            int indexEndFrame = str.IndexOf(m_TerminateSign);
            if (indexEndFrame != -1)
            {
                // Returns text up to and including the first terminator; bytes after it are
                // dropped. E.g. "OK\r\nXX" with "\r\n" gives index 2 and "OK\r\n".
                return new StringFrame(str.Substring(0,indexEndFrame+m_TerminateSign.Length));
                
            }
            return null;
        }
    }
}
