/*
 * Builds an activation response text and checks that ProcessResponse refuses it. The refusal is a
 * TLicenseException wrapping a FormatException raised in TKeyWrapper.ExtractKey.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing.nsTests
{
    using System;
    using System.IO;
    using System.Text;
    using Xunit;

    /// <summary>Licence activation: the RSA keys are placeholders, so every response is refused.</summary>
    public class TActivationResponseTests
    {
        [Fact]
        public void WellFormedResponse_IsRefused()
        {
            const string cNamespace = "http://www.caldaren/freigabe/2006";
            const string cDelimiter = "========================================";
            // The XML carries one user, licence type NORMAL and a fresh request GUID, all in the
            // response namespace.
            var lXml = "<fr:Antwort xmlns:fr=\"" + cNamespace + "\"><fr:ActivationResponse><fr:NutzerAnzahl>1</fr:NutzerAnzahl>"
                + "<fr:LizenzType>NORMAL</fr:LizenzType><fr:ActivationRequest><fr:RequestGuid>" + Guid.NewGuid() + "</fr:RequestGuid>"
                + "</fr:ActivationRequest></fr:ActivationResponse></fr:Antwort>";
            // The text is a delimiter line, the XML in base64, a base64 block of 128 bytes and a
            // closing delimiter, each followed by a newline.
            var lText = cDelimiter + "\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes(lXml)) + "\n"
                + Convert.ToBase64String(new byte[128]) + "\n" + cDelimiter + "\n";

            var lResponse = new TActivationResponse("obreVan", cNamespace, Path.GetTempPath(), "obreVanTest");
            using (var lStream = new MemoryStream(Encoding.UTF8.GetBytes(lText)))
            {
                var lRefusal = Assert.Throws<TLicenseException>(() => lResponse.ProcessResponse(lStream));
                // The inner exception's type and stack trace tie the refusal to key extraction
                // rather than to the XML content.
                Assert.IsType<FormatException>(lRefusal.InnerException);
                Assert.Contains("TKeyWrapper.ExtractKey", lRefusal.InnerException.StackTrace);
            }
        }
    }
}
