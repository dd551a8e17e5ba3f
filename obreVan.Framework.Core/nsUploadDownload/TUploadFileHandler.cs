using System;
using System.Web;
using System.IO;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsUploadDownload
{
    /// <summary>
    /// Nimmt hochzuladende Dateidaten entgegen.
    /// </summary>
    public class TUploadFileHandler : IHttpHandler
    {
        /// <summary>
        /// Policyname der Exceptionpolicy.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        /// <summary>
        /// Key des übergebenen Parameters mit dem Dateinamen.
        /// </summary>
        private const string cFILENAME_PARAM = "FileName";

        /// <summary>
        /// Buffergröße in die empfangenen Daten aus dem POST-Inputstrem geschrieben werden.
        /// </summary>
        private const int cBUFFER_SIZE = 10240;

        /// <summary>
        /// Überträgt die hochgeladenen Daten in die gewünschte Datei.
        /// </summary>
        /// <param name="AIContext">Aktueller HttpConext.</param>
        /// <param name="AIFilePath">Dateiname der bestehenden Datei.</param>
        private void SaveUploadedData(HttpContext AIContext, string AIFilePath)
        {
            // FileMode.Open never creates the file, so it must already exist in the temp directory
            // before any chunk arrives.
            FileStream lFileStream = File.Open(AIFilePath, FileMode.Open, FileAccess.Write);

            // Each request appends its body at the end, because the client sends one file as
            // several consecutive POSTs.
            lFileStream.Seek(0, SeekOrigin.End);

            try
            {
                Byte[] lBuffer = new Byte[cBUFFER_SIZE];
                int lDestReadCount = 0;

                do
                {
                    // Read returns 0 at the end of the body, so the last pass writes zero bytes
                    // and then the loop stops.
                    lDestReadCount = AIContext.Request.InputStream.Read(lBuffer, 0, lBuffer.Length);
                    lFileStream.Write(lBuffer, 0, lDestReadCount);
                    lFileStream.Flush();
                } while (lDestReadCount > 0);
            }
            finally
            {
                lFileStream.Close();
                AIContext.Request.InputStream.Close();
            }
        }

        #region IHTTPHandler members
        /// <summary>
        /// Handler für eine Uploadrequest.
        /// </summary>
        /// <param name="AIContext">Aktueller Httpcontext.</param>
        public void ProcessRequest(HttpContext AIContext)
        {
            try
            {
                if (AIContext.Request.InputStream == null)
                {
                    throw new InvalidOperationException(TUploadFileHandlerRES.Exception_NoDataReceived);
                }

                string lFilename = AIContext.Request.Params[cFILENAME_PARAM];

                if (string.IsNullOrEmpty(lFilename))
                {
                    throw new InvalidOperationException(TUploadFileHandlerRES.Exception_FileNameParam);
                }

                string lTempPath = Path.GetTempPath();
                // Path.GetFileName drops any directory part of the client-supplied name before it
                // is joined with the temp path.
                string lFullfilename = Path.Combine(lTempPath, Path.GetFileName(lFilename));

                if (!File.Exists(lFullfilename))
                {
                    throw new FileNotFoundException(String.Format(TUploadFileHandlerRES.Exception_FileNotExist, lFullfilename));
                }

                SaveUploadedData(AIContext, lFullfilename);
            }
            catch (Exception lE)
            {
                // All failures, including the checks above, go to the exception policy instead of
                // leaving the handler directly.
                TExceptionPolicy.HandleException(lE, cEXCEPTION_POLICYNAME);
            }
        }

        /// <summary>
        /// Kennzeichnet, ob die Instanz wiederverwendet werden kann.
        /// </summary>
        public bool IsReusable
        {
            // False means ASP.NET does not pool this instance and uses a new handler for each
            // request.
            get { return false; }
        }
        #endregion
    }
}
