/*
 * Stores a UInt64 as 8 bytes in machine byte order, and as decimal text.
 */
using System;
using NLog;

namespace SmartGas.Helpers
{
  [Serializable]
  public class UInt64DataBinary : IDataBinary<UInt64>
  {
    public UInt64DataBinary()
    {
    }

    public UInt64 Decode(byte[] data)
    {
      return BitConverter.ToUInt64(data, 0);
    }

    public byte[] Encode(UInt64 val)
    {
      return BitConverter.GetBytes(val);
    }

    public UInt64 DecodeStr(string val)
    {
      if (String.IsNullOrEmpty(val))
      {
        return 0;
      }

      // Null or empty text decodes as 0. Any other text that is not a valid UInt64 makes Parse
      // throw.
      return UInt64.Parse(val);
    }

    public string EncodeStr(UInt64 val)
    {
      return val.ToString();
    }
  }
}
