using System;
using System.Linq;
using System.Xml.Linq;

namespace SBCheck.Model
{
    /// <summary>
    /// Die Kopfdaten der GAEB Datei (für den Bericht)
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
        /// Liest die Kopfdaten aus dem GAEB Dokument
        /// </summary>
        /// <param name="gaebDoc">das GAEB Dokument</param>
        /// <param name="ns">der Namespace der GAEB Datei</param>
        /// <returns>false, wenn das Dokument kein GAEB Dokument ist</returns>
        public bool ReadFromGAEBFile(XDocument gaebDoc, XNamespace ns)
        {
            if (gaebDoc == null || gaebDoc.Root == null || gaebDoc.Root.Name != ns + "GAEB")
            {
                return false;
            }
            XElement gaebInfo = gaebDoc.Root.Element(ns + "GAEBInfo");
            XElement prjInfo = gaebDoc.Root.Element(ns + "PrjInfo");
            XElement award = gaebDoc.Root.Element(ns + "Award");
            XElement boqInfo = award?.Element(ns + "BoQ")?.Element(ns + "BoQInfo");

            GAEBVersion = Wert(gaebInfo, ns + "Version");
            Datum = Wert(gaebInfo, ns + "Date");
            Projektname = Wert(prjInfo, ns + "NamePrj");
            Projektbezeichnung = Wert(prjInfo, ns + "LblPrj");
            Austauschphase = Wert(award, ns + "DP");
            LVName = Wert(boqInfo, ns + "Name");
            LVBezeichnung = Wert(boqInfo, ns + "LblBoQ");
            Bemerkungen = award == null ? string.Empty : string.Join(Environment.NewLine,
                award.Elements(ns + "AddText").Elements().Select(e => e.Value.Trim()).Where(s => s.Length > 0));
            return true;
        }
        #endregion

        #region private methods
        private static string Wert(XElement parent, XName name)
        {
            XElement element = parent?.Element(name);
            return element == null ? string.Empty : element.Value.Trim();
        }
        #endregion
    }
}
