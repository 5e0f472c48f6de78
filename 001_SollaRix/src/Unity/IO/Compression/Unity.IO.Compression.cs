/*
 * Declares the direction of a compression stream and an internal set of block kinds.
 */
namespace Unity.IO.Compression
{
    public enum CompressionMode
    {
        Decompress,
        Compress
    }

    internal enum BlockType
    {
        Uncompressed,
        Static,
        Dynamic
    }
}
