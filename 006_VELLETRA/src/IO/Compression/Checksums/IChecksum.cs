namespace VELLETRA.IO.Compression.Checksums
{
    /// <summary>
    /// Accumulates over successive Update calls until Reset; Value gives the checksum of all bytes
    /// fed so far.
    /// </summary>
    public interface IChecksum
    {
        // Values
        // Returns the data checksum computed so far.
        long Value
        {
            get;
        }

        // Functions
        // Resets the checksum to the initial value.
        void Reset();

        // Adds one byte to the data checksum.
        void Update(int bval);
        // Updates the checksum with the bytes taken from the array.
        void Update(byte[] buffer);

        // Adds part of the byte array to the data checksum.
        void Update(byte[] buf, int off, int len);
    }
}
