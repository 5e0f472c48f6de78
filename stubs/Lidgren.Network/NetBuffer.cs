// Replacement for Lidgren.Network (not the library): the byte buffer under every message.
using System;
using System.Text;

namespace Lidgren.Network
{
	/// <summary>
	/// Writes append at LengthBytes; reads advance PositionInBytes. Strings are a 7-bit encoded byte
	/// count followed by UTF-8. Reading past the end throws.
	/// </summary>
	public class NetBuffer
	{
		private byte[] _data;
		private int _length;
		private int _position;

		internal NetBuffer(byte[] data, int length)
		{
			_data = data ?? new byte[16];
			_length = length;
		}

		public int LengthBytes
		{
			get { return _length; }
		}

		public int PositionInBytes
		{
			get { return _position; }
		}

		internal byte[] Data
		{
			get { return _data; }
		}

		/// <summary>
		/// Replaces the content, as encryption does; reading starts over.
		/// </summary>
		internal void SetData(byte[] data, int length)
		{
			_data = data;
			_length = length;
			_position = 0;
		}

		#region Write

		public void Write(byte source)
		{
			Grow(1);
			_data[_length++] = source;
		}

		/// <summary>
		/// The raw bytes, with no length in front.
		/// </summary>
		public void Write(byte[] source)
		{
			Grow(source.Length);
			Buffer.BlockCopy(source, 0, _data, _length, source.Length);
			_length += source.Length;
		}

		public void Write(string source)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(source ?? string.Empty);
			uint count = (uint) bytes.Length;

			while (count >= 0x80)
			{
				Write((byte) (count | 0x80));
				count >>= 7;
			}

			Write((byte) count);
			Write(bytes);
		}

		private void Grow(int count)
		{
			if (_length + count <= _data.Length)
				return;

			Array.Resize(ref _data, Math.Max(_data.Length * 2, _length + count));
		}

		#endregion

		#region Read

		public byte ReadByte()
		{
			Need(1);
			return _data[_position++];
		}

		public byte[] ReadBytes(int numberOfBytes)
		{
			var result = new byte[numberOfBytes];
			ReadBytes(result, 0, numberOfBytes);
			return result;
		}

		public void ReadBytes(byte[] into, int offset, int numberOfBytes)
		{
			Need(numberOfBytes);
			Buffer.BlockCopy(_data, _position, into, offset, numberOfBytes);
			_position += numberOfBytes;
		}

		public string ReadString()
		{
			int count = 0;
			int shift = 0;
			byte b;

			do
			{
				if (shift > 28)
					throw new InvalidOperationException("Bad string length in message");

				b = ReadByte();
				count |= (b & 0x7F) << shift;
				shift += 7;
			}
			while ((b & 0x80) != 0);

			Need(count);
			string result = Encoding.UTF8.GetString(_data, _position, count);
			_position += count;
			return result;
		}

		private void Need(int count)
		{
			if (count < 0 || _position + count > _length)
				throw new InvalidOperationException(string.Format("Trying to read {0} bytes at byte {1} of a {2}-byte message", count, _position, _length));
		}

		#endregion
	}
}
