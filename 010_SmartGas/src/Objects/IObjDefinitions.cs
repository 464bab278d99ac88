/*
 * Looks up object metadata by 16-bit id: presence, name, translated name, description, read and
 * write rights and requirement flags.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public interface IObjDefinitions : INotifyPropertyChanged
    {
        bool ContainsKey(ushort id);
        string GetName(ushort id);
        string GetDescription(ushort id);
        bool CanRead(ushort id);
        bool CanWrite(ushort id);
        ObjRequirement GetRequirement(ushort id);

        string GetTransName(ushort id);
    }
}
