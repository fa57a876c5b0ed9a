using System;
using System.Text;
using System.Security.Cryptography;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// String encryption class.
    /// </summary>
    /// <remarks>
    /// Encrypts and decrypts strings, for e.g. passwords to store in database
    /// </remarks>
    public class Security
    {
        private const string _key = "<encryption-key>";

        #region Static Method

        /// <summary>
        /// Encrypts a string.
        /// </summary>
        /// <param name="input">String value to encrypt</param>
        /// <returns>Returns the encrypted string.</returns>
        /// <example>
        /// Returns the encrypted value of a string.
        /// <code title="Example" description="The following code encrypts the password 'test' using the method Security.Encrypt()." lang="CS">
        ///<![CDATA[
        ///	// encrypt the password 'test'
        /// string encryptedPassword = Security.Encrypt("test");
        ///]]>
        /// </code>    
        /// </example>  
        public static string Encrypt(string input)
        {
            // Null input throws ArgumentNullException here. An empty string still encrypts, since
            // PKCS7 adds a full 8-byte block.
            byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);
            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            // The 16-byte MD5 digest of the key text serves as a two-key TripleDES key; Decrypt
            // must derive it the same way or decryption fails.
            byte[] keyArray = hashProvider.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
            
            hashProvider.Clear();

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            // ECB without an IV means the same input always yields the same output. Mode and
            // padding must match Decrypt.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tdes.Clear();
            // Example: "test" is 4 bytes, padded to 8, giving 12 Base64 characters; an 8-byte
            // input gains a whole padding block, 16 bytes, 24 characters.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// Decrypts a string.
        /// </summary>
        /// <param name="input">String value to decrypt.</param>
        /// <returns>Returns the decrypted string.</returns>
        /// <example>
        /// Returns the decrypted value of a string.
        /// <code title="Example" description="The following code encrypts the password 'test' using the method Security.Encrypt(), and then decrypts the same value." lang="CS">
        ///<![CDATA[
        ///	// encrypt the password 'test'
        /// string encryptedPassword = Security.Encrypt("test");
        /// 
        /// // now decrypt the encrypted password
        /// string decryptedPassword = Security.Decrypt(encryptedPassword);
        ///]]>
        /// </code>    
        /// </example>  
        public static string Decrypt(string input)
        {
            // Text that is not valid Base64 throws FormatException; a wrong length or bad padding
            // throws CryptographicException from TransformFinalBlock.
            byte[] inputArray = Convert.FromBase64String(input);
            MD5CryptoServiceProvider hashProvider = new MD5CryptoServiceProvider();
            byte[] keyArray = hashProvider.ComputeHash(UTF8Encoding.UTF8.GetBytes(_key));
            hashProvider.Clear();

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tdes.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray);
        }

        #endregion

    }
}
