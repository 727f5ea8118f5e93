using System.IO;
using System.IO.Compression;
using System.Text;

namespace VELLETRA.IO.Compression.Zip
{
    /// <summary>
    /// Compresses data sent to the web services.
    /// </summary>
    public class HP3Zip
    {
        /// <summary>
        /// Compresses the UTF-8 bytes of the text into a GZip stream (deflate with CRC-32).
        /// </summary>
        public static byte[] ZipData(string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            MemoryStream zipped = new MemoryStream();
            using (GZipStream zip = new GZipStream(zipped, CompressionMode.Compress))
            {
                zip.Write(bytes, 0, bytes.Length);
            }
            return zipped.ToArray();
        }
    }
}
