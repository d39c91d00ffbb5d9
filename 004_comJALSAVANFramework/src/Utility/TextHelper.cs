#region Comment

// ----------------------------------------------------------------
//
// File name : TextHelper.cs
// Purpose   : text compression and password rule helpers
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace com.JALSAVAN.Framework.Utility
{
    /// <summary>
    /// Text helpers, usable as extension methods on string.
    /// </summary>
    public static class TextHelper
    {
        #region [GZip ] - Compress
        /// <summary>
        /// base64(gzip(UTF-8 text)); an empty text gives null.
        /// </summary>
        public static string CompressGZip(this string plainString)
        {
            string ret = null;
            byte[] bytes = Encoding.UTF8.GetBytes(plainString);

            using (MemoryStream msw = new MemoryStream())
            {
                if (bytes.Length > 0)
                {
                    using (GZipStream gzs = new GZipStream(msw, CompressionMode.Compress))
                    {
                        gzs.Write(bytes, 0, bytes.Length);
                    }
                    ret = System.Convert.ToBase64String(msw.ToArray());
                }
            }
            return ret;
        }
        #endregion

        #region [GZip ] - Decompress
        /// <summary>
        /// Inverse of CompressGZip.
        /// </summary>
        public static string DecompressGZip(this string compressedString)
        {
            byte[] bytes = System.Convert.FromBase64String(compressedString);

            using (MemoryStream msr = new MemoryStream(bytes))
            using (GZipStream gzs = new GZipStream(msr, CompressionMode.Decompress))
            using (MemoryStream msw = new MemoryStream())
            {
                gzs.CopyTo(msw);
                return Encoding.UTF8.GetString(msw.ToArray());
            }
        }
        #endregion

        #region [Password ] - Rule
        /// <summary>
        /// True when the password has at least minLength characters, minSpecialCount characters
        /// that are neither letters nor digits and minDigitCount digits.
        /// </summary>
        public static bool IsStrongPassword(this string password, int minLength, int minSpecialCount, int minDigitCount)
        {
            if (password == null || password.Length < minLength)
            {
                return false;
            }

            int specialCount = 0;
            int digitCount = 0;
            foreach (char c in password)
            {
                if (char.IsDigit(c))
                {
                    digitCount++;
                }
                else if (!char.IsLetter(c))
                {
                    specialCount++;
                }
            }
            return specialCount >= minSpecialCount && digitCount >= minDigitCount;
        }
        #endregion
    }
}
