// Stand-in for Unity.IO.Compression's DeflateInput (the Unity port of the .NET compression streams): not that
// library. The window of input bytes the first-commit CopyEncoder reads from.

namespace Unity.IO.Compression
{
    internal class DeflateInput
    {
        public byte[] Buffer { get; set; }

        public int StartIndex { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Moves the window past n bytes that have been written out.
        /// </summary>
        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
