using System;
using System.IO;
using System.Security.Cryptography;
using System.Web.Security;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Static helpers for Windows DPAPI protection, password hashing and AES with Base64 text.
    /// </summary>
    public class Cryptography
    {
        /// <summary>
        /// Addition entropy to use when encryption passwords and other sensitive data.
        /// </summary>
        private static readonly byte[] m_additionalEntropy = { 0, 0, 0, 0, 0 };

        /// <summary>
        /// Encrypt data using Windows' native Protected Data (DPAPI) functionality
        /// </summary>
        /// <param name="data">The data to protect</param>
        /// <returns>The encrypted data</returns>
        public static byte[] Protect(byte[] data)
        {
            try
            {
                // CurrentUser scope means only the same Windows account can unprotect the result,
                // and the entropy passed here must match the entropy used in Unprotect.
                return ProtectedData.Protect(data, m_additionalEntropy, DataProtectionScope.CurrentUser);
            }
            catch (CryptographicException e)
            {
                // The exception policy decides whether to rethrow; when it does not, callers
                // receive null and must check for it.
                bool rethrow = ExceptionPolicy.HandleException(e, ExceptionPolicies.Internal);
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Decrypt data using Windows' native Protected Data (DPAPI) functionality
        /// </summary>
        /// <param name="data">The encrypted data</param>
        /// <returns>The decrypted data</returns>
        public static byte[] Unprotect(byte[] data)
        {
            try
            {
                return ProtectedData.Unprotect(data, m_additionalEntropy, DataProtectionScope.CurrentUser);
            }
            catch (CryptographicException e)
            {
                bool rethrow = ExceptionPolicy.HandleException(e, ExceptionPolicies.Internal);
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Hash a password using the SHA1 hash algorithm
        /// </summary>
        /// <param name="password">The password to hash</param>
        /// <returns>The password's hash value</returns>
        public static string HashPassword(string password)
        {
            // The result is a hex string of the SHA1 digest, 40 characters long.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(password, "sha1");
        }

        /*
         * MODEL: http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.aspx
        */
        internal static string encryptToAES_Base64(string plainText, byte[] Key, byte[] IV)
        {
            // An empty string is rejected too, with the same exception type as null.
            if (plainText == null || plainText.Length <= 0)
            {
                throw new ArgumentNullException("plainText");
            }
            if (Key == null || Key.Length <= 0)
            {
                throw new ArgumentNullException("Key");
            }
            if (IV == null || IV.Length <= 0)
            {
                throw new ArgumentNullException("IV");
            }

            MemoryStream cipherStream = null;
            RijndaelManaged rijAlg = null;
            try
            {
                rijAlg = new RijndaelManaged();
                // The 128-bit block size means the IV must be 16 bytes.
                rijAlg.KeySize = 128;
                rijAlg.BlockSize = 128;

                ICryptoTransform encryptor = rijAlg.CreateEncryptor(Key, IV);
                cipherStream = new MemoryStream();
                // Disposing the CryptoStream writes the final padded block, so the ToArray call
                // must come after these using blocks end.
                using (CryptoStream csEncrypt = new CryptoStream(cipherStream, encryptor, CryptoStreamMode.Write))
                {
                    // StreamWriter defaults to UTF-8, which the StreamReader in
                    // decryptFromBase64_AES also uses.
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        swEncrypt.Write(plainText);
                    }
                }
            }
            finally
            {
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            // With PKCS7 padding, a 5-byte UTF-8 plaintext becomes 16 cipher bytes, which become
            // 24 Base64 characters.
            return Convert.ToBase64String(cipherStream.ToArray());
        }

        /*
         * MODEL: http://msdn.microsoft.com/en-us/library/system.security.cryptography.rijndaelmanaged.aspx
         */
        internal static string decryptFromBase64_AES(string base64CipherText, byte[] Key, byte[] IV)
        {
            if (base64CipherText == null || base64CipherText.Length <= 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (Key == null || Key.Length <= 0)
            {
                throw new ArgumentNullException("Key");
            }
            if (IV == null || IV.Length <= 0)
            {
                throw new ArgumentNullException("IV");
            }

            // Invalid Base64 throws FormatException here, before any cipher object exists.
            byte[] cipherText = Convert.FromBase64String(base64CipherText);

            // Declare the RijndaelManaged object
            // used to decrypt the data.
            RijndaelManaged rijAlg = null;
            string plaintext = null;
            try
            {
                // Create a RijndaelManaged object
                // with the specified key and IV.
                rijAlg = new RijndaelManaged();
                // The default block size is 128 bits, matching encryptToAES_Base64, so a 16-byte
                // IV is expected.
                rijAlg.Key = Key;
                rijAlg.IV = IV;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    // A wrong key or corrupted data usually fails on padding, and that exception
                    // is not caught here.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (rijAlg != null)
                    rijAlg.Clear();
            }

            return plaintext; 
        }
    }
}
