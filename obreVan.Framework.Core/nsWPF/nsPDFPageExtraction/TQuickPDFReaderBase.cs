/*
 * Base of a PDF reader that owns one library instance, identified by the integer that
 * CreateLibrary returns. Subclasses make the actual library calls through the abstract methods,
 * each given that identifier, and the public IPDFReader methods only forward to them. The
 * constructor creates and unlocks the instance; Dispose destroys it once and resets the identifier
 * to 0.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsPDFPageExtraction
{
    /// <summary>
    /// TQuickPDFReaderBase
    /// - creates and unlocks a QuickPDF library instance, releases it on Dispose
    /// - the license key is read from the appSettings key "QuickPDFLicenseKey"
    /// </summary>
    public abstract class TQuickPDFReaderBase : IPDFReader
    {
        /// <summary>
        /// A missing key gives null from AppSettings, which is passed to UnlockLibrary as is.
        /// </summary>
        private const string cLICENSEKEY_SETTING = "QuickPDFLicenseKey";

        private int _instanceID = 0;

        /// <summary>
        /// CreateLibrary and UnlockLibrary run from this base constructor, before any subclass
        /// constructor body, so they cannot rely on fields that body sets.
        /// </summary>
        protected TQuickPDFReaderBase()
        {
            _instanceID = CreateLibrary();
            if (_instanceID == 0)
                throw new TQuickPDFException(string.Format(TQuickPDFBaseRES.Exception_QuickPDFLib, "CreateLibrary"));

            try
            {
                UnlockLibrary(_instanceID, ConfigurationManager.AppSettings[cLICENSEKEY_SETTING]);
            }
            catch
            {
                // A failed constructor never hands the object to the caller, so the instance is
                // destroyed here before the exception is rethrown.
                Dispose();
                throw;
            }
        }

        #region abstracts

        protected abstract int CreateLibrary();

        protected abstract void DestroyLibrary(int AIInstanceID);

        protected abstract void UnlockLibrary(int AIInstanceID, string AILicenseKey);

        protected abstract void LoadFromFileInternal(int AIInstanceID, string AIFileName);

        protected abstract IEnumerable<string> CreatePageLabelListInternal(int AIInstanceID);

        protected abstract void RenderPageToFileInternal(int AIInstanceID, int AIDPI, int AIPageNumber, int AIOptions, string AIFileName);

        protected abstract int GetPageCountInternal(int AIInstanceID);

        #endregion

        /// <summary>
        /// throws a TQuickPDFException if the library function returns 0 (failure);
        /// AIFunction is a lambda around one library call (IL ends with "call token; ret"), the message names the called function
        /// </summary>
        protected void AssertNoError(Func<int> AIFunction)
        {
            // The function is called only once. On failure, the last five bytes of the lambda's
            // method body are a four-byte method token followed by the ret byte: for a 12-byte
            // body, ToInt32 reads bytes 7 to 10, and ResolveMethod gives the name for the message.
            if (AIFunction() == 0)
            {
                byte[] LCode = AIFunction.Method.GetMethodBody().GetILAsByteArray();
                throw new TQuickPDFException(string.Format(TQuickPDFBaseRES.Exception_QuickPDFLib, AIFunction.Method.Module.ResolveMethod(BitConverter.ToInt32(LCode, LCode.Length - 5)).Name));
            }
        }

        #region IPDFReader

        public IEnumerable<string> CreatePageLabelList()
        {
            return CreatePageLabelListInternal(_instanceID);
        }

        public void LoadFromFile(string AIFileName)
        {
            LoadFromFileInternal(_instanceID, AIFileName);
        }

        public void RenderPageToFile(int AIDPI, int AIPageNumber, int AIOptions, string AIFileName)
        {
            RenderPageToFileInternal(_instanceID, AIDPI, AIPageNumber, AIOptions, AIFileName);
        }

        public int GetPageCount()
        {
            return GetPageCountInternal(_instanceID);
        }

        public void Dispose()
        {
            // Zero marks that no instance exists, so a second Dispose does nothing; after Dispose,
            // the forwarding methods pass 0 to the subclass.
            if (_instanceID == 0)
                return;

            DestroyLibrary(_instanceID);
            _instanceID = 0;
        }

        #endregion
    }
}
