/*
 * Key wrapping contract: Init sets wrap or unwrap mode and parameters, then Wrap and Unwrap each
 * process length bytes of input starting at inOff and return the result.
 */
using System;
using Org.BouncyCastle.Crypto;

namespace SmartGas.Helpers
{
    public interface IWrapper
    {
        String AlgorithmName { get; }
        void Init(Boolean forWrapping, ICipherParameters parameters);
        Byte[] Wrap(Byte[] input, Int32 inOff, Int32 length);
        Byte[] Unwrap(Byte[] input, Int32 inOff, Int32 length);
    }
}
