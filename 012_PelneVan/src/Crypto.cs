/*
 * Encrypts and decrypts single strings with AES in CBC mode with PKCS7 padding, using the key and
 * IV held in the class. Encrypt returns Base64 text and Decrypt expects the same, so every field
 * of the local record can be stored as one text line.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PelneVan
{
    public static class Crypto
    {
        /// <summary>
        /// Key must be 32 ASCII characters and IV 16, to match the 256-bit key and 128-bit block;
        /// other lengths make the Key or IV setter throw.
        /// </summary>
        private static string Key = "PLACEHOLDER_KEY_0123456789ABCDEF";
        private static string IV = "PLACEHOLDER_IV_0";

        public static string Encrypt(string input)
        {
            byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);

            using AesCryptoServiceProvider aes = new AesCryptoServiceProvider
            {
                BlockSize = 128,
                KeySize = 256,
                Key = Encoding.ASCII.GetBytes(Crypto.Key),
                IV = Encoding.ASCII.GetBytes(Crypto.IV),
                Padding = PaddingMode.PKCS7,
                Mode = CipherMode.CBC
            };

            using ICryptoTransform transform = aes.CreateEncryptor(aes.Key, aes.IV);
            byte[] aesOut = transform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            transform.Dispose();
            // Base64 can contain '=' but never '|', so encrypted fields survive the '|' joining in
            // Auth, and the '=' split happens only after decryption.
            return Convert.ToBase64String(aesOut);
        }
        public static string Decrypt(string encrypted)
        {
            // Throws FormatException for text that is not Base64, and throws when the padding
            // check fails, for example on data not made by Encrypt.
            byte[] inputArray = Convert.FromBase64String(encrypted);

            using AesCryptoServiceProvider aes = new AesCryptoServiceProvider
            {
                BlockSize = 128,
                KeySize = 256,
                Key = Encoding.ASCII.GetBytes(Crypto.Key),
                IV = Encoding.ASCII.GetBytes(Crypto.IV),
                Padding = PaddingMode.PKCS7,
                Mode = CipherMode.CBC
            };
            using ICryptoTransform transform = aes.CreateDecryptor(aes.Key, aes.IV);
            byte[] ostr = transform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            transform.Dispose();
            return UTF8Encoding.UTF8.GetString(ostr);
        }


    }
}
