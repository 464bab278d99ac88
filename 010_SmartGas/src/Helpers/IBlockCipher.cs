/*
 * Block cipher contract: Init sets direction and key parameters, then ProcessBlock transforms one
 * GetBlockSize-byte block between buffers at the given offsets.
 */
using System;
using Org.BouncyCastle.Crypto;

namespace SmartGas.Helpers
{
    public interface IBlockCipher
    {
        string AlgorithmName { get; }
        void Init(Boolean forEncryption, ICipherParameters parameters);
        Int32 GetBlockSize();
        Int32 ProcessBlock(Byte[] inBuf, Int32 inOff, Byte[] outBuf, Int32 outOff);
    }
}
