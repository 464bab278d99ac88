/*
 * Converts 4 raw bytes to and from text of the form "ID:xxxx HW:xx FV:xx" (hex values). The string
 * methods pass text through unchanged.
 */
using System;
using System.Text;
using NLog;
using System.Globalization;
using System.Runtime.Remoting;

namespace SmartGas.Helpers
{
  [Serializable]
  public class ProcessorInfoDataBinary : IDataBinary<string>
  {
    private static ILogger logger = LogManager.GetCurrentClassLogger();

    public ProcessorInfoDataBinary()
    {
    }

    public string Decode(byte[] data)
    {
      if ((data != null) && (data.Length == 4))
      {
        StringBuilder val = new StringBuilder();
        // The ID is read from bytes 0–1 in machine byte order. On a little-endian machine,
        // {0x34,0x12,0x05,0x21} gives "ID:1234 HW:05 FV:21".
        val.Append("ID:" + BitConverter.ToInt16(data, 0).ToString("x4"));//ID
        val.Append(" HW:" + data[2].ToString("x2"));
        val.Append(" FV:" + data[3].ToString("x2"));
        return val.ToString();
      }
      else
      {
        // Any other length, or null, gives an empty string rather than an error.
        return "";
      }
    }

    public byte[] Encode(string val)
    {
      try
      {
        if (!string.IsNullOrEmpty(val))
        {
          // The fixed offsets 3, 11 and 17 match the layout written by Decode. Any other spacing
          // or prefix length will misread the fields.
          ushort id = ushort.Parse(val.Substring(3, 4), NumberStyles.HexNumber);
          byte idl = BitConverter.GetBytes(id)[0];
          byte idh = BitConverter.GetBytes(id)[1];
          byte hw = byte.Parse(val.Substring(11, 2), NumberStyles.HexNumber);
          byte fw = byte.Parse(val.Substring(17, 2), NumberStyles.HexNumber);
          return new byte[] { idl, idh, hw, fw };
        }
        else
        {
          // Empty input encodes as four zero bytes.
          return new byte[4];
        }
      }
      catch (RemotingException e)
      {
        logger.Error(string.Concat(e.Message, "\nStack Trace: ", e.StackTrace));
        return null;
      }
    }

    public string DecodeStr(string val)
    {
      return val;
    }

    public string EncodeStr(string val)
    {
      return val;
    }
  }
}
