/*
 * Rejects a string of exactly nine characters, or one starting with "00" or "+", by returning
 * 0x8005, and returns 0 otherwise.
 */
using SmartGas.Objects.Validators;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class ValidNbrPL : ValidatorBase<string>
    {
        public override ushort Validate(string val)
        {
            if (val.Length == 9)
                return 0x8005;

            if (val.StartsWith("00"))
                return 0x8005;

            if (val.StartsWith("+"))
                return 0x8005;

            return 0;
        }
    }
}
