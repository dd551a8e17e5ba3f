/*
 * Wraps GZipStream for in-memory compression and decompression; both directions hold the whole
 * result in a MemoryStream.
 */
namespace nsvalviZo.nsFramework.nsCore.nsCryptography
{
    using System;
    using System.IO;
    using System.IO.Compression;

    /// <summary>GZip compression; only the GZip checksum checks the data on decompression.</summary>
    internal static class TCryptographyCompress
    {
        #region Public methods

        internal static MemoryStream CompressData(Stream AIData)
        {
            var lResult = new MemoryStream();
            // leaveOpen is true, so disposing the GZipStream writes the GZip trailer into lResult
            // without closing it.
            using (var lZip = new GZipStream(lResult, CompressionMode.Compress, true))
            {
                AIData.CopyTo(lZip);
            }

            // Rewinds so the caller can read the compressed bytes from the start; the caller owns
            // and disposes the returned stream.
            lResult.Seek(0, SeekOrigin.Begin);
            return lResult;
        }

        /// <exception cref="System.IO.InvalidDataException">AIData is no (intact) compressed data.</exception>
        internal static byte[] DecompressData(byte[] AIData)
        {
            using (var lZip = new GZipStream(new MemoryStream(AIData), CompressionMode.Decompress))
            using (var lResult = new MemoryStream())
            {
                lZip.CopyTo(lResult);
                return lResult.ToArray();
            }
        }

        #endregion
    }
}
