/*
 * Checks that constructing TQuickPDFReader64 throws a TQuickPDFException whose message names the
 * unlock key setting.
 */
using nsvalviZo.nsFramework.nsCore.nsWPF.nsPDFPageExtraction;
using Xunit;

namespace obreVan.Framework.Core.Tests.OFE
{
    public class TQuickPDFReaderTests
    {
        [Fact]
        public void Reader_StopsAtLicenceCheck()
        {
            TQuickPDFException lEx = Assert.Throws<TQuickPDFException>(() => new TQuickPDFReader64());
            Assert.Contains("(QuickPDFUnlockKey)", lEx.Message);
        }
    }
}
