// Stand-in for the GAEB DA XML checking tool GAEBXmlChecker (not served by any registry): GAEBChecker.TestFile checks
// that the file is well-formed XML, has a GAEB DA XML root and namespace, and that its exchange phase (Award/DP) is
// 81..86 and matches the file extension (.x81 .. .x86). The official GAEB schemas are not available here.
namespace GAEBXmlChecker
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>Result of <see cref="GAEBChecker.TestFile"/>.</summary>
    public enum ExitCode
    {
        ExitCode_Success,
        ExitCode_InvalidXML,
        ExitCode_InvalidGAEBFile,
        ExitCode_InvalidExchangePhase
    }

    public class GAEBChecker
    {
        private const string cGAEBNamespacePrefix = "http://www.gaeb.de/GAEB_DA_XML/";

        /// <summary>Checks the given GAEB DA XML file.</summary>
        public ExitCode TestFile(string fileName)
        {
            XDocument lDoc;
            try
            {
                lDoc = XDocument.Load(fileName);
            }
            catch (XmlException)
            {
                return ExitCode.ExitCode_InvalidXML;
            }

            XNamespace lNs = lDoc.Root.Name.Namespace;
            if (lDoc.Root.Name.LocalName != "GAEB" || !lNs.NamespaceName.StartsWith(cGAEBNamespacePrefix, StringComparison.Ordinal)
                || lDoc.Root.Element(lNs + "GAEBInfo")?.Element(lNs + "Version") == null
                || lDoc.Root.Element(lNs + "Award")?.Element(lNs + "BoQ") == null)
            {
                return ExitCode.ExitCode_InvalidGAEBFile;
            }

            string lDP = lDoc.Root.Element(lNs + "Award").Element(lNs + "DP")?.Value.Trim();
            if (!int.TryParse(lDP, out int lPhase) || lPhase < 81 || lPhase > 86
                || !string.Equals(Path.GetExtension(fileName), ".x" + lDP, StringComparison.OrdinalIgnoreCase))
            {
                return ExitCode.ExitCode_InvalidExchangePhase;
            }
            return ExitCode.ExitCode_Success;
        }
    }
}
