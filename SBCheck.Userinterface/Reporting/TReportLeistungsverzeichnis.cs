/*
 * Builds the list report in code. It has a header with a title and four column captions, a detail
 * band with one row per element inside gaebElements, and the shared footer. OZ and Kurztext are
 * bound to data. Art and Prüfergebnis are computed for each row in BeforePrint from the current
 * GAEBElement through TReportLayout. The protected constructor lets a subclass pass its own title
 * and then extend the same detail band.
 */
using System.Drawing;
using DevExpress.XtraReports.UI;
using SBCheck.Model;

namespace SBCheck.Userinterface.Reporting
{
  /// <summary>Leistungsverzeichnis des Prüfberichts: je Element eine Zeile mit OZ, Kurztext, Art und Prüfergebnis.</summary>
  public class TReportLeistungsverzeichnis : XtraReport
  {
    #region Felder (von TReportHelper gesetzt)

    /// <summary>DataSource: die GAEBElemente, nach Sortindex sortiert.</summary>
    public DetailReportBand gaebElements = new DetailReportBand();

    #endregion

    #region Konstruktor

    public TReportLeistungsverzeichnis() : this("Leistungsverzeichnis")
    {
    }

    protected TReportLeistungsverzeichnis(string AITitel)
    {
      var lKopf = new ReportHeaderBand();
      lKopf.SubBands.Add(TReportLayout.Titel(AITitel, 14f));
      var lSpalten = new SubBand();
      // The left and width values (0/75, 80/190, 275/90, 370/145) must match the detail labels
      // below so that captions line up with values. The last column ends at 515, the same right
      // edge as the footer.
      lSpalten.Controls.Add(Spalte(0f, 75f, "OZ"));
      lSpalten.Controls.Add(Spalte(80f, 190f, "Kurztext"));
      lSpalten.Controls.Add(Spalte(275f, 90f, "Art"));
      lSpalten.Controls.Add(Spalte(370f, 145f, "Prüfergebnis"));
      lKopf.SubBands.Add(lSpalten);
      Bands.Add(lKopf);

      var lZeile = new DetailBand();
      var lOZ = Spalte(0f, 75f, null);
      lOZ.DataBindings.Add("Text", null, "OZ", null);
      var lKurztext = Spalte(80f, 190f, null);
      lKurztext.DataBindings.Add("Text", null, "Kurztext", null);
      var lArt = Spalte(275f, 90f, null);
      var lErgebnis = Spalte(370f, 145f, null);
      lZeile.Controls.AddRange(new[] { lOZ, lKurztext, lArt, lErgebnis });
      lZeile.BeforePrint += (s, e) =>
      {
        // The cast assumes every row of the data source is a GAEBElement.
        var lElement = (GAEBElement)gaebElements.GetCurrentRow();
        lArt.Text = TReportLayout.Art(lElement);
        lErgebnis.Text = TReportLayout.Pruefergebnis(lElement);
      };
      // The detail band goes into gaebElements, not into the report directly; TReportLV_Full
      // locates it there.
      gaebElements.Bands.Add(lZeile);
      Bands.Add(gaebElements);

      Bands.Add(TReportLayout.Fusszeile());
    }

    #endregion

    #region private Methoden

    /// <summary>
    /// A null caption gives an empty text and no font of its own, so data labels keep the default
    /// font. A caption gives a bold header label.
    /// </summary>
    private static XRLabel Spalte(float AILinks, float AIBreite, string AIUeberschrift)
    {
      return new XRLabel
               {
                 LeftF = AILinks,
                 WidthF = AIBreite,
                 Text = AIUeberschrift ?? string.Empty,
                 Font = AIUeberschrift == null ? null : new Font("Arial", 9f, FontStyle.Bold)
               };
    }

    #endregion
  }
}
