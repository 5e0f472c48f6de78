// Stand-in for Unity.IO.Compression's OutputBuffer (the Unity port of the .NET compression streams): not that
// library. The byte buffer the first-commit CopyEncoder writes deflate blocks into: bits go in least significant
// first, whole bytes and 16-bit values little-endian.

namespace Unity.IO.Compression
{
    internal class OutputBuffer
    {
        private byte[] _buffer;
        private int _position;
        private uint _bitBuffer;
        private int _bitCount;

        public void UpdateBuffer(byte[] output)
        {
            _buffer = output;
            _position = 0;
        }

        public int FreeBytes
        {
            get { return _buffer.Length - _position; }
        }

        /// <summary>
        /// The bytes the bits not yet written still need, counted one over so a caller never runs short.
        /// </summary>
        public int BitsInBuffer
        {
            get { return (_bitCount / 8) + 1; }
        }

        public void WriteUInt16(ushort value)
        {
            _buffer[_position++] = (byte)value;
            _buffer[_position++] = (byte)(value >> 8);
        }

        public void WriteBits(int n, uint bits)
        {
            _bitBuffer |= bits << _bitCount;
            _bitCount += n;
            while (_bitCount >= 8)
            {
                _buffer[_position++] = (byte)_bitBuffer;
                _bitBuffer >>= 8;
                _bitCount -= 8;
            }
        }

        /// <summary>
        /// Writes the pending bits, padded with zeros up to the byte boundary.
        /// </summary>
        public void FlushBits()
        {
            if (_bitCount > 0)
            {
                _buffer[_position++] = (byte)_bitBuffer;
            }

            _bitBuffer = 0;
            _bitCount = 0;
        }

        public void WriteBytes(byte[] byteArray, int offset, int count)
        {
            if (_bitCount == 0)
            {
                System.Array.Copy(byteArray, offset, _buffer, _position, count);
                _position += count;
                return;
            }

            for (int i = 0; i < count; i++)
            {
                WriteBits(8, byteArray[offset + i]);
            }
        }
    }
}
