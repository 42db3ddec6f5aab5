/*
 * Encrypts and decrypts strings with AES as extension methods. Both the 32-byte key and the
 * 16-byte IV are derived from a password and a salt with PBKDF2. Plain text is handled as UTF-16
 * bytes and ciphertext as Base64. A value round-trips only when Encrypt and Decrypt get the same
 * key and salt, or both use the defaults.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DocumentWorkflow.Types.Utils
{
	public static class Crypto
	{
		private const int Keysize = 256;

        private static readonly byte[] defaultSalt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        public static string Encrypt(this string clearText, string key = null, byte[] salt = null)
		{
			if (clearText == null)
				return null;

			string EncryptionKey = key ?? "ENCRYPTION_KEY_PLACEHOLDER";
			byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
			using (Aes encryptor = Aes.Create())
			{
                byte[] useSalt = salt ?? defaultSalt;

                // Key and IV come from one derived stream in that order, with the class's default
                // iteration count, so Decrypt must take them in the same order.
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, useSalt);
				encryptor.Key = pdb.GetBytes(32);
				encryptor.IV = pdb.GetBytes(16);
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
					{
						cs.Write(clearBytes, 0, clearBytes.Length);
						// Closing the CryptoStream writes the final padded block before ms is
						// read.
						cs.Close();
					}
					clearText = Convert.ToBase64String(ms.ToArray());
				}
			}
			return clearText;
		}

		public static string Decrypt(this string cipherText, string key = null, byte[] salt = null)
		{
			if (cipherText == null)
				return null;

            string EncryptionKey = key ?? "ENCRYPTION_KEY_PLACEHOLDER";
			// Spaces are turned back into plus signs, as happens when Base64 has passed through
			// URL form decoding; input that is still not valid Base64 throws FormatException.
			cipherText = cipherText.Replace(" ", "+");
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			using (Aes encryptor = Aes.Create())
			{
                byte[] useSalt = salt ?? defaultSalt;

                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, useSalt);
				encryptor.Key = pdb.GetBytes(32);
				encryptor.IV = pdb.GetBytes(16);
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cs.Write(cipherBytes, 0, cipherBytes.Length);
						cs.Close();
					}
					// A wrong key or salt usually shows up as a CryptographicException about
					// padding when the stream closes.
					cipherText = Encoding.Unicode.GetString(ms.ToArray());
				}
			}
			return cipherText;
		}
	}
}
