/*
 * Collects the report header of a GAEB DA XML document into string properties that start empty and
 * stay empty for anything the file lacks. ReadFromGAEBFile looks up GAEBInfo, PrjInfo and Award
 * directly under the root and descends to Award/BoQ/BoQInfo. GetValue trims each value, and a
 * missing parent or child gives an empty string.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace SBCheck.Model
{
    /// <summary>
    /// The header data of the GAEB file (for the report)
    /// </summary>
    public class HeaderInfo
    {
        #region public properties
        public string GAEBVersion { get; set; } = string.Empty;
        public string Datum { get; set; } = string.Empty;
        public string Austauschphase { get; set; } = string.Empty;
        public string Projektname { get; set; } = string.Empty;
        public string Projektbezeichnung { get; set; } = string.Empty;
        public string LVName { get; set; } = string.Empty;
        public string LVBezeichnung { get; set; } = string.Empty;
        public string Bemerkungen { get; set; } = string.Empty;
        #endregion

        #region public methods
        /// <summary>
        /// Reads the header data from the GAEB document
        /// </summary>
        /// <param name="gaebDoc">the GAEB document</param>
        /// <param name="ns">the namespace of the GAEB file</param>
        public void ReadFromGAEBFile(XDocument gaebDoc, XNamespace ns)
        {
            // The document needs a root element, and ns must be the file's namespace. With a wrong
            // namespace every lookup misses and all values become empty.
            XElement gaebInfo = gaebDoc.Root.Element(ns + "GAEBInfo");
            XElement prjInfo = gaebDoc.Root.Element(ns + "PrjInfo");
            XElement award = gaebDoc.Root.Element(ns + "Award");
            XElement boqInfo = award?.Element(ns + "BoQ")?.Element(ns + "BoQInfo");

            GAEBVersion = GetValue(gaebInfo, ns + "Version");
            Datum = GetValue(gaebInfo, ns + "Date");
            Projektname = GetValue(prjInfo, ns + "NamePrj");
            Projektbezeichnung = GetValue(prjInfo, ns + "LblPrj");
            Austauschphase = GetValue(award, ns + "DP");
            LVName = GetValue(boqInfo, ns + "Name");
            LVBezeichnung = GetValue(boqInfo, ns + "LblBoQ");
            // Takes the child elements of each AddText under Award, trims them, drops empty ones
            // and joins the rest by line. For example, children " A ", "" and "B" give "A" and "B"
            // on two lines.
            Bemerkungen = award == null ? string.Empty : string.Join(Environment.NewLine,
                award.Elements(ns + "AddText").Elements().Select(e => e.Value.Trim()).Where(s => s.Length > 0));
        }
        #endregion

        #region private methods
        private static string GetValue(XElement parent, XName name)
        {
            XElement element = parent?.Element(name);
            return element == null ? string.Empty : element.Value.Trim();
        }
        #endregion
    }
}
