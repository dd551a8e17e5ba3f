/*
 * Turns a framed, signed activation response stream into TLicense objects. ProcessResponse calls
 * ReadActivationSettings, which verifies and decrypts the response, rejects an error document and
 * parses each ActivationResponse element into a pair of request and response settings. The first
 * request GUID found names a stored request file in the licence folder, which is decrypted and
 * parsed the same way. Each response's request part must pass IsValid against that stored request
 * before TLicenseFactory builds a licence. The stored file is deleted only after every licence is
 * built.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using nsvalviZo.nsFramework.nsCore.nsCryptography;
    using nsvalviZo.nsFramework.nsCore.nsXml;

    /// <summary>
    /// Keeps the four constructor values and reuses them in every parse step: the namespace is
    /// bound to the "fr" prefix for all XPath queries, and the connection string is copied into
    /// each parsed TRequestSettings.
    /// </summary>
    internal sealed class TActivationResponse
    {
        #region Variables

        /// <summary>
        /// ParseResponse compares this by value with the configured namespace, and only on a match
        /// does it read the catalog name and licence kind elements.
        /// </summary>
        private const string cNAMESPACE_BELNORO = "http://www.caldaren/freigabe/2006";

        /// <summary>
        /// CheckResponseError compares this with the root element's qualified Name, so a root
        /// written with a prefix would not be recognised as an error.
        /// </summary>
        private const string cELEMENT_ACTIVATIONRESPONSEERROR = "ActivationErrorResponse";

        /// <summary>
        /// Each key string goes through TKeyWrapper.ExtractKey before use: the first verifies the
        /// response signature, the second is used to decrypt the response, and the third decrypts
        /// the stored request file.
        /// </summary>
        private const string cKEY_RESPONSE_SIGN = "RSA_RESPONSE_SIGN_KEY_PLACEHOLDER";
        private const string cKEY_RESPONSE_DECRYPT = "RSA_RESPONSE_DECRYPT_KEY_PLACEHOLDER";
        private const string cKEY_REQUEST_DECRYPT = "RSA_REQUEST_DECRYPT_KEY_PLACEHOLDER";

        private string _sCorporation = string.Empty;
        private string _sNamespace = string.Empty;
        private string _sLicensePath = string.Empty;
        private string _sLicenseConnection = string.Empty;

        #endregion

        #region Public methods

        /// <summary>
        /// Each argument is checked in order, and a null or empty value throws at once, so the
        /// first bad argument decides which detail code is raised; the instance never holds empty
        /// settings.
        /// </summary>
        internal TActivationResponse(string AICompany, string AINamespace, string AILicensePath, string AILicenseConnection)
        {
            if (string.IsNullOrEmpty(AICompany))
            {
                throw new TLicenseException(11, 26, 8);
            }

            if (string.IsNullOrEmpty(AINamespace))
            {
                throw new TLicenseException(11, 26, 9);
            }

            if (string.IsNullOrEmpty(AILicensePath))
            {
                throw new TLicenseException(11, 26, 10);
            }

            if (string.IsNullOrEmpty(AILicenseConnection))
            {
                throw new TLicenseException(11, 26, 11);
            }

            _sCorporation = AICompany;
            _sLicensePath = AILicensePath;
            _sNamespace = AINamespace;
            _sLicenseConnection = AILicenseConnection;
        }

        #region TResponse decryption handling

        /// <summary>
        /// Returns one licence per ActivationResponse element, in document order. A null stream
        /// throws before any reading. A TResponseErrorException (no activations, missing request
        /// file, failed request check, error document) is rethrown, and any other exception is
        /// wrapped in a new TLicenseException built from it.
        /// </summary>
        internal TLicense[] ProcessResponse(System.IO.Stream AIResponseStream)
        {
            if (AIResponseStream == null)
            {
                throw new TLicenseException(11, 26, 2);
            }

            try
            {
                var laID = default(System.Guid);
                // laID holds the request GUID of the first ActivationResponse element and stays
                // Guid.Empty when there is none, a case the empty check below rejects anyway.
                var laActivations = this.ReadActivationSettings(AIResponseStream, out laID);

                // Gibt es überhaupt Freigaben im Resonse?
                if (laActivations.Length == 0)
                {
                    throw new TResponseErrorException(16, 26, 4);
                }

                var licenses = new List<TLicense>();
                // Guid.ToString uses the hyphenated 32-digit format followed by ".nar"; this
                // single file is the reference for every response in the batch, even if their
                // GUIDs differ.
                var lsRequestFile = Path.Combine(_sLicensePath, laID.ToString() + ".nar");
                var ltRequestSettingsLocalFile = this.LoadRequestLocal(lsRequestFile);

                foreach (var actSetting in laActivations)
                {
                    var lsError = string.Empty;
                    // One false result aborts the whole batch, so no licence is returned and the
                    // request file stays on disk; lsError carries the reason into the exception.
                    if (ltRequestSettingsLocalFile.IsValid(actSetting.Request, ref lsError) == false)
                    {
                        throw new TResponseErrorException(16, 26, 5, lsError);
                    }

                    licenses.Add(TLicenseFactory.Create(actSetting, _sCorporation));
                }

                // Runs only after all responses passed, so any earlier failure leaves the request
                // file in place for a later call.
                this.DeleteRequestLocal(lsRequestFile);

                return licenses.ToArray();
            }
            catch (TResponseErrorException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TLicenseException(10, 26, 3, ex);
            }
        }

        #endregion

        #endregion

        #region Workingmethods

        /// <summary>
        /// A missing file throws TResponseErrorException, which ProcessResponse passes on
        /// unchanged. The XmlDocument itself is handed to ParseRequest, so its
        /// "./fr:ActivationRequest/..." paths require ActivationRequest to be the root element of
        /// the stored file.
        /// </summary>
        private TRequestSettings LoadRequestLocal(string AIFileName)
        {
            if (File.Exists(AIFileName) == false)
            {
                throw new TResponseErrorException(16, 26, 7);
            }

            var ljStream = File.OpenRead(AIFileName);
            try
            {
                var larrDecryptByte = this.DecryptRequestStream(ljStream);
                var liDoc = TXmlHelper.FromByteArray(larrDecryptByte);
                var lmNamespaceMgr = new XmlNamespaceManager(liDoc.NameTable);
                // The stored file must use the configured namespace, or none of the "fr" queries
                // can match its elements.
                lmNamespaceMgr.AddNamespace("fr", _sNamespace);

                var laRequestSetting = this.ParseRequest(liDoc, lmNamespaceMgr);
                return laRequestSetting;
            }
            finally
            {
                // Closing in finally releases the file handle even when decryption or parsing
                // throws, so DeleteRequestLocal can later remove the file.
                ljStream.Close();
            }
        }

        /// <summary>
        /// A file that is already gone is not treated as an error, so this step cannot fail the
        /// activation for that reason.
        /// </summary>
        private void DeleteRequestLocal(string AIFileName)
        {
            if (File.Exists(AIFileName) == false)
            {
                return;
            }

            File.Delete(AIFileName);
        }

        /// <summary>
        /// The error check runs before any parsing. The "//" query finds ActivationResponse
        /// elements at any depth, and each yields one request/response pair.
        /// </summary>
        private TActivationSettings[] ReadActivationSettings(System.IO.Stream AIResponseStream, out System.Guid AORequestID)
        {
            var byDecryptByte = this.DecryptResponseStream(AIResponseStream);
            var xmlDoc = TXmlHelper.FromByteArray(byDecryptByte);
            var nsManager = new XmlNamespaceManager(xmlDoc.NameTable);
            nsManager.AddNamespace("fr", _sNamespace);

            this.CheckResponseError(xmlDoc.DocumentElement, nsManager);

            var licenseActList = new List<TActivationSettings>();
            var nodeActivationResponseList = xmlDoc.SelectNodes("//fr:ActivationResponse", nsManager);

            // Für den Rückschluss auf die Anfragedatei
            AORequestID = Guid.Empty;

            foreach (XmlElement nodeActivationResponse in nodeActivationResponseList)
            {
                var laRequestSettings = this.ParseRequest(nodeActivationResponse, nsManager);
                var laResponseSettings = this.ParseResponse(nodeActivationResponse, nsManager);

                // Only the first element's GUID is kept, so later elements cannot change which
                // request file ProcessResponse loads.
                if (AORequestID == Guid.Empty)
                {
                    AORequestID = laRequestSettings.ID;
                }

                licenseActList.Add(new TActivationSettings(laRequestSettings, laResponseSettings));
            }

            return licenseActList.ToArray();
        }

        /// <summary>
        /// Reads licence fields from the children of one ActivationResponse element. The sub-type
        /// is always empty, catalog and licence identifier stay empty unless the namespace matches
        /// cNAMESPACE_BELNORO, and TimeSpan.MaxValue is passed as the fallback for AblaufZeitraum.
        /// </summary>
        private TResponseSettings ParseResponse(XmlElement AIElement, XmlNamespaceManager AINamespaceManager)
        {
            var liNutzerAnzahl = TXmlHelper.SelectAsInt32(AIElement, "./fr:NutzerAnzahl", AINamespaceManager);
            var lsLizenzName = TXmlHelper.SelectAsString(AIElement, "./fr:LizenzName", AINamespaceManager);
            var lsLizenztyp = TXmlHelper.SelectAsString(AIElement, "./fr:LizenzType", AINamespaceManager);
            var lsLizenzSTyp = string.Empty;
            var lsPaketId = TXmlHelper.SelectAsString(AIElement, "./fr:PaketId", AINamespaceManager);
            var lsCatalog = string.Empty;
            var lsLicenseIdentifier = string.Empty;
            if (_sNamespace == cNAMESPACE_BELNORO)
            {
                lsCatalog = TXmlHelper.SelectAsString(AIElement, "./fr:KatalogName", AINamespaceManager);
                lsLicenseIdentifier = TXmlHelper.SelectAsString(AIElement, "./fr:LizenzArt", AINamespaceManager);
            }

            var laActivationTimeout = TXmlHelper.SelectAsTimeSpan(AIElement, "./fr:AblaufZeitraum", AINamespaceManager, TimeSpan.MaxValue);

            var laResponseSettings = new TResponseSettings(liNutzerAnzahl, lsLizenzName, lsLizenzSTyp, lsLizenztyp, lsLicenseIdentifier, lsPaketId, lsCatalog, laActivationTimeout);
            return laResponseSettings;
        }

        /// <summary>
        /// Paths are relative to AINode, so the same method serves both a response element and a
        /// whole stored request document. The date must have the exact "dd-MM-yyyy, HH:mm:ss"
        /// layout. The connection string and namespace come from this instance rather than from the
        /// XML.
        /// </summary>
        private TRequestSettings ParseRequest(XmlNode AINode, XmlNamespaceManager AINamespaceManager)
        {
            var laLocalGuid = TXmlHelper.SelectAsGuid(AINode, "./fr:ActivationRequest/fr:RequestGuid", AINamespaceManager);
            var ldLocalDate = TXmlHelper.SelectAsDateTime(AINode, "./fr:ActivationRequest/fr:DatumUhrzeit", AINamespaceManager, "dd-MM-yyyy, HH:mm:ss");
            var lsProductGuid = TXmlHelper.SelectAsString(AINode, "./fr:ActivationRequest/fr:ProduktGuid", AINamespaceManager);
            var lsProductVersion = TXmlHelper.SelectAsString(AINode, "./fr:ActivationRequest/fr:ProduktVersion", AINamespaceManager);
            var lsAppName = TXmlHelper.SelectAsString(AINode, "./fr:ActivationRequest/fr:XMLAnwendung", AINamespaceManager);
            var lsHardwareID = TXmlHelper.SelectAsString(AINode, "./fr:ActivationRequest/fr:HardwareId", AINamespaceManager);
            var lsLicenseID = TXmlHelper.SelectAsString(AINode, "./fr:ActivationRequest/fr:Liefernummer", AINamespaceManager);

            return new TRequestSettings(laLocalGuid, ldLocalDate, _sLicenseConnection, lsProductGuid, lsProductVersion, lsAppName, lsLicenseID, _sNamespace, string.Empty);
        }

        /// <summary>
        /// A document without a root element throws TLicenseException. Any other root is accepted
        /// and returns silently unless its name is ActivationErrorResponse. In that case ErrCode
        /// and ErrDescription are searched anywhere in the document, fall back to "-1" and
        /// "Unknown-Error", and are joined into the message of a TResponseErrorException.
        /// </summary>
        private void CheckResponseError(XmlElement AIElement, XmlNamespaceManager AINamespaceManager)
        {
            if (AIElement == null)
            {
                throw new TLicenseException(11, 22, 3);
            }

            // Fehlerfall aus Lizenzmanager?
            if (AIElement.Name != cELEMENT_ACTIVATIONRESPONSEERROR)
            {
                return;
            }

            var lsErrorCode = TXmlHelper.SelectAsString(AIElement, "//fr:ErrCode", AINamespaceManager, "-1");
            var lsErrorDesc = TXmlHelper.SelectAsString(AIElement, "//fr:ErrDescription", AINamespaceManager, "Unknown-Error");
            throw new TResponseErrorException(16, 26, 8, "Fehlercode: " + lsErrorCode + "\r\nFehlerbeschreibung: " + lsErrorDesc + "\r\n");
        }

        /// <summary>
        /// Expects four text lines: a separator line of "=" characters, a base64 data line, a
        /// base64 signature line and the same separator. A truncated stream yields null lines and
        /// fails the closing separator check. The signature must verify against the decoded data
        /// before the decryption step runs. Seeking to the start requires a seekable stream.
        /// </summary>
        private byte[] DecryptResponseStream(System.IO.Stream AIResponse)
        {
            AIResponse.Seek(0, SeekOrigin.Begin);
            var loStreamReader = new StreamReader(AIResponse);

            if (loStreamReader.ReadLine() != "========================================")
            {
                throw new TLicenseException(10, 16, 6);
            }

            var lsXMLData = loStreamReader.ReadLine();
            var lsXMLSign = loStreamReader.ReadLine();

            if (loStreamReader.ReadLine() != "========================================")
            {
                throw new TLicenseException(10, 16, 6);
            }

            // Base64 decode the data
            var lDataAsArray = Convert.FromBase64String(lsXMLData);
            var lSignAsArray = Convert.FromBase64String(lsXMLSign);

            if (TCryptographyRSA.VerifyData(lSignAsArray, lDataAsArray, TKeyWrapper.ExtractKey(cKEY_RESPONSE_SIGN)) == false)
            {
                throw new TLicenseException(10, 16, 7);
            }

            return TCryptographyRSA.DecryptData(lSignAsArray, TKeyWrapper.ExtractKey(cKEY_RESPONSE_DECRYPT));
        }

        /// <summary>
        /// Uses the same framing as DecryptResponseStream, but with a single base64 line, no
        /// signature check and the request key.
        /// </summary>
        private byte[] DecryptRequestStream(System.IO.FileStream AIRequest)
        {
            AIRequest.Seek(0, SeekOrigin.Begin);
            var loStreamReader = new StreamReader(AIRequest);

            if (loStreamReader.ReadLine() != "========================================")
            {
                throw new TLicenseException(10, 16, 6);
            }

            var lsXMLData = loStreamReader.ReadLine();

            if (loStreamReader.ReadLine() != "========================================")
            {
                throw new TLicenseException(10, 16, 6);
            }

            // Base64 decode the data
            var lDataAsArray = Convert.FromBase64String(lsXMLData);

            return TCryptographyRSA.DecryptData(lDataAsArray, TKeyWrapper.ExtractKey(cKEY_REQUEST_DECRYPT));
        }

        #endregion
    }
}
