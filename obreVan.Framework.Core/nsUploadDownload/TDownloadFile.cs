using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsUploadDownload
{
    /// <summary>
    /// Diese KLasse dient zum Download von Dateien. Auf der Clientseite muss diese Klasse
    /// eingebunden werden.
    /// </summary>
    public class TDownloadFile : System.Web.UI.Page
    {
        /// <summary>
        /// Policyname der Exceptionpolicy.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        /// <summary>
        /// Key um den zu downloadenden Dateinamen anzugeben.
        /// </summary>
        private const string cFILENAME_PARAM = "FileName";

        /// <summary>
        /// Protected control Form1.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Ermittelt die zum Download vorbereitete Datei.
        /// </summary>
        /// <param name="AIFileName">Dateiname.</param>
        /// <returns>FileInfo-Objekt der zum Download imformation.</returns>
        private FileInfo GetFileForDownload(string AIFileName)
        {
            string lTempPath = Path.GetTempPath();
            // Only the last name segment of the requested value is used, so any directory part is
            // dropped and the file is always looked up directly in the temp directory; e.g.
            // "a\b.txt" resolves to "<temp>\b.txt".
            string lFullFileName = Path.Combine(lTempPath, Path.GetFileName(AIFileName));

            FileInfo lFile = new FileInfo(lFullFileName);

            if (!lFile.Exists)
            {
                // The message names the value as requested, not the combined temp path.
                throw new InvalidOperationException(
                    string.Format(TDownloadFileRES.Exception_FileNotExist, AIFileName));
            }

            return lFile;
        }

        /// <summary>
        /// Downloaded die Daten einer Datei.
        /// </summary>
        /// <param name="AIFile">FileInfo-Objekt der zu übertragenden Datei.</param>
        private void DownloadData(FileInfo AIFile)
        {
            Response.ContentType = "application/octet-stream";
            // Headers are set before any body bytes are written, because they can no longer be
            // changed once output has been flushed.
            Response.AddHeader("Content-Disposition", "attachment; filename=" + AIFile.Name);

            FileStream lFileStream = AIFile.OpenRead();

            try
            {
                lFileStream.CopyTo(Response.OutputStream);
                Response.OutputStream.Flush();
                Response.Flush();
            }
            finally
            {
                // The file is closed before ending the response so its handle is released even
                // when copying fails.
                lFileStream.Close();
                // Ending here stops page processing, so no page markup is appended after the file
                // data.
                Response.End();
            }
        }

        /// <summary>
        /// Page-Load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                string lFileName = Request.Params[cFILENAME_PARAM];

                // A missing and an empty parameter are rejected alike.
                if (string.IsNullOrEmpty(lFileName))
                {
                    throw new InvalidOperationException(TDownloadFileRES.Exception_NoFileName);
                }

                FileInfo lFile = GetFileForDownload(lFileName);

                DownloadData(lFile);
            }
            catch (Exception lE)
            {
                TExceptionPolicy.HandleException(lE, cEXCEPTION_POLICYNAME);
            }
        }
    }
}
