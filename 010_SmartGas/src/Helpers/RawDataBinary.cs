using System;
using EvmeLix;
using NLog;

namespace SmartGas.Helpers
{
  [Serializable]
  public class RawDataBinary : IDataBinary<byte[]>
  {
    private static ILogger logger = NLog.LogManager.GetCurrentClassLogger();

    public RawDataBinary()
    {
    }

    /// <summary>
    /// Returns the same array instance, not a copy; the same is true of Encode.
    /// </summary>
    public byte[] Decode(byte[] data)
    {
      return data;
    }

    /// <summary>
    /// Turns hex text into bytes; EncodeStr is the reverse.
    /// </summary>
    public byte[] DecodeStr(string val)
    {
      return EvmeLix.HexHelpers.GetStringToBytes(val);
    }

    public byte[] Encode(byte[] val)
    {
      return val;
    }

    /// <summary>
    /// Encode array of hex values into printable string of bytes
    /// </summary>
    /// <param name="val">array of bytes</param>
    /// <returns>string</returns>
    public string EncodeStr(byte[] val)
    {
      return EvmeLix.HexHelpers.GetBytesToString(val);
    }
  }
}
