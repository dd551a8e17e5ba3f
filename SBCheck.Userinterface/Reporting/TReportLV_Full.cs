/*
 * Extends the list-of-services report with extra detail. Below each element's row it adds three
 * captioned sub-rows: the STLB-Bau short text, the long text, and those text complements whose
 * GAEB and STLB-Bau parts differ. The base constructor builds the header, the detail row and the
 * footer first. This constructor then takes that detail band and adds a second BeforePrint handler
 * that fills the new labels from the current GAEBElement. Each sub-row hides itself when its text
 * is blank.
 */
using System.Linq;
using DevExpress.XtraReports.UI;
using SBCheck.Model;

namespace SBCheck.Userinterface.Reporting
{
  /// <summary>Spezialbericht: das Leistungsverzeichnis, je Element zusätzlich mit den STLB-Bau Texten
  /// (Kurztext, Langtext) und den abweichenden Textergänzungen (GAEB gegenüber STLB-Bau).</summary>
  public class TReportLV_Full : TReportLeistungsverzeichnis
  {
    #region Konstruktor

    public TReportLV_Full() : base("Leistungsverzeichnis mit STLB-Bau Texten")
    {
      // First() relies on the base constructor having already put exactly this DetailBand into
      // gaebElements; without it the call throws.
      var lZeile = gaebElements.Bands.OfType<DetailBand>().First();
      var lSTLBKurztext = Textzeile(lZeile, "STLB-Bau Kurztext:");
      var lSTLBLangtext = Textzeile(lZeile, "STLB-Bau Langtext:");
      var lTextergaenzungen = Textzeile(lZeile, "Textergänzungen:");
      lZeile.BeforePrint += (s, e) =>
      {
        var lElement = (GAEBElement)gaebElements.GetCurrentRow();
        lSTLBKurztext.Text = lElement.STLBKurztext;
        lSTLBLangtext.Text = lElement.STLBLangtext;
        // A null list gives an empty string, so the sub-row hides. Complements with IsAllIdentic
        // set are skipped. Each remaining one becomes its own line of the form TE mark (ident):
        // GAEB "kind caption tail" - STLB-Bau "kind caption tail".
        lTextergaenzungen.Text = string.Join("\n", (lElement.TextComplementStrings ?? Enumerable.Empty<Position_TextComplementStrings>())
          .Where(t => !t.IsAllIdentic)
          .Select(t => $"TE {t.MarkLblString} ({t.ArtChrIdent}): GAEB \"{t.GAEBKindString} {t.GAEBComplCaptionString} {t.GAEBComplTailString}\""
                       + $" - STLB-Bau \"{t.STLBKindString} {t.STLBComplCaptionString} {t.STLBComplTailString}\""));
      };
    }

    #endregion

    #region private Methoden

    /// <summary>Eingerückte Zeile unter dem Element; nur sichtbar, wenn sie einen Text hat.</summary>
    private static XRLabel Textzeile(DetailBand AIZeile, string AIBeschriftung)
    {
      // The caption sits at x=80 and the value at x=180, indented from the OZ column at 0. The
      // value label is returned so the row handler can set its text for each element.
      var lBand = new SubBand();
      var lText = new XRLabel { LeftF = 180f, WidthF = 335f };
      lBand.Controls.Add(new XRLabel { Text = AIBeschriftung, LeftF = 80f, WidthF = 95f });
      lBand.Controls.Add(lText);
      // Visibility is checked each time the sub-band prints, so only the current element's empty
      // line is hidden. Whitespace-only text counts as empty.
      lBand.BeforePrint += (s, e) => lBand.Visible = !string.IsNullOrWhiteSpace(lText.Text);
      AIZeile.SubBands.Add(lBand);
      return lText;
    }

    #endregion
  }
}
