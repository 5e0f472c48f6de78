// Replacement for Lidgren.Network (not the library): the XTEA block cipher over whole messages.
using System;
using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text;

namespace Lidgren.Network
{
	/// <summary>
	/// XTEA, 64-bit blocks, 32 cycles, a 128-bit key: the first 16 bytes of the SHA-256 of the
	/// key string (UTF-8), so both ends build the same cipher from the same token.
	/// An encrypted message is the plain bytes, zero padding and the plain length (4 bytes, little
	/// endian) at the end, filling whole blocks, all encrypted.
	/// </summary>
	public class NetXtea
	{
		private const int BlockSize = 8;
		private const int Cycles = 32;
		private const uint Delta = 0x9E3779B9;

		private readonly uint[] _key = new uint[4];

		/// <summary>
		/// The peer is unused; the client passes it.
		/// </summary>
		public NetXtea(NetPeer peer, string key)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty));

			for (int i = 0; i < 4; i++)
				_key[i] = BinaryPrimitives.ReadUInt32LittleEndian(hash.AsSpan(i * 4));
		}

		internal bool Encrypt(NetOutgoingMessage msg)
		{
			int plain = msg.LengthBytes;
			int total = (plain + 4 + BlockSize - 1) / BlockSize * BlockSize;
			var data = new byte[total];

			Buffer.BlockCopy(msg.Data, 0, data, 0, plain);
			BinaryPrimitives.WriteInt32LittleEndian(data.AsSpan(total - 4), plain);

			for (int offset = 0; offset < total; offset += BlockSize)
				EncryptBlock(data, offset);

			msg.SetData(data, total);
			return true;
		}

		internal bool Decrypt(NetIncomingMessage msg)
		{
			int total = msg.LengthBytes;

			if (total == 0 || total % BlockSize != 0)
				return false;

			var data = new byte[total];
			Buffer.BlockCopy(msg.Data, 0, data, 0, total);

			for (int offset = 0; offset < total; offset += BlockSize)
				DecryptBlock(data, offset);

			int plain = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(total - 4));

			// A wrong key shows as a length leaving more than one block of padding, or padding that is not zero.
			if (plain < 0 || plain > total - 4 || total - 4 - plain >= BlockSize)
				return false;

			for (int i = plain; i < total - 4; i++)
			{
				if (data[i] != 0)
					return false;
			}

			msg.SetData(data, plain);
			return true;
		}

		private void EncryptBlock(byte[] data, int offset)
		{
			uint v0 = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(offset));
			uint v1 = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(offset + 4));
			uint sum = 0;

			for (int i = 0; i < Cycles; i++)
			{
				v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + _key[sum & 3]);
				sum += Delta;
				v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + _key[(sum >> 11) & 3]);
			}

			BinaryPrimitives.WriteUInt32LittleEndian(data.AsSpan(offset), v0);
			BinaryPrimitives.WriteUInt32LittleEndian(data.AsSpan(offset + 4), v1);
		}

		private void DecryptBlock(byte[] data, int offset)
		{
			uint v0 = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(offset));
			uint v1 = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(offset + 4));
			uint sum = unchecked(Delta * (uint) Cycles);

			for (int i = 0; i < Cycles; i++)
			{
				v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + _key[(sum >> 11) & 3]);
				sum -= Delta;
				v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + _key[sum & 3]);
			}

			BinaryPrimitives.WriteUInt32LittleEndian(data.AsSpan(offset), v0);
			BinaryPrimitives.WriteUInt32LittleEndian(data.AsSpan(offset + 4), v1);
		}
	}
}
