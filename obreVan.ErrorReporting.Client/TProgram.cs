/*
 * Command-line utility that creates a diagnostic dump and either prints the dump's path to the
 * console or sends it as an error report. Reporting mode is used only when exactly one argument is
 * given, the path of a XAML error report definition. Main loads that definition into the static
 * _definition before CreateDump runs, so the dump callback can copy the definition's optional
 * files into the dump directory. ReportError then registers the report with the service and passes
 * the returned file name to UploadFile, which posts the dump in pieces. The project id and upload
 * address come from appSettings.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Markup;
using System.Collections.Generic;
using nsvalviZo.nsErrorReporting.nsInterface;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsDiagnostics.nsDumpSystemInfo;

namespace nsvalviZo.nsErrorReporting.nsClient {
    /// <summary>
    ///     This utility reports errors (crashes) to the issue tracking system.
    /// </summary>
    public class TProgram : nsInterface.TServiceClient {
        
        #region fields

        private const string cFILE_CONTENTTYPE = "application/x-www-form-urlencoded";
        /// <summary>
        /// Chunk size in bytes. Each chunk is Base64-encoded before posting, so a full chunk of
        /// 250000 bytes becomes 333336 characters before URL encoding.
        /// </summary>
        private const int cBUFFER_LENGHT = 250000;
        private const string cUPLOAD_URL = "UploadUrl";
        private const string cSPIRA_PROJECT_ID_CAPTION = "SpiraProjectId";
        /// <summary>
        /// Set only by CreateErrorReportDefinition. It stays null on a manual start, so
        /// OnAfterCommandsExecuted copies nothing then.
        /// </summary>
        private static TErrorReportDefinition _definition;
        
        #endregion

        #region methods
        
        /// <summary>
        /// Throws before contacting the service when the project id setting is absent or is not an
        /// integer. The name returned by BeginErrorReportSending tags every uploaded chunk.
        /// </summary>
        public void ReportError(string AIDumpPath) {
            int LSpiraProjectId;
            if (!int.TryParse(
                    System.Configuration.
                    ConfigurationManager.
                    AppSettings[cSPIRA_PROJECT_ID_CAPTION],
                    out LSpiraProjectId))
            {
                throw new Exception (TProgramRES.Exception_SpiraProjectId);
            }

            string LUploadFileName =
                Communicate <IErrorReportingService, string> (
                   delegate (IErrorReportingService AIService) {
                       return AIService.BeginErrorReportSending (
                           LSpiraProjectId,
                           _definition.ApplicationName,
                           _definition.CompanyName,
                           _definition.Version,
                           _definition.Sender,
                           _definition.SenderMail,
                           _definition.SenderMessage,
                           _definition.ErrorMessage,
                           _definition.FullErrorDescription);
                   }
                );

            // CreateDump returns null when dumping fails, so the report is still registered but no
            // attachment is sent.
            if (AIDumpPath == null)
                return;

            UploadFile (File.ReadAllBytes (AIDumpPath),
                LUploadFileName);
        }

        /// <summary>
        /// Posts the dump as consecutive form requests that all carry the same attachment name. For
        /// example, a 600000-byte dump becomes three posts of 250000, 250000 and 100000 bytes, sent
        /// in order.
        /// </summary>
        private static void UploadFile (byte[] AIDumpFile, string AIUploadFileName) {
            var LUploadUrl = new Uri (
                System.
                Configuration.
                ConfigurationManager.
                AppSettings[cUPLOAD_URL]);

            using (var LMemoryStreamInstance = new MemoryStream (AIDumpFile)) {
                byte[] LBuffer = new byte[cBUFFER_LENGHT];

                int LCount = LMemoryStreamInstance.Read (
                    LBuffer, 0, cBUFFER_LENGHT);

                // Read returns 0 at the end of the stream, so an empty dump file sends no request
                // at all.
                while (LCount > 0) {
                    var LWebClientInstance = new WebClient ();
                    LWebClientInstance.Headers["Content-Type"] =
                        cFILE_CONTENTTYPE;

                    // Only the first LCount bytes are encoded, so a short final read does not
                    // resend leftover bytes from the previous chunk.
                    string LStringBuffer = string.Format (
                        "ReportAttachmentFile={0}&Filestream={1}",
                        WebUtility.UrlEncode (AIUploadFileName),
                        WebUtility.UrlEncode (Convert.ToBase64String (LBuffer, 0, LCount)));

                    LWebClientInstance.UploadString (
                        LUploadUrl, @"POST", LStringBuffer);
                    LWebClientInstance.Dispose ();

                    LCount = LMemoryStreamInstance.Read (
                        LBuffer, 0, cBUFFER_LENGHT);
                }
            }
        }
        
        private static string CreateDump() {
            try {
                var LDumpSystemInfo = new TDumpSystemInfo();
                // The handler must be attached before CreateDump runs so the optional files end up
                // in the dump directory.
                LDumpSystemInfo.AfterCommandsExecuted += OnAfterCommandsExecuted;
                return LDumpSystemInfo.CreateDump();
            } catch (Exception ex) {
                Console.WriteLine (string.Format (
                    TProgramRES.Exception_CreateDump, ex.Message));
                return null;
            }
        }

        private static TErrorReportDefinition LoadDefinitionFile(string AIErrorReportDefinitionFile) {
            FileStream LReportDefinitionFileStream = File.Open(AIErrorReportDefinitionFile, 
                FileMode.Open, FileAccess.Read);

            try {
                // The XAML root must be a TErrorReportDefinition, or the cast throws. The finally
                // block closes the file even when parsing fails.
                return (TErrorReportDefinition) XamlReader.Load(LReportDefinitionFileStream);
            } finally {
                LReportDefinitionFileStream.Close ();
            }
        }

        private static void CreateErrorReportDefinition(string[] AIArguments) {
            _definition = LoadDefinitionFile(AIArguments[0]);
        }

        private static void ProgramExit() {
            Console.WriteLine (TProgramRES.UI_ProgramEnd);
            Console.ReadKey();
        }
        
        private static void OnAfterCommandsExecuted(object sender, TDumpSystemInfoEventArgs e) {

            if (_definition == null)
                return;

            // Files that do not exist are skipped. CopyTo does not overwrite, so two optional
            // files with the same name in different folders make the second copy throw.
            foreach (string LFile in _definition.OptionalFiles) {
                if (File.Exists(LFile)) {
                    var LFileInfo = new FileInfo (LFile);
                    String LFileName = LFileInfo.Name;
                    String LDestinationFilepath = Path.Combine (e.DumpFileBaseDirectory, LFileName);
                    LFileInfo.CopyTo (LDestinationFilepath);
                }
            }
        }

        [STAThread]
        public static void Main(string[] AIArguments) {
            bool LIsManualStart = false;

            // Any argument count other than exactly one means a manual start: dump only, with no
            // report sent.
            if (AIArguments == null || AIArguments.Length < 1 || AIArguments.Length > 1)
                LIsManualStart = true;

            try {
                if (!LIsManualStart)
                    CreateErrorReportDefinition(AIArguments);
                string LDumpFile = CreateDump();
                if (LIsManualStart) {
                    Console.WriteLine (string.Format (
                        TProgramRES.UI_ErrorReportDefinitionFilePath, LDumpFile));
                    ProgramExit();
                } else {
                    new TProgram().ReportError(LDumpFile);
                }
            } catch (Exception ex) {
                // In manual mode the error is shown and the console waits for a key. In reporting
                // mode it is rethrown to the caller.
                if (LIsManualStart) {
                    Console.WriteLine (string.Format (
                        TProgramRES.Exception_CreateDump, ex.Message));
                    ProgramExit();
                } else
                    throw;
            }
        }
        
        #endregion
    }
}
