/*
 * Declares a WCF service contract whose single operation takes a project id, application, company
 * and version, sender details and error texts, and returns a string.
 */
using System.ServiceModel;

namespace nsvalviZo.nsErrorReporting.nsInterface
{
    [ServiceContract]
    public interface IErrorReportingService
    {
        [OperationContract]
        string BeginErrorReportSending(
            int AIProjectId,
            string AIApplicationName,
            string AICompanyName,
            string AIVersion,
            string AISender,
            string AISenderMail, 
            string AISenderMessage,
            string AIErrorMessage,
            string AIFullErrorDescription
        );
    }
}
