/*
 * Enumerates four symmetric cipher choices, numbered from 1, Des first.
 */
namespace VELLETRA.Security.Cryptography
{
    public enum EncryptionAlgorithmType
    {
        Des = 1,
        Rc2,
        Rijndael,
        TripleDes,
    }
}
