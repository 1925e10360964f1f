using System;
using System.IO;
using System.Security.Cryptography;
using Zenject;

namespace Engine.Cryptography
{
    public class CryptHelper
    {
        #region основные методы

        /// <summary>
        /// Что бы расшифровать, нужно зашифровать
        /// </summary>
        public static string Encrypt(string originalString, byte[] bytesKey)
        {
            // Null or empty input returns an empty string, and Decrypt maps empty back to empty.
            if (string.IsNullOrEmpty(originalString))
            {
                return String.Empty;
            }
//Declare a new DES object for doing the encryption
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

//Set up streams and byte data structures for managing encrypted data
            MemoryStream memoryStream = new MemoryStream();
            // The same byte array serves as key and IV, so Decrypt needs identical bytes. DES
            // takes an 8-byte key.
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                cryptoProvider.CreateEncryptor(bytesKey, bytesKey), CryptoStreamMode.Write);

            // StreamWriter writes UTF-8 by default, which StreamReader reads back by default.
            StreamWriter streamWriter = new StreamWriter(cryptoStream);

//Write all the data into a stream using a StreamWriter object so that 
//all of the data is encrypted before written to memory.
            streamWriter.Write(originalString);
            streamWriter.Flush();

//Important! the final block needs to be written so that all the data is encrypted
            cryptoStream.FlushFinalBlock();
            streamWriter.Flush();

//convert to a base64 string to get passed around easier.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int) memoryStream.Length);
        }

        /// <summary>
        /// be sure to use the same key
        /// </summary>
        public static string Decrypt(string cryptedString, byte[] bytesKey)
        {
            // A non-Base64 string throws FormatException when decoded below, because that happens
            // outside the try.
            if (string.IsNullOrEmpty(cryptedString))
            {
                return String.Empty;
            }

            string result = string.Empty;
//Be sure to use the same key to decrypt

            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

//put our base64 string back into a stream for processing
            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                cryptoProvider.CreateDecryptor(bytesKey, bytesKey), CryptoStreamMode.Read);

            StreamReader streamReader = new StreamReader(cryptoStream);

//reads it back to a string
            try
            {
                // Failures while reading, such as bad padding from a wrong key, yield an empty
                // string instead of an exception.
                result = streamReader.ReadToEnd();
            }
            catch
            {
            }
            return result;
        }

        #endregion
    }
}
