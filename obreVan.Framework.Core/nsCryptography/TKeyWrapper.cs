namespace nsvalviZo.nsFramework.nsCore.nsCryptography
{
    using System;
    using System.Text;

    /// <summary>Keys are kept in the code as base64 text of their RSA key XML (RSA.ToXmlString).</summary>
    internal static class TKeyWrapper
    {
        #region Public methods

        /// <exception cref="System.FormatException">AIWrappedKey is no wrapped key.</exception>
        internal static string ExtractKey(string AIWrappedKey)
        {
            if (AIWrappedKey == null)
            {
                throw new ArgumentNullException("AIWrappedKey");
            }

            // Base64 decoding throws FormatException on invalid input. The decoded bytes are read
            // as UTF-8 key XML for TCryptographyRSA.
            return Encoding.UTF8.GetString(Convert.FromBase64String(AIWrappedKey));
        }

        #endregion
    }
}
