/*
 * Pairs cipher parameters with its own copy of an IV, so the caller can reuse or change its array
 * afterwards. GetIV hands out a fresh copy each time.
 */
using System;
using Org.BouncyCastle.Crypto;

namespace SmartGas.Helpers
{
  public class ParametersWithIV : ICipherParameters
  {
    private readonly ICipherParameters m_parameters;
    private readonly byte[] m_iv;

    public ParametersWithIV(
        ICipherParameters parameters,
        byte[] iv)
        : this(parameters, iv, 0, iv.Length)
    {
      if (iv == null)
      {
        throw new ArgumentNullException("iv");
      }
      m_parameters = parameters;
      m_iv = (byte[])iv.Clone();
    }

    public ParametersWithIV(
        ICipherParameters parameters,
        byte[] iv,
        int ivOff,
        int ivLen)
    {
      if (iv == null)
      {
        throw new ArgumentNullException("iv");
      }
      m_parameters = parameters;
      m_iv = new byte[ivLen];
      // Copies only ivLen bytes starting at ivOff. Array.Copy throws if that range runs past the
      // end of iv.
      Array.Copy(iv, ivOff, m_iv, 0, ivLen);
    }

    public byte[] GetIV()
    {
      return (byte[])m_iv.Clone();
    }

    public ICipherParameters Parameters
    {
      get { return m_parameters; }
    }
  }
}
