using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Web;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsUploadDownload.nsClient
{
    /// <summary>
    /// Client zum Hochladen von Dateien auf den Server.
    /// </summary>
    public class TUploadClient
    {
        /// <summary>
        /// Key des übergebenen Parameters mit dem Dateinamen.
        /// </summary>
        private const string cFILENAME_PARAM = "FileName";

        /// <summary>
        /// Policyname der Exceptionpolicy.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        /// <summary>
        /// Buffergröße, die bei jedem Hochladevorgang verwendet wird.
        /// </summary>
        private const int cBUFFER_SIZE = 250000;

        /// <summary>
        /// Url zum Uploadfilehandler auf dem Server.
        /// </summary>
        private string _uploadUrl = null;

        /// <summary>
        /// Erstellt eine Url zum Hochladen von Dateien und setzt diese zusammen.
        /// </summary>
        /// <param name="AIFileName">Dateiname der Datei, die verarbeitet werden soll.</param>
        /// <returns>Url zur Verarbeitung einer hochzuladenden Datei.</returns>
        private string BuildUploadUrl(string AIFileName)
        {
            StringBuilder lUrlBuild = new StringBuilder();

            lUrlBuild.Append(_uploadUrl);
            lUrlBuild.Append("?");
            lUrlBuild.Append(cFILENAME_PARAM);
            lUrlBuild.Append("=");
            // The name is URL-encoded, so "a b.txt" becomes FileName=a+b.txt.
            lUrlBuild.Append(HttpUtility.UrlEncode(AIFileName));

            return lUrlBuild.ToString();
        }

        /// <summary>
        /// Überträgt die übergebenen Daten in mehreren Paketen zum Webserver.
        /// </summary>
        /// <param name="AIFileName">Dateiname, der zum Server gesendet werden soll.</param>
        /// <param name="AIInputStream">Nutzdatenstream.</param>
        private void UploadData(string AIFileName, Stream AIInputStream)
        {
            // A 600000-byte file goes out as three POSTs of 250000, 250000 and 100000 bytes, which
            // the server appends in that order.
            Byte[] lBuffer = new Byte[cBUFFER_SIZE];
            int lReadCount = AIInputStream.Read(lBuffer, 0, lBuffer.Length);

            while (lReadCount > 0)
            {
                // Each chunk is its own request; if one fails, the chunks sent before it stay
                // appended on the server.
                SendRequestPacket(AIFileName, lBuffer, lReadCount);
                lReadCount = AIInputStream.Read(lBuffer, 0, lBuffer.Length);
            }
        }

        /// <summary>
        /// Sendet die übergebenen Daten als Paket zum Server.
        /// </summary>
        /// <param name="AIFileName">Dateiname.</param>
        /// <param name="AIBuffer">Bufferdaten.</param>
        /// <param name="AIReadCount">Gelesene Bytes.</param>
        private void SendRequestPacket(string AIFileName, byte[] AIBuffer, int AIReadCount)
        {
            string lUrl = BuildUploadUrl(AIFileName);

            WebRequest lRequest = WebRequest.Create(lUrl);

            if (lRequest == null)
            {
                throw new System.Net.WebException(String.Format(TUploadClientRES.Exception_GetWebRequest, lUrl));
            }

            // Disposition-Header
            lRequest.Headers.Add("Content-Disposition", "attachment; filename=" + AIFileName);
            // This uses the count actually read, not the buffer length, because the last chunk is
            // usually shorter.
            lRequest.ContentLength = AIReadCount;
            // Verwendete Nutzdatentypen
            lRequest.ContentType = "application/octet-stream";
            // Uploadmethode
            lRequest.Method = "POST";

            // The body has to be written and the stream closed before GetResponse is called.
            using (Stream lRequestStream = lRequest.GetRequestStream())
            {
                lRequestStream.Write(AIBuffer, 0, AIReadCount);   // Daten hochladen...
                lRequestStream.Flush();
            }

            using (HttpWebResponse lResponse = (HttpWebResponse)lRequest.GetResponse())
            {
                // HttpWebRequest throws WebException for error statuses, so this check only
                // catches other non-OK success codes.
                if (lResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException(String.Format(TUploadClientRES.Exception_InvalidResponse, lResponse.StatusCode));
                }
            }


        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="AIUploadUrl">Url zum Webhandler, der die Dateien entgegennimmt.</param>
        public TUploadClient(string AIUploadUrl)
        {
            if (String.IsNullOrEmpty(AIUploadUrl))
            {
                // An empty URL is rejected with the same exception as null.
                throw new ArgumentNullException("AIUploadUrl");
            }

            _uploadUrl = AIUploadUrl;
        }

        /// <summary>
        /// Lädt Dateidaten zum Server.
        /// </summary>
        /// <param name="AIFileName">Dateiname, der zum Server gesendet werden soll.</param>
        public void UploadFile(string AIFileName)
        {
            if (string.IsNullOrEmpty(AIFileName)) {
                throw new ArgumentNullException("AIFileName");
            }

            FileInfo lFile = new FileInfo(AIFileName);

            if (!lFile.Exists)
            {
                throw new FileNotFoundException(String.Format(TUploadClientRES.Exception_FileNotFound, AIFileName));
            }

            // The whole file is read into memory and copied again to an array, so large files need
            // about twice their size in memory.
            FileStream lFileStream = lFile.OpenRead();

            try
            {
                MemoryStream lMemStream = new MemoryStream();

                try
                {
                    lFileStream.CopyTo(lMemStream);
                    lMemStream.Flush();
                    lMemStream.Seek(0, SeekOrigin.Begin);

                    // Only the name without its directory is sent, and the server looks that name
                    // up in its temp directory.
                    UploadFile(lFile.Name, lMemStream.ToArray());
                }
                finally
                {
                    lMemStream.Close();
                }
            }
            finally
            {
                lFileStream.Close();
            }
        }

        /// <summary>
        /// Lädt übergebene Daten als Datei zum Server.
        /// </summary>
        /// <param name="AIFileName">Name, der zum Server gesendet werden soll.</param>
        /// <param name="AIFileData">Datenarray, welches gesendet werden soll.</param>
        public void UploadFile(string AIFileName, byte[] AIFileData)
        {
            if (String.IsNullOrEmpty(AIFileName))
            {
                throw new ArgumentNullException("AIFileName");
            }

            if (AIFileData == null)
            {
                throw new ArgumentNullException("AIFileData");
            }

            // Zero-length data is rejected, so an empty file passed through the path overload
            // throws here.
            if (AIFileData.Length < 1)
            {
                throw new IndexOutOfRangeException("AIFileData");
            }

            MemoryStream lDataStream = new MemoryStream(AIFileData);
            try
            {
                UploadData(AIFileName, lDataStream);
            }
            finally
            {
                lDataStream.Close();
            }
        }
    }
}
