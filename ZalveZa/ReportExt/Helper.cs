// Report/attachment helpers the client calls: Zip packs a file's bytes for a database column (report templates,
// bill attachments), UnZip writes such a value back to a file. Written from their callers (058, 059); GZip is the
// packing, as the columns hold what Zip gave.
using System.IO;
using System.IO.Compression;

namespace ZalveZa.ReportExt
{
    public static partial class Helper
    {
        public static byte[] Zip(string fileName)
        {
            using (MemoryStream packed = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress, true))
                using (FileStream file = File.OpenRead(fileName))
                    file.CopyTo(zip);
                return packed.ToArray();
            }
        }

        public static void UnZip(byte[] data, string fileName)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (FileStream file = File.Create(fileName))
                zip.CopyTo(file);
        }
    }
}
