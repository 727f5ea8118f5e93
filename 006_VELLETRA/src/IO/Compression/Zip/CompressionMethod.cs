/*
 * Enumerates zip compression methods, Stored and Deflated, with fixed codes.
 */
namespace VELLETRA.IO.Compression.Zip
{
    public enum CompressionMethod
    {
        Stored = 0,
        Deflated = 8
    };
}
