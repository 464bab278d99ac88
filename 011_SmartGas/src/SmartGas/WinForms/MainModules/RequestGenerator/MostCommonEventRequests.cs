using EvmeLix;

namespace SmartGas.WinForms.MainModules.RequestGenerator
{
    /// <summary>
    /// The requests most often put on the list that the device runs when a status flag it is
    /// masked for rises or falls (STATUS_COMMAND): each entry is the request in hex (its four
    /// characters, a GET header) followed by the object's name.
    /// </summary>
    public static class MostCommonEventRequests
    {
        public static readonly string[] AvaiableCmds = new string[]
        {
            Get(0x421, "STATUS"),
            Get(0x42C, "STATUS_LATCHED"),
            Get(0x405, "VOLUME"),
            Get(0x407, "ENERGY"),
            Get(0x40C, "CLOCK"),
            Get(0x107, "BATTERY_LEVEL"),
            Get(0x108, "TEMPERATURE"),
        };

        static string Get(ushort id, string name)
        {
            return new ObjHeader(true, id).GetBinary().GetBytesToString() + " " + name;
        }
    }
}
