/*
 * Supplies a BouncyCastle RFC 5649 AES key-wrap-with-padding engine and a key holder. The holder
 * rejects a null key and copies the key both on construction and on every GetKey, so callers can't
 * change the stored bytes.
 */
using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;

namespace SmartGas.Helpers
{
	public class AesWrapPadEngine
		: Rfc5649WrapEngine
	{
		public AesWrapPadEngine()
			: base(AesUtilities.CreateEngine())
		{
		}
	}

    public class KeyParameter : ICipherParameters
	{
		private readonly byte[] m_key;

		public KeyParameter(byte[] key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			m_key = (byte[])key.Clone();
		}

		public byte[] GetKey()
		{
			return (byte[])m_key.Clone();
		}
	}
}
