using System;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;
using EvmeLix.SerialPort;
using EvmeLix.Factories;

namespace CTS04Config
{
    public static class CTS04SerialPortHelpers
    {
        /// <summary>
        /// Tries each speed on the port until a CTS04 enters the configuration mode and gives its
        /// plate. Returns that speed, or -1 when none answers or stop is set.
        /// </summary>
        public static int RecognizePortBaudCTS04(uint factoryNum, string port, int[] bauds, ManualResetEvent stop, out CTS04Plate plate)
        {
            plate = null;
            foreach (var baud in bauds)
            {
                if (stop != null && stop.WaitOne(0))
                    break;
                using (var comm = CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = port, Baud = baud }, stop))
                {
                    try
                    {
                        if (!comm.Open())
                            continue;
                        var dev = Form1.CreateDevice(comm, factoryNum, "", 1000);
                        if (dev.EnterConfigMode() != ConfigMode.NONE)
                        {
                            plate = dev.GetInfoTab();
                            if (plate != null)
                                return baud;
                        }
                    }
                    catch (Exception) { }
                    finally
                    {
                        comm.Close();
                    }
                }
            }
            return -1;
        }
    }
}
