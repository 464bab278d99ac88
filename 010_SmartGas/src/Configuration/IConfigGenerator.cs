/*
 * Turns a group of Obj instances into an array of in-memory streams.
 */
using System.IO;
using SmartGas.Objects;

namespace SmartGas.Configuration
{
    public interface IConfigGenerator
    {
        MemoryStream[] Generate(Obj[] group);
    }
}
