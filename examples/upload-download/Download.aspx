<%@ Page Language="C#" AutoEventWireup="true" Inherits="nsvalviZo.nsFramework.nsCore.nsUploadDownload.TDownloadFile" %><%--
  Download page of the example host: Download.aspx?FileName=<name> sends <name> from the server's temp folder.
  The page renders nothing of its own (the form TDownloadFile expects stays invisible): Response.End() in
  TDownloadFile ends the page, and should the runtime not end it, no markup is appended to the file.
--%><form id="form1" runat="server" visible="false"></form>