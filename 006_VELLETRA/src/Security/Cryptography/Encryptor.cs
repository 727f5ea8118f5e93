using System;
using System.Security.Cryptography;
using System.Text;

namespace VELLETRA.Security.Cryptography
{
	/// <summary>
	/// Encrypts text with a symmetric algorithm and returns it as Base64 text. The same
	/// algorithm, key and init vector always give the same text, so encrypted values can be
	/// compared in SQL.
	/// </summary>
	public class Encryptor
	{
		// The built-in scheme of the default constructors of Encryptor and Decryptor.
		internal const EncryptionAlgorithmType DefaultAlgorithm = EncryptionAlgorithmType.Rijndael;
		internal const string DefaultKey = "VELLETRA.Security.Cryptography.Key";
		internal const string DefaultInitVector = "VELLETRA.Security.Cryptography.IV";

		SymmetricAlgorithm algorithm;

		public Encryptor() : this(DefaultAlgorithm, DefaultKey, DefaultInitVector)
		{
		}

		public Encryptor(EncryptionAlgorithmType algorithmType, string key, string initVector)
		{
			algorithm = CreateAlgorithm(algorithmType, key, initVector);
		}

		public string Encrypt(string plainText)
		{
			byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
			using (ICryptoTransform transform = algorithm.CreateEncryptor())
			{
				return Convert.ToBase64String(transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
			}
		}

		/// <summary>
		/// Creates the algorithm; the key and init vector bytes are the SHA-256 hash of their
		/// text, cut to the algorithm's key and block sizes, so any text serves any algorithm.
		/// </summary>
		internal static SymmetricAlgorithm CreateAlgorithm(EncryptionAlgorithmType algorithmType, string key, string initVector)
		{
			SymmetricAlgorithm algorithm;
			switch (algorithmType)
			{
				case EncryptionAlgorithmType.Des:
					algorithm = DES.Create();
					break;
				case EncryptionAlgorithmType.Rc2:
					algorithm = RC2.Create();
					break;
				case EncryptionAlgorithmType.TripleDes:
					algorithm = TripleDES.Create();
					break;
				default:
					algorithm = Rijndael.Create();
					break;
			}
			algorithm.Mode = CipherMode.CBC;
			algorithm.Padding = PaddingMode.PKCS7;
			algorithm.Key = FitBytes(key, algorithm.KeySize / 8);
			algorithm.IV = FitBytes(initVector, algorithm.BlockSize / 8);
			return algorithm;
		}

		static byte[] FitBytes(string text, int length)
		{
			byte[] fitted = new byte[length];
			Array.Copy(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text)), fitted, length);
			return fitted;
		}
	}
}
