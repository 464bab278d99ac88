/*
 * Sends an AT command over an ICommunication link and gathers the reply until an OK or ERROR line
 * appears, the stop event is set, or the timeout passes. Bytes still unread before the write are
 * dropped.
 */
using EvmeLix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace CTS04Config.ServiceFunctions
{
    public class ATProtocol
    {
        private ICommunication comm;
        private ManualResetEvent stopEvent;
        private TimeSpan timeout;

        private string terminator = "\r\n";

        public ATProtocol(ICommunication comm, TimeSpan timeout, ManualResetEvent stopEv)
        {
            this.comm = comm;
            this.timeout = timeout;
            this.stopEvent = stopEv;
        }

        public string GetAnswer(string atCMD)
        {
            byte[] cmd = Encoding.ASCII.GetBytes(atCMD + terminator);
            // Stale bytes are cleared first so an earlier OK cannot end this read.
            comm.ClearInBuffer();
            comm.Write(cmd);

            List<byte> result = new List<byte>();

            System.Diagnostics.Stopwatch stOp = new System.Diagnostics.Stopwatch();
            stOp.Start();
            do
            {
                // Waiting 1 ms each pass also paces the polling; a set event yields null.
                if (stopEvent.WaitOne(1, false))
                    break;

                byte[] read = comm.Read();
                if (read != null && read.Length > 0)
                {
                    result.AddRange(read);
                    // The whole buffer is decoded each pass, so a marker split across reads is
                    // still found.
                    String answ = Encoding.ASCII.GetString(result.ToArray());
                    
                    if (answ.Contains("\r\nOK\r\n"))
                        return answ;
                    // ERROR, timeout and stop all return null, so callers cannot tell them apart.
                    if (answ.Contains("\r\nERROR\r\n"))
                        return null;
                }
            }
            while (stOp.Elapsed <= this.timeout);

            return null;
        }
    }
}
