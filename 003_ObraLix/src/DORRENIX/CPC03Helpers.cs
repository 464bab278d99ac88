/*
 * Checks whether an open link is already carrying data: after a one-second pause, reading more
 * than ten bytes counts as direct mode, and a closed link gives false.
 */
using EvmeLix;
using EvmeLix.GazModem;
using System.IO.Ports;
using System.Threading;

namespace DORRENIX
{
    public static class CPC03Helpers
    {
        public static bool IsInDirectMode(EvmeLix.ICommunication comm)
        {
            if (comm.IsOpen)
            {
                Thread.Sleep(1000);
                if (comm.Read().Length > 10)
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
