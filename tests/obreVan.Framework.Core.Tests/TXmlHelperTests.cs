/*
 * These xUnit tests build one namespaced XML document and check TXmlHelper's typed XPath reads.
 * They cover successful conversions, the fallback to a supplied default when a node is missing or
 * unparsable, and the TXmlException thrown when no default is given. Each test calls Load again,
 * so the tests share no state.
 */
namespace nsvalviZo.nsFramework.nsCore.nsXml.nsTests
{
    using System;
    using System.Xml;
    using Xunit;

    public class TXmlHelperTests
    {
        private const string cNamespace = "urn:test";

        /// <summary>
        /// The manager is built on the document's NameTable and maps "t" to the test namespace, so
        /// that XPath such as "t:Name" resolves.
        /// </summary>
        private static XmlDocument Load(out XmlNamespaceManager AONamespaceManager)
        {
            var lDoc = new XmlDocument();
            // Name is padded with spaces, so the expected "Alpha" shows that the read trims. Bad
            // holds "x", which cannot convert to a number.
            lDoc.LoadXml("<t:Root xmlns:t=\"" + cNamespace + "\" Count=\"42\" Flag=\"true\">"
                + "<t:Name>  Alpha  </t:Name><t:Id>6f9619ff-8b86-d011-b42d-00cf4fc964ff</t:Id>"
                + "<t:When>24-12-2026, 18:30:00</t:When><t:Span>PT2H</t:Span><t:Bad>x</t:Bad></t:Root>");
            AONamespaceManager = new XmlNamespaceManager(lDoc.NameTable);
            AONamespaceManager.AddNamespace("t", cNamespace);
            return lDoc;
        }

        [Fact]
        public void TypedReads()
        {
            var lRoot = Load(out var lNs).DocumentElement;

            // No namespace manager is passed here because unprefixed attributes belong to no
            // namespace.
            Assert.Equal(42, TXmlHelper.SelectAsInt32<XmlAttribute>(lRoot, "@Count"));
            Assert.True(TXmlHelper.SelectAsBoolean<XmlAttribute>(lRoot, "@Flag"));
            Assert.Equal("Alpha", TXmlHelper.SelectAsString(lRoot, "t:Name", lNs));
            Assert.Equal(new Guid("6f9619ff-8b86-d011-b42d-00cf4fc964ff"), TXmlHelper.SelectAsGuid(lRoot, "t:Id", lNs));
            // The format string matches the When text exactly, day first.
            Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 0), TXmlHelper.SelectAsDateTime(lRoot, "t:When", lNs, "dd-MM-yyyy, HH:mm:ss"));
            // PT2H is an ISO 8601 duration of two hours. The MaxValue default goes unused because
            // the node parses.
            Assert.Equal(TimeSpan.FromHours(2), TXmlHelper.SelectAsTimeSpan(lRoot, "t:Span", lNs, TimeSpan.MaxValue));
        }

        [Fact]
        public void MissingOrUnreadableNode_GivesTheDefault()
        {
            var lRoot = Load(out var lNs).DocumentElement;

            Assert.Equal("-1", TXmlHelper.SelectAsString(lRoot, "t:Missing", lNs, "-1"));
            Assert.Equal(TimeSpan.MaxValue, TXmlHelper.SelectAsTimeSpan(lRoot, "t:Missing", lNs, TimeSpan.MaxValue));
            // "x" fails to parse, so the supplied default of 7 comes back instead of an exception.
            Assert.Equal(7, TXmlHelper.SelectAsInt32<XmlElement>(lRoot, "t:Bad", lNs, 7));
        }

        [Fact]
        public void MissingOrUnreadableNode_WithoutDefault_ThrowsTXmlException()
        {
            var lRoot = Load(out var lNs).DocumentElement;

            var lMissing = Assert.Throws<TXmlException>(() => TXmlHelper.SelectAsString(lRoot, "t:Missing", lNs));
            Assert.Equal("XPath query did not return a result: t:Missing", lMissing.Message);

            var lUnreadable = Assert.Throws<TXmlException>(() => TXmlHelper.SelectAsInt32(lRoot, "t:Bad", lNs));
            Assert.Equal("Error converting string from xml file to Int32: t:Bad", lUnreadable.Message);
            // The original parse failure is kept as the inner exception.
            Assert.IsType<FormatException>(lUnreadable.InnerException);
        }
    }
}
