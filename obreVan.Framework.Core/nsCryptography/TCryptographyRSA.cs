/*
 * Builds an RSACryptoServiceProvider from an XML key string for each call and disposes it
 * afterwards, so no key state is kept between calls. Signature checks hash the data with SHA-1,
 * and decryption splits the ciphertext into key-sized blocks.
 */
namespace nsvalviZo.nsFramework.nsCore.nsCryptography
{
    using System;
    using System.IO;
    using System.Security.Cryptography;

    /// <summary>RSA signature check and decryption with a key given as RSA key XML (see TKeyWrapper).</summary>
    internal static class TCryptographyRSA
    {
        #region Public methods

        internal static bool VerifyData(byte[] AISignature, byte[] AIData, string AIKey)
        {
            using (var lRSA = CreateProvider(AIKey))
            {
                // Returns false rather than throwing when the signature does not match the data.
                return lRSA.VerifyData(AIData, new SHA1CryptoServiceProvider(), AISignature);
            }
        }

        /// <summary>Decrypts AIData block by block (one block per key length, PKCS#1 v1.5 padding).</summary>
        internal static byte[] DecryptData(byte[] AIData, string AIKey)
        {
            if (AIData == null)
            {
                throw new ArgumentNullException("AIData");
            }

            using (var lRSA = CreateProvider(AIKey))
            using (var lResult = new MemoryStream())
            {
                // A 2048-bit key gives 256-byte blocks, so 512 bytes of ciphertext are decrypted
                // as two blocks whose plain texts are appended in order.
                var lBlockSize = lRSA.KeySize / 8;
                // An empty AIData skips the loop and returns an empty array.
                for (var lOffset = 0; lOffset < AIData.Length; lOffset += lBlockSize)
                {
                    var lBlock = new byte[Math.Min(lBlockSize, AIData.Length - lOffset)];
                    Array.Copy(AIData, lOffset, lBlock, 0, lBlock.Length);
                    var lPlain = lRSA.Decrypt(lBlock, false);
                    lResult.Write(lPlain, 0, lPlain.Length);
                }

                return lResult.ToArray();
            }
        }

        #endregion

        #region Workingmethods

        private static RSACryptoServiceProvider CreateProvider(string AIKey)
        {
            // Decrypting needs the private key parameters in the XML; a public key is enough for
            // VerifyData.
            if (string.IsNullOrEmpty(AIKey))
            {
                throw new ArgumentNullException("AIKey");
            }

            var lRSA = new RSACryptoServiceProvider();
            lRSA.FromXmlString(AIKey);
            return lRSA;
        }

        #endregion
    }
}
