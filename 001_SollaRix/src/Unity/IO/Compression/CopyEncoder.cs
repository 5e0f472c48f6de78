/*
 * Writes a deflate stored block. It puts a 3-bit header with the final flag and block type 00,
 * pads to the next byte, then writes the 16-bit length and its one's complement, and copies the
 * raw bytes from the input, marking them consumed. The length is capped by the input count, by the
 * output space left after padding and buffered bits, and by 65531. A null input writes a header
 * with length 0.
 */
using System;

namespace Unity.IO.Compression {
    internal class CopyEncoder {
        private const int PaddingSize = 5;
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder() {
        }

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal) {
            int lenToWrite = 0;
            if (input != null) {
                lenToWrite = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                if (lenToWrite > MaxUncompressedBlockSize - 5) {
                    lenToWrite = MaxUncompressedBlockSize - 5;
                }
            }
            if (isFinal) {
                output.WriteBits(3, 1);
            }
            else {
                output.WriteBits(3, 0);
            }
            output.FlushBits();
            this.WriteLenNLen((ushort)lenToWrite, output);
            if (input != null && lenToWrite > 0) {
                output.WriteBytes(input.Buffer, input.StartIndex, lenToWrite);
                input.ConsumeBytes(lenToWrite);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output) {
            output.WriteUInt16(len);
            ushort notLen = (ushort)~len;
            output.WriteUInt16(notLen);
        }
    }
}
