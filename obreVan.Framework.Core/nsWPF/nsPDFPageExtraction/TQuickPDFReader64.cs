using nsvalviZo.nsFramework.nsCore.nsFileSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsPDFPageExtraction
{
    /// <summary>
    /// TQuickPDFReader64
    /// - allows to read a PDF file and draw the pages into files
    /// </summary>
    public sealed class TQuickPDFReader64 : TQuickPDFReaderBase
    {
        #region DllImport
        /// <summary>
        /// 64bit dll name
        /// </summary>
        private const string cDLL = "QuickPDF64DLL0813.dll";

        /// <summary>
        /// Create the SDK library instance.
        /// Each instance has a corresponding 32-bit integer instance identifier
        /// by which it is referenced. A zero return value indicates failure to create an instance.
        /// </summary>
        /// <returns>instance ID</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFCreateLibrary();

        /// <summary>
        /// Unlock a license key provided by ICE Data Company.
        /// The AILicenseKey parameter must be a valid saved license key
        /// which enables library functionality.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <param name="AILicenseKey">license key</param>
        /// <returns>The return value is non-zero to indicate success, and 
        /// zero to indicate failure (invalid support key). Call 
        /// QuickPDFGetExceptionMessage if the return value is zero to
        /// determine details of the failure</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFUnlockKey(int AIInstanceID, [MarshalAs(UnmanagedType.LPWStr)] string AILicenseKey);

        /// <summary>
        /// Load a PDF document from the specified filename.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <param name="AIFileName">document filename</param>
        /// <param name="AIPasswort">password</param>
        /// <returns>The return value is non-zero to indicate success, and 
        /// zero to indicate failure (missing file). Call 
        /// QuickPDFGetExceptionMessage if the return value is zero to
        /// determine details of the failure</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFLoadFromFile(int AIInstanceID, [MarshalAs(UnmanagedType.LPWStr)] string AIFileName, [MarshalAs(UnmanagedType.LPWStr)] string AIPasswort);

        /// <summary>
        /// Render a page of the loaded PDF document to a file at the specified resolution.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <param name="AIDPI">dpi-value</param>
        /// <param name="AIPage">page to print</param>
        /// <param name="AIOptions">
        /// options
        /// bit 0: set to draw annotations
        /// bit 1: set to draw form widgets
        /// bit 2: disable antialiasing
        /// bit 3: disable text antialiasing
        /// </param>
        /// <param name="AIFilename">filename to print to</param>
        /// <returns>The return value is non-zero to indicate success, and
        /// zero to indicate failure (bad filename, bad page number). Call 
        /// QuickPDFGetExceptionMessage if the return value is zero to
        /// determine details of the failure</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFRenderPageToFile(int AIInstanceID, int AIDPI, int AIPage, int AIOptions, [MarshalAs(UnmanagedType.LPWStr)] string AIFilename);

        /// <summary>
        /// Get the integer page count of the loaded PDF document.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <returns>
        /// A zero return value indicates failure (document not loaded). 
        /// A negative return value is a platform-dependent error code.
        /// A positive return value is the page count.
        /// </returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFPageCount(int AIInstanceID);

        /// <summary>
        /// Close the instance.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <returns>The return value is non-zero to indicate success, and
        /// zero to indicate failure (invalid instance, instance already destroyed).
        /// Call QuickPDFGetExceptionMessage if the return value is zero to
        /// determine details of the failure</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFReleaseLibrary(int AIInstanceID);

        /// <summary>
        /// Get the length (in characters) of the last string result of the instance.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <returns>length of the last string result</returns>
        [DllImport(cDLL)]
        private static extern int QuickPDFStringResultLength(int AIInstanceID);

        /// <summary>
        /// Get the label of a page of the loaded PDF document.
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <param name="AIPage">page number</param>
        /// <returns>pointer to the unicode label, zero on failure</returns>
        [DllImport(cDLL)]
        private static extern IntPtr QuickPDFGetPageLabel(int AIInstanceID, int AIPage);
        #endregion

        /// <summary>
        /// reads the label of a page
        /// </summary>
        /// <param name="AIInstanceID">instance of reader</param>
        /// <param name="AIPageNumber">page number</param>
        /// <returns>label of the page</returns>
        private string GetPageLabel(int AIInstanceID, int AIPageNumber)
        {
            // The length call must follow directly, because it reports the instance's last string
            // result. Another library call in between could change that result.
            IntPtr label = QuickPDFGetPageLabel(AIInstanceID, AIPageNumber);
            if (label == IntPtr.Zero)
                throw new TQuickPDFException(String.Format(TQuickPDFBaseRES.Exception_QuickPDFLib, nameof(QuickPDFGetPageLabel)));

            // The length is counted in characters, and UTF-16 uses two bytes per character. For
            // example, a label of 5 characters copies 10 bytes. No terminator is copied.
            int length = QuickPDFStringResultLength(AIInstanceID);
            byte[] buffer = new byte[length * 2];
            Marshal.Copy(label, buffer, 0, length * 2);
            // Encoding.Unicode is little-endian UTF-16.
            return Encoding.Unicode.GetString(buffer);
        }

        #region overrides

        protected override int CreateLibrary()
        {
            // Zero means the instance could not be created. The value is returned unchanged.
            return QuickPDFCreateLibrary();
        }

        protected override void DestroyLibrary(int AIInstanceID)
        {
            // The release result is ignored, so a failed release raises no exception here.
            QuickPDFReleaseLibrary(AIInstanceID);
        }

        protected override void UnlockLibrary(int AIInstanceID, string AILicenseKey)
        {
            // The library call runs inside the delegate passed to AssertNoError, which receives
            // its int result.
            AssertNoError(new Func<int>(() => QuickPDFUnlockKey(AIInstanceID, AILicenseKey)));
        }

        protected override void LoadFromFileInternal(int AIInstanceID, string AIFileName)
        {
            // Empty password: only documents that open without a password load.
            AssertNoError(new Func<int>(() => QuickPDFLoadFromFile(AIInstanceID, AIFileName, string.Empty)));
        }

        protected override IEnumerable<string> CreatePageLabelListInternal(int AIInstanceID)
        {
            List<string> labels = new List<string>();
            // Zero (no document loaded) or a negative error code leaves the loop below empty, so
            // the result is an empty list rather than an exception.
            int pageCount = GetPageCountInternal(AIInstanceID);
            // Page numbers are 1-based. For example, a count of 3 requests labels for pages 1, 2
            // and 3.
            for (int page = 1; page <= pageCount; page++)
                labels.Add(GetPageLabel(AIInstanceID, page));
            return labels;
        }

        protected override void RenderPageToFileInternal(int AIInstanceID, int AIDPI, int AIPageNumber, int AIOptions, string AIFileName)
        {
            // AIOptions uses the bits described at the import. For example, 3 draws annotations
            // and form widgets.
            AssertNoError(new Func<int>(() => QuickPDFRenderPageToFile(AIInstanceID, AIDPI, AIPageNumber, AIOptions, AIFileName)));
        }

        protected override int GetPageCountInternal(int AIInstanceID)
        {
            // Returned raw, so zero or a negative error code reaches the caller unchanged.
            return QuickPDFPageCount(AIInstanceID);
        }

        #endregion
    }
}
