// Stand-in for Unity.IO.Compression's GZipStream (the Unity port of the .NET compression streams): not that
// library; the gzip work is handed on to System.IO.Compression.
using System;
using System.IO;

namespace Unity.IO.Compression
{
    public class GZipStream : Stream
    {
        private readonly System.IO.Compression.GZipStream _stream;

        public GZipStream(Stream stream, CompressionMode mode)
        {
            // The compressed bytes come from System.IO.Compression rather than the library's own
            // deflate encoder, so they can differ byte for byte from the library's output for the
            // same input.
            _stream = new System.IO.Compression.GZipStream(stream,
                mode == CompressionMode.Compress
                    ? System.IO.Compression.CompressionMode.Compress
                    : System.IO.Compression.CompressionMode.Decompress);
        }

        public override bool CanRead
        {
            get { return _stream.CanRead; }
        }

        public override bool CanWrite
        {
            get { return _stream.CanWrite; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
            _stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stream.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
