/*
 * Contracts for firmware lookup and flash access. IFirmwareChecker resolves firmware paths, finds
 * and compares version strings, and checks for updates with optional completion and progress
 * callbacks. IFlash reads or writes a flash range, taking a start index, a step size and an
 * EventWaitHandle on each call.
 */
using System;
using CTS04Config.Model;
using EvmeLix;
using System.Threading;
    
namespace EvmeLix.GazModem
{
    public interface IFirmwareChecker
    {
        string GetFirmwarePath(string version);
        string FindMostRecentVersion();
        int CompareVersions(string oldVersion, string newVersion);
        void CheckUpdates(Action<Exception, bool> onCompleted = null, Action<string> onProgress = null);
    }

    public interface IFlash
    {
        byte[] FlashReadAll(uint startIdx,
                            uint length,
                            ushort step,
                            EventWaitHandle stopEv);

        bool FlashWriteAll(uint startIdx,
                           byte[] data,
                           ushort step,
                           EventWaitHandle stopEv);
    }
}
