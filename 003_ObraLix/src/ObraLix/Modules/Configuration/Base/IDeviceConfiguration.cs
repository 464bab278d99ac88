/*
 * Exposes separate arrays of configuration elements to read and to write.
 */
namespace ObraLix.Modules.Configuration.Base
{
    public interface IDeviceConfiguration
    {
        ConfigElementBase[] ItemsToRead { get; }

        ConfigElementBase[] ItemsToWrite { get; }
    }
}
