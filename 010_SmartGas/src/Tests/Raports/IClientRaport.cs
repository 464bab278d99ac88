/*
 * Writes a report of archive data to a stream.
 */
using System.IO;
using SmartGas.Archive;

namespace SmartGas.Tests.Raports
{
    public interface IClientRaport
    {
        void Generate(ArchiveData[] Result, Stream stream);
    }
}
