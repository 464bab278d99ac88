using System;
using SmartGas.Objects;

namespace SmartGas
{
    /// <summary>
    /// The access level a packet asks for and its password. Level n (1..15) is authorized when the
    /// password equals row n-1 of the device's password table; level 0 needs no password.
    /// </summary>
    public class AccLvl
    {
        readonly ObjTabFixed passTable;

        public AccLvl(ObjTabFixed passwords)
        {
            passTable = passwords;
        }

        public byte Level { get; set; }
        public uint Password { get; set; }

        public bool IsAuthorized
        {
            get
            {
                if (Level == 0)
                    return true;
                if (passTable == null || Level > passTable.ObjSaved.Count)
                    return false;
                var pass = passTable.ObjSaved[Level - 1][0] as ObjVal<uint>;
                return pass != null && pass.Value == Password;
            }
        }

        public void Reset()
        {
            Level = 0;
            Password = 0;
        }
    }
}
