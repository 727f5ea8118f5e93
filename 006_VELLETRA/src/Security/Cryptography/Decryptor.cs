using System;
using System.Security.Cryptography;
using System.Text;

namespace VELLETRA.Security.Cryptography
{
	/// <summary>
	/// Decrypts the Base64 text of an Encryptor built with the same algorithm, key and init
	/// vector.
	/// </summary>
	public class Decryptor
	{
		SymmetricAlgorithm algorithm;

		public Decryptor() : this(Encryptor.DefaultAlgorithm, Encryptor.DefaultKey, Encryptor.DefaultInitVector)
		{
		}

		public Decryptor(EncryptionAlgorithmType algorithmType, string key, string initVector)
		{
			algorithm = Encryptor.CreateAlgorithm(algorithmType, key, initVector);
		}

		public string Decrypt(string cipherText)
		{
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			using (ICryptoTransform transform = algorithm.CreateDecryptor())
			{
				return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
			}
		}
	}
}
