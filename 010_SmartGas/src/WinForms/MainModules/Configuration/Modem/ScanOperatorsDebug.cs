/*
 * Reads a modem's answer to an operator scan and turns it into ScanOperator records, each with its
 * cell list. GetOperators polls the communication object and appends each chunk to one growing
 * byte buffer. It re-parses the whole buffer after every chunk. Analyze returns null until both
 * the start and end markers are present, which tells the loop to keep reading. The loop ends on a
 * parsed result, on the stop event or once the timeout has passed; the last two give an empty
 * array.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace SmartGas.WinForms.MainModules.Configuration.Modem
{
    public class ScanOperatorsDebug
    {
        public ScanOperator[] GetOperators(EvmeLix.ICommunication comm, TimeSpan timeout, ManualResetEvent stopEv)
        {
            DateTime start = DateTime.Now;

            List<byte> buffer = new List<byte>();
            // WaitOne(1) both tests the stop event and pauses about a millisecond between reads.
            // The timeout is measured on wall-clock DateTime.Now. A parse exception from Analyze
            // propagates to the caller.
            do
            {
                byte[] read = comm.Read();
                if (read != null)
                {
                    buffer.AddRange(read);
                    var res = Analyze(buffer);
                    if (res != null)
                    {
                        return res;
                    }
                }
            } while (!stopEv.WaitOne(1) && (DateTime.Now - start) <= timeout);

            return new ScanOperator[] { };
        }

        /// <summary>
        /// The text from the start marker up to, but not including, the first OK\r\n after it is
        /// trimmed and split into non-empty lines.
        /// </summary>
        private ScanOperator[] Analyze(List<byte> data)
        {
            string strData = System.Text.Encoding.ASCII.GetString(data.ToArray());
            string startPattern = "\r\n+QOPS: ";
            string endPattern = "OK\r\n";

            int idxStart = strData.IndexOf(startPattern);
            if (idxStart >= 0)
            {
                int idxEnd = strData.IndexOf(endPattern, idxStart);
                if (idxEnd >= 0)
                {
                    string[] lines = strData.Substring(idxStart, idxEnd - idxStart).Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    List<ScanOperator> rv = new List<ScanOperator>();
                    ScanOperator op = null;
                    List<BTSInfo> infos = null;
                    foreach (var t in lines)
                    {
                        // A header line starts a new operator. Status comes after the colon of
                        // field 0, the name from field 1 and the number from field 3, with quotes
                        // stripped; field 2 is unused. For example, +QOPS: 1,"A","B","12345" gives
                        // status 1, name A and number 12345.
                        if (t.StartsWith("+QOPS: "))
                        {
                            // The previous operator is closed with the cells gathered since its
                            // header before a new one starts; the last operator is closed after
                            // the loop.
                            if (op != null)
                            {
                                op.BTSInfo = infos.ToArray();
                                rv.Add(op);
                            }
                            op = new ScanOperator();
                            infos = new List<BTSInfo>();

                            var splited = t.Split(',');
                            string status = splited[0].Split(':')[1].Trim();
                            string OpName = splited[1].Trim('\"');
                            string OpNum = splited[3].Trim('\"');

                            op.OperatorNbr = UInt32.Parse(OpNum);
                            op.OperatorName = OpName;
                            op.Status = (OperatorStatus)UInt16.Parse(status);
                            continue;
                        }
                        // Cell lines have six fields: 0, 4 and 5 are decimal, 1 to 3 are hex, so
                        // 1,1A,2B,3C,4,5 gives 1, 26, 43, 60, 4, 5. Lines before the first header
                        // are skipped. A line with fewer than six fields or a non-numeric field
                        // throws and ends the whole parse.
                        if (op != null)
                        {
                            var splited = t.Split(',');
                            BTSInfo btsInfo = new BTSInfo(ushort.Parse(splited[0].Trim()),
                                        ushort.Parse(splited[1], System.Globalization.NumberStyles.HexNumber),
                                        ushort.Parse(splited[2], System.Globalization.NumberStyles.HexNumber),
                                        ushort.Parse(splited[3], System.Globalization.NumberStyles.HexNumber),
                                        UInt16.Parse(splited[4]),
                                        UInt16.Parse(splited[5])
                                        );
                            infos.Add(btsInfo);
                        }
                    }
                    if (op != null)
                    {
                        op.BTSInfo = infos.ToArray();
                        rv.Add(op);
                    }
                    // A complete block with no header lines yields an empty array rather than
                    // null, so GetOperators stops waiting.
                    if (rv.Count <= 0)
                    {
                        return new ScanOperator[] { };
                    }
                    return rv.ToArray();
                }
            }
            return null;
        }
    }

}
