/*
 * Encodes phone numbers by cleaning up the digit string before the base BCD encoder, which is
 * built with 8. When enabled, a leading "00" is dropped. A number of exactly nine digits that does
 * not already start with the prefix gets the prefix added in front.
 */
using EvmeLix;
using NLog;
using System;

namespace SmartGas.Helpers
{
  [Serializable]
  public class BCDPhoneNumber : BCDDataBinary
  {
    private string prefix;
    private bool removeStarting00;

    public BCDPhoneNumber(string addPrefix = "48", bool remove00 = true) : base(8)
    {
      removeStarting00 = remove00;
      prefix = addPrefix;
    }

    public override byte[] Encode(string val)
    {
      if (removeStarting00 && val != null && val.StartsWith("00"))
      {
        val = val.Substring(2);
      }

      //xx xx xx xx xx xx xx xx
      if (prefix != null &&
          val != null &&
          val.Length == 9 &&
          !val.StartsWith(prefix))
      {
        // Example with the defaults: "123456789" becomes "48123456789". "00481234567" first loses
        // its "00", leaving nine digits that start with "48", so no prefix is added.
        return base.Encode(prefix + val);
      }

      return base.Encode(val);
    }
  }
}
