/*
 * Enumerates two directions, encrypt or decrypt, numbered 0 and 1.
 */
namespace VELLETRA.Security.Cryptography
{
    public enum EncryptDecrypt
    {
            Encrypt,
            Decrypt
    }
}
