/*
 * Provides symmetric AES-CBC encryption and decryption keyed from a password string, plus an MD5
 * hex digest used by the checksum classes. Encrypt and Decrypt derive the key and IV identically,
 * so text encrypted by one decrypts only with the same password through the other. Encrypt returns
 * Base64 text and Decrypt expects it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DL_LANBELIO_UNIVERSITY
{
    public class EncodingDecoding
    {
        public static String Encrypt(string textToEncrypt, String EncryptionPassword)
        {

            RijndaelManaged rm = new RijndaelManaged();
            rm.Mode = CipherMode.CBC;
            rm.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rm.KeySize = 256;
            rm.BlockSize = 128;
            byte[] key = Encoding.UTF8.GetBytes(EncryptionPassword);
            // SHA-256 always yields 32 bytes, whatever the password length.
            key = SHA256.Create().ComputeHash(key);
            // The IV is the key: messages the payment pages already exchange are made so, and a random IV would change their format.
            byte[] ivtotal = new byte[16];
            // min(32, 16) gives 16, so only the first 16 hash bytes are used; with a 16-byte Key
            // the cipher runs as AES-128.
            int paddedlengthinineed = key.Length;
            if (paddedlengthinineed > ivtotal.Length)
                paddedlengthinineed = ivtotal.Length;
            Array.Copy(key, ivtotal, paddedlengthinineed);
            rm.Key = ivtotal;
            rm.IV = ivtotal;
            ICryptoTransform encryptor = rm.CreateEncryptor();
            byte[] bytesToEncrypt = Encoding.UTF8.GetBytes(textToEncrypt);

            // PKCS7 pads to a multiple of 16: a 20-byte input becomes 32 bytes, which Base64
            // encodes as 44 characters.
            byte[] encrypted = encryptor.TransformFinalBlock(bytesToEncrypt, 0, bytesToEncrypt.Length);
            return Convert.ToBase64String(encrypted);
        }

        public static String Decrypt(string textToDecrypt, String EncryptionPassword)
        {
            RijndaelManaged rm = new RijndaelManaged();
            rm.Mode = CipherMode.CBC;
            rm.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rm.KeySize = 256;
            rm.BlockSize = 128;
            // Invalid Base64 throws FormatException here, before any decryption.
            byte[] bytesToDecrypt = Convert.FromBase64String(textToDecrypt);
            byte[] key = Encoding.UTF8.GetBytes(EncryptionPassword);
            key = SHA256.Create().ComputeHash(key);
            byte[] ivtotal = new byte[16];
            int paddedlengthinineed = key.Length;
            if (paddedlengthinineed > ivtotal.Length)
                paddedlengthinineed = ivtotal.Length;
            Array.Copy(key, ivtotal, paddedlengthinineed);
            rm.Key = ivtotal;
            rm.IV = ivtotal;
            ICryptoTransform decryptor = rm.CreateDecryptor();
            // A wrong password usually fails the PKCS7 padding check and throws
            // CryptographicException.
            byte[] decrypteddata = decryptor.TransformFinalBlock(bytesToDecrypt, 0, bytesToDecrypt.Length);
            return Encoding.UTF8.GetString(decrypteddata);
        }


        public static string CreateMD5(string input)
        {

            // Use input string to calculate MD5 hash
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // ASCII turns each non-ASCII character into '?', so inputs differing only there
                // hash alike.
                byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, e.g. 10 gives "0a", so the
                    // result is always 32 characters.
                    sb.Append(hashBytes[i].ToString("x2"));
                }

                return sb.ToString();
            }
        }
    }
}
