using System;
using System.IO;

namespace ZalveZa.PageCommon.HelperCenter
{
    /// <summary>
    /// Reads a file in blocks of a fixed size for the upload dialog (063 BTUploadProcess sends each block
    /// to the server): SplitRead returns the next block (the last one shorter), Judte is set once the end is
    /// reached. Written from its caller.
    /// </summary>
    public class FileSplitStreamReader : IDisposable
    {
        private readonly FileStream stream;
        private readonly int blockSize;

        public FileSplitStreamReader(string fileName, int blockSize)
        {
            this.stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            this.blockSize = blockSize;
            this.Judte = this.stream.Length == 0;
        }

        public bool Judte { get; private set; }

        public byte[] SplitRead()
        {
            byte[] buffer = new byte[(int)Math.Min(blockSize, stream.Length - stream.Position)];
            int read = 0;
            while (read < buffer.Length)
                read += stream.Read(buffer, read, buffer.Length - read);
            Judte = stream.Position >= stream.Length;
            return buffer;
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
