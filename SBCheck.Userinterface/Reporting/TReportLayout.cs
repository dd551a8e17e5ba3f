/*
 * Static building blocks shared by the report classes. The band builders (title, caption/value
 * row, page footer) are called from report constructors. The text builders turn a GAEBElement's
 * flags into the type and check-result strings, which the reports' BeforePrint handlers write per
 * row.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;
using SBCheck.Model;

namespace SBCheck.Userinterface.Reporting
{
  /// <summary>Gemeinsame Bausteine der Prüfberichte (Zeilen, Fußzeile, Texte der Prüfergebnisse).</summary>
  internal static class TReportLayout
  {
    #region Bänder

    /// <summary>
    /// A single bold Arial label; AIGroesse is the font size in points.
    /// </summary>
    internal static SubBand Titel(string AIText, float AIGroesse)
    {
      var lBand = new SubBand();
      lBand.Controls.Add(new XRLabel { Text = AIText, Font = new Font("Arial", AIGroesse, FontStyle.Bold) });
      return lBand;
    }

    /// <summary>Zeile "Beschriftung  Wert"; AIFeld ist eine Eigenschaft der aktuellen Zeile oder "Parameters.Name".</summary>
    internal static SubBand Feldzeile(string AIBeschriftung, string AIFeld)
    {
      var lBand = new SubBand();
      lBand.Controls.Add(new XRLabel { Text = AIBeschriftung, WidthF = 200f, Font = new Font("Arial", 9f, FontStyle.Bold) });
      var lWert = new XRLabel { LeftF = 210f, WidthF = 305f };
      // With a null data source, the label's text is bound by name to the report data at print
      // time. A "Parameters.Name" path reads a report parameter instead.
      lWert.DataBindings.Add("Text", null, AIFeld, null);
      lBand.Controls.Add(lWert);
      return lBand;
    }

    internal static PageFooterBand Fusszeile()
    {
      var lBand = new PageFooterBand();
      lBand.Controls.Add(new XRLabel { Text = "STLB-Bau Check - Prüfbericht", WidthF = 300f, Font = new Font("Arial", 8f) });
      // The format placeholders receive the current page number and the total page count.
      lBand.Controls.Add(new XRPageInfo { LeftF = 415f, WidthF = 100f, TextFormatString = "Seite {0} von {1}", Font = new Font("Arial", 8f) });
      return lBand;
    }

    #endregion

    #region Texte

    /// <summary>
    /// Hinweis is checked before Position, and STLB before Frei. For example, IstPosition and
    /// IstSTLB give "STLB-Bau Position", IstHinweis and IstFrei give "Freie(r) Hinweis", and no
    /// flags give "Element".
    /// </summary>
    internal static string Art(GAEBElement AIElement)
    {
      string lArt = AIElement.IstHinweis ? "Hinweis" : AIElement.IstPosition ? "Position" : "Element";
      return AIElement.IstSTLB ? "STLB-Bau " + lArt : AIElement.IstFrei ? "Freie(r) " + lArt : lArt;
    }

    /// <summary>
    /// Adds one phrase per set flag in a fixed order and joins them with ", ". For example,
    /// IstNichtAktuell plus HatTextergaenzungen gives "nicht aktuell, hat Textergänzungen". With no
    /// flag set, an STLB-Bau element gets "in Ordnung" and any other element an empty string.
    /// </summary>
    internal static string Pruefergebnis(GAEBElement AIElement)
    {
      var lErgebnis = new List<string>();
      if (AIElement.IstNichtAktuell) lErgebnis.Add("nicht aktuell");
      if (AIElement.IstUnvollstaendig) lErgebnis.Add("unvollständig");
      if (AIElement.IstKurztextAenderung) lErgebnis.Add("Kurztext geändert");
      if (AIElement.IstLangtextAenderung) lErgebnis.Add("Langtext geändert");
      if (AIElement.IstSTLBNumericUnComplete) lErgebnis.Add("numerische Angaben unvollständig");
      if (AIElement.IstTextComplementUnComplete) lErgebnis.Add("Textergänzungen abweichend");
      if (AIElement.HatTextergaenzungen) lErgebnis.Add("hat Textergänzungen");
      return lErgebnis.Count == 0 ? (AIElement.IstSTLB ? "in Ordnung" : string.Empty) : string.Join(", ", lErgebnis);
    }

    #endregion
  }
}
