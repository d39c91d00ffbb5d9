/*
 * Converts between bytes, base-64 text and GZip-compressed text. The two base-64 methods wrap
 * System.Convert and turn any failure into a null result, while the GZip pair rethrows failures.
 * CompressGZip encodes a string as UTF-8, compresses it and returns base-64 text, and
 * DecompressGZip undoes those steps in reverse order, so "P,1.0,a/b/V.xml" survives a round trip
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace com.JALSAVAN.SB.UI.Updater.Common
{
    /// <summary>
    /// Text Helpers.
    /// </summary>
    public class TextHelper
    {
        #region [Convert ] - Bytes To Base64 String
        /// <summary>
        /// Convert byte array to base-64 string
        /// 
        /// N fact, System.Convert.ToBase64String has buiit-in. 
        /// It's adapter for compatibility with before version
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetBase64FromBytes(byte[] bytes)
        {
            string ret = null;
            try
            {
                // A null array makes Convert throw, and the catch turns that into a null return.
                ret = System.Convert.ToBase64String(bytes);
            }
            catch
            {
                return null;
            }
            return ret;

        }
        #endregion

        #region [Convert ] - Base64 String to Bytes
        /// <summary>
        /// Convert base-64 string to byte array
        /// 
        /// N fact, System.Convert.FromBase64String has buiit-in. 
        /// It's adapter for compatibility with before version
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static byte[] GetBytesFromBase64(string base64String)
        {
            byte[] ret = null;
            try
            {
                // Malformed input, such as a length that isn't a multiple of four, also ends in a
                // null return rather than an exception.
                ret = System.Convert.FromBase64String(base64String);
            }
            catch
            {
                return null;
            }
            return ret;
        }

        #endregion

        #region [GZip ] - Compress
        /// <summary>
        /// Text Gzip Compress String
        /// </summary>
        /// <param name="plainString"></param>
        /// <returns></returns>
        public static string CompressGZip(string plainString)
        {
            string ret = null;

            byte[] bytes = null;
            byte[] zipBytes = null;
            try
            {


                #region [ plain text->byte[] ]
                // A null plainString throws here, and the exception is rethrown to the caller.
                bytes = Encoding.UTF8.GetBytes(plainString);
                #endregion

                #region [ memory stream for compress ]
                using (MemoryStream msw = new MemoryStream())
                {
                    // An empty string yields no bytes, so nothing is compressed and the method
                    // returns null rather than base-64 text.
                    if (bytes.Length > 0)
                    {
                        using (GZipStream gzs = new GZipStream(msw, CompressionMode.Compress))
                        {
                            gzs.Write(bytes, 0, bytes.Length);
                        }
                        // ToArray is read only after the GZipStream has been disposed, because
                        // disposal writes the final compressed block and trailer into msw; reading
                        // inside the inner using would give a truncated stream.
                        zipBytes = msw.ToArray();
                        ret = System.Convert.ToBase64String(zipBytes);
                    }
                }
                #endregion
            }
            catch
            {
                ret = null;
                throw;
            }

            return ret;
        }
        #endregion

        #region [GZip ] - Decompress
        public static string DecompressGZip(string compressedString)
        {
            string ret = null;
            byte[] bytes = null;
            try
            {
                #region [ string->byte[] ]
                // Expects the base-64 text produced by CompressGZip; a null or malformed string
                // throws here.
                bytes = System.Convert.FromBase64String(compressedString);
                #endregion

                #region [ memory stream for decompress ]
                using (MemoryStream msr = new MemoryStream(bytes))
                {
                    using (GZipStream gzs = new GZipStream(msr, CompressionMode.Decompress))
                    {
                        using (MemoryStream msw = new MemoryStream())
                        {
                            // The whole decompressed stream is copied into memory before it is
                            // decoded as UTF-8, so multi-byte characters split across read buffers
                            // still decode correctly.
                            gzs.CopyTo(msw);
                            ret = Encoding.UTF8.GetString(msw.ToArray());
                        }
                    }
                }
                #endregion
            }
            catch
            {
                ret = null;
                throw;
            }

         
            return ret;
        }
        #endregion
    }
}
