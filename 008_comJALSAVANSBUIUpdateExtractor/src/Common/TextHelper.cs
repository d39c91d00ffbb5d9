/*
 * Converts between byte arrays, Base64 text and GZip-compressed UTF-8 text. The Base64 helpers
 * turn any conversion error into a null result, while the GZip pair rethrows errors to the caller.
 * CompressGZip turns text into UTF-8 bytes, gzips them and returns Base64. DecompressGZip reverses
 * those steps, so its expected input is a string produced by CompressGZip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace com.JALSAVAN.SB.UI.UpdateExtractor.Common
{
    public class TextHelper
    {
        /// <summary>
        /// Gets the base64 from bytes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <returns></returns>
        public static string GetBase64FromBytes(byte[] bytes)
        {
            string _result;

            try
            {
                // Convert.ToBase64String throws on a null array, and the catch turns that into a
                // null result.
                _result = Convert.ToBase64String(bytes);
            }
            catch
            {
                return null;
            }

            return _result;
        }

        /// <summary>
        /// Gets the bytes from base64.
        /// </summary>
        /// <param name="base64String">The base64 string.</param>
        /// <returns></returns>
        public static byte[] GetBytesFromBase64(string base64String)
        {
            byte[] _result;

            try
            {
                // Null or malformed Base64, such as a wrong length or stray characters, makes
                // FromBase64String throw, so callers get null instead of an exception and must
                // check for it.
                _result = Convert.FromBase64String(base64String);
            }
            catch
            {
                return null;
            }

            return _result;
        }

        /// <summary>
        /// Compresses the GZip.
        /// </summary>
        /// <param name="plainString">The plain string.</param>
        /// <returns></returns>
        public static string CompressGZip(string plainString)
        {
            string _result = null;
            byte[] _bytes = null;
            byte[] _compressedBytes = null;

            try
            {
                // A null input throws here and is rethrown by the catch below.
                _bytes = Encoding.UTF8.GetBytes(plainString);

                using (System.IO.MemoryStream _memoryStream = new System.IO.MemoryStream())
                {
                    // Empty input skips compression entirely, so an empty string yields null
                    // instead of an empty GZip stream.
                    if (_bytes.Length > 0)
                    {
                        using (System.IO.Compression.GZipStream _gzipStream = new System.IO.Compression.GZipStream(_memoryStream, System.IO.Compression.CompressionMode.Compress))
                        {
                            _gzipStream.Write(_bytes, 0, _bytes.Length);
                        }

                        // The GZip stream must be disposed before this read, because disposing
                        // flushes the last compressed block and the GZip footer; ToArray still
                        // works on the closed MemoryStream.
                        _compressedBytes = _memoryStream.ToArray();

                        _result = Convert.ToBase64String(_compressedBytes);
                    }
                }
            }
            catch
            {
                _result = null;
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Decompresses the GZip.
        /// </summary>
        /// <param name="compressedString">The compressed string.</param>
        /// <returns></returns>
        public static string DecompressGZip(string compressedString)
        {
            string _result = null;
            byte[] _compressedBytes = null;

            try
            {
                // Bad Base64 or corrupt GZip data throws here or during the copy below, and is
                // rethrown to the caller.
                _compressedBytes = Convert.FromBase64String(compressedString);

                using (System.IO.MemoryStream _memoryStream = new System.IO.MemoryStream(_compressedBytes))
                {
                    using (System.IO.Compression.GZipStream _gzipStream = new System.IO.Compression.GZipStream(_memoryStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        using (System.IO.MemoryStream _decompressedStream = new System.IO.MemoryStream())
                        {
                            // The decompressed size is unknown up front, so the whole stream is
                            // copied into a growable buffer before UTF-8 decoding.
                            _gzipStream.CopyTo(_decompressedStream);
                            _result = Encoding.UTF8.GetString(_decompressedStream.ToArray());
                        }
                    }
                }
            }
            catch
            {
                _result = null;
                throw;
            }

            return _result;
        }
    }
}
