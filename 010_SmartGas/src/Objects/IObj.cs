/*
 * A device object keyed by a 16-bit Id, with access rights and requirement flags; its value can be
 * set as text or raw bytes, and HasChanged reports a change.
 */
using System;

namespace SmartGas.Objects
{
    public interface IObj : System.ComponentModel.INotifyPropertyChanged
    {
        UInt16 Id { get; }
        String Name { get; }
        String Description { get; }

        Boolean CanRead { get; }
        Boolean CanWrite { get; }
        ObjRequirement Requirement { get; }

        String ValueStr { get; set; }
        Byte[] RawValue { get; set; }
        Boolean HasChanged { get; }
    }
}
