/*
 * Phone-number codec that passes 8 to its base and applies no prefix or trimming.
 */
using EvmeLix;
using NLog;
using System;

namespace SmartGas.Helpers
{
  [Serializable]
  public class BCDPhoneNumber2 : BCDDataBinary
  {
    public BCDPhoneNumber2() : base(8)
    {
    }
  }
}
