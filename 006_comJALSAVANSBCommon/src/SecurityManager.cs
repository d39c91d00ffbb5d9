/*
 * Provides string encryption and decryption with 128-bit AES (CBC, PKCS7), SHA-256 hex hashing,
 * and conversion between decimal numbers and base-N strings written with digits and then capital
 * letters. The one-argument Encrypt and Decrypt load key text through GetAESKey and pass it to the
 * two-argument overloads, which call the private AES routines. Cipher text travels as Base64, so
 * Decrypt needs exactly what Encrypt produced with the same key.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using com.JALSAVAN.Framework.Utility;

namespace com.JALSAVAN.SB.Common
{
    public class SecurityManager
    {
        public const int _NUMERIC_SYSTEM_SCALE = 36;
        public const int _ALPHABETIC_BASE_CODE = 55;

        public static string Encrypt(string data)
        {
            return SecurityManager.Encrypt(data, GetAESKey("CommonKey"));
        }

        public static string Encrypt(string data, string key)
        {
            return AESEncrypt(data, key);
        }


        public static string Decrypt(string data)
        {
            return SecurityManager.Decrypt(data, GetAESKey("CommonKey"));
        }

        public static string Decrypt(string data, string key)
        {
            return AESDecrypt(data, key);
        }


        public static int GetPowerByBase(double x, double baseNum)
        {
            // Uses the change-of-base rule and truncates: for x = 100 and base 36, 4.605 / 3.584 =
            // 1.28, which gives 1.
            return (int)(Math.Log(x) / Math.Log(baseNum));
        }

        /// <summary>
        /// 36진수로 변환합니다.
        /// </summary>
        /// <param name="num">변환할 10진수</param>
        /// <returns></returns>
        public static string GetScaleNumByDecimal(int systemScale, long num)
        {
            int power = GetPowerByBase(num, systemScale);
            long multi = num;
            StringBuilder sb = new StringBuilder();

            // Power is the index of the highest digit, and digits are taken greedily from that
            // place down. For num = 100 in base 36, i = 1 gives k = 36, count = 2, remainder 28; i
            // = 0 gives count = 28, written as 'S' (28 + 55 = 83), so the result is "2S".
            for (int i = power; i >= 0; i--)
            {
                long k = ((long)Math.Pow(systemScale, i));
                int count = (int)(multi / k);
                int countTotal = count;
                multi -= k * count;
                sb.Append(GetScaleNumCharater(countTotal));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 36진수를 10진수로 변환합니다.
        /// </summary>
        /// <param name="num">36진수로 변환할 수</param>
        /// <returns></returns>
        public static long GetDecimalNumByScale(int systemScale, string num)
        {
            long ret = 0;
            char[] carry = num.ToCharArray();

            for (int i = 0; i < carry.Length; i++)
            {
                // Weights each character by the base raised to its distance from the end; "2S" in
                // base 36 is 2 × 36 + 28 × 1 = 100.
                long k = (long)Math.Pow(systemScale, (carry.Length - i - 1));
                ret += k * GetDecimalNumCharater(carry[i]);
            }
            return ret;
        }

        public static string GetScaleNumCharater(int num)
        {
            if (num >= 10)
            {
                /*
                65: A
                71: G
                90: Z

                10: A
                16: G
                35: Z

                Alphabetic Character = Base Decimal Code + Decimal (+ 0x37(55))
                */
                return Convert.ToString((char)(num + _ALPHABETIC_BASE_CODE));
            }
            else
            {
                return num.ToString();
            }
        }

        public static int GetDecimalNumCharater(char num)
        {
            int dec = (int)num;
            // Characters below 'A' (65) are read as digits offset by '0' (48); all others are
            // offset by 55, so 'A' maps to 10 and 'Z' to 35.
            if (dec < 65)
            {
                dec = dec - 48;
            }
            else
            {
                dec = dec - _ALPHABETIC_BASE_CODE;
            }
            return dec;
        }

        public static string GetAESKey(string keyName)
        {
            string ret = null;

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            try
            {
                // The resource name is the fixed namespace prefix plus keyName, and the whole
                // resource text becomes the key. A missing resource gives a null stream, the
                // StreamReader constructor then throws, and the empty catch leaves the result
                // null.
                Stream stream = myAssembly.GetManifestResourceStream("com.JALSAVAN.SB.Common.Key." + keyName);
                StreamReader sr = new StreamReader(stream);
                ret = sr.ReadToEnd();
            }
            catch
            {
            }
            return ret;
        }

        #region AES Encryption

        /// <summary>
        /// AES 128 암호화 모드로 암호화를 호출합니다.
        /// </summary>
        /// <param name="textToEncrypt">암호화할 원본 문자열</param>
        /// <returns>암호화된 문자열</returns>
        private static string AESEncrypt(string textToEncrypt, string key)
        {
            string outStr = textToEncrypt;
            try
            {
                RijndaelManaged rijndaelCipher = new RijndaelManaged();
                rijndaelCipher.Mode = CipherMode.CBC;
                rijndaelCipher.Padding = PaddingMode.PKCS7;
                rijndaelCipher.KeySize = 0x80;
                rijndaelCipher.BlockSize = 0x80;

                // The key text becomes exactly 16 bytes: UTF-8 bytes past 16 are dropped, and
                // shorter keys are zero-filled (a 10-byte key leaves the last 6 bytes at 0).
                // AESDecrypt repeats this step, so the two must stay identical or existing cipher
                // text stops decrypting.
                byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                byte[] keyBytes = new byte[16];

                int len = pwdBytes.Length;
                if (len > keyBytes.Length) len = keyBytes.Length;

                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelCipher.Key = keyBytes;
                rijndaelCipher.IV = keyBytes;

                ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
                byte[] plainText = System.Text.Encoding.UTF8.GetBytes(textToEncrypt);
                // PKCS7 always adds 1 to 16 bytes, so a 5-byte input gives 16 cipher bytes and 24
                // Base64 characters.
                outStr = Convert.ToBase64String(transform.TransformFinalBlock(plainText, 0, plainText.Length));
            }
            catch
            {
            }
            finally
            {
            }
            return outStr;
        }

        /// <summary>
        /// AES 128 복호화 모드로 복호화를 호출합니다.
        /// </summary>
        /// <param name="textToDecrypt">복호화할 원본 문자열</param>
        /// <returns>복호화 된 문자열</returns>
        private static string AESDecrypt(string textToDecrypt, string key)
        {
            // Starts as the input, so text that is not valid Base64 or that fails to decrypt comes
            // back unchanged through the empty catch.
            string outStr = textToDecrypt;

            try
            {
                RijndaelManaged rijndaelCipher = new RijndaelManaged();
                rijndaelCipher.Mode = CipherMode.CBC;
                rijndaelCipher.Padding = PaddingMode.PKCS7;
                rijndaelCipher.KeySize = 0x80;
                rijndaelCipher.BlockSize = 0x80;

                byte[] encryptedData = Convert.FromBase64String(textToDecrypt);

                byte[] pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
                byte[] keyBytes = new byte[16];

                int len = pwdBytes.Length;
                if (len > keyBytes.Length) len = keyBytes.Length;

                Array.Copy(pwdBytes, keyBytes, len);
                rijndaelCipher.Key = keyBytes;
                rijndaelCipher.IV = keyBytes;

                // Reverses AESEncrypt: the Base64 is decoded first, then decrypted with the same
                // 16-byte key derivation, and the PKCS7 padding is removed before UTF-8 decoding.
                byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                outStr = System.Text.Encoding.UTF8.GetString(plainText);
            }
            catch
            {
            }
            finally
            {
            }
            return outStr;
        }
        #endregion


        public static string GetSHA256Hash(string data)
        {
            SHA256 sha256 = new SHA256Managed();
            // The input is encoded as ASCII before hashing, and each of the 32 hash bytes is
            // written as two lowercase hex digits, giving a 64-character string.
            byte[] result = sha256.ComputeHash(System.Text.Encoding.ASCII.GetBytes(data));

            StringBuilder sb = new StringBuilder();
            foreach (byte b in result)
            {
                sb.AppendFormat("{0:x2}", b);
            }
            
            return sb.ToString();
        }
    }
}
