using System;
using SmartGas.Objects;
using SmartGas.Archive;
using System.IO.Ports;

namespace SmartGas.Archive
{
    /// <summary>
    /// Represents interface for objects that can receive ArchiveData.
    /// </summary>
    public interface IDataArchiveReceiver
    {
        ArchiveData[] GetData(DateTime startTime, DateTime stopTime, ReadDataConfiguration config);
    }
}
