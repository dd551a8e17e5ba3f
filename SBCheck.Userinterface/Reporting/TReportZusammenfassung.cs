/*
 * Builds the summary page from a report header alone, with no data rows. A title is followed by
 * caption/value rows whose values bind to report parameters of exactly these names. The
 * element-kind counts come first, then one row per check flag, in the same order in which
 * TReportLayout.Pruefergebnis lists them.
 */
using DevExpress.XtraReports.UI;

namespace SBCheck.Userinterface.Reporting
{
  /// <summary>Letzte Seite des Prüfberichts: die Anzahlen, die TReportHelper als Parameter übergibt.</summary>
  public class TReportZusammenfassung : XtraReport
  {
    #region Konstruktor

    public TReportZusammenfassung()
    {
      var lKopf = new ReportHeaderBand();
      lKopf.SubBands.Add(TReportLayout.Titel("Zusammenfassung", 14f));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("STLB-Bau Positionen:", "Parameters.IstSTLBPosition"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("STLB-Bau Hinweise:", "Parameters.IstSTLBHinweis"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Freie Positionen:", "Parameters.IstFreiePosition"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Freie Hinweise:", "Parameters.IstFreierHinweis"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Nicht aktuell:", "Parameters.IstNichtAktuell"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Unvollständig:", "Parameters.IstUnvollstaendig"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Kurztext geändert:", "Parameters.IstKurztextAenderung"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Langtext geändert:", "Parameters.IstLangtextAenderung"));
      // The binding uses the parameter name, which need not match the GAEBElement property name
      // (here IstNumBSMUnComplete, not IstSTLBNumericUnComplete).
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Numerische Angaben unvollständig:", "Parameters.IstNumBSMUnComplete"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Textergänzungen abweichend:", "Parameters.IstTxtErgUnComplete"));
      lKopf.SubBands.Add(TReportLayout.Feldzeile("Mit Textergänzungen:", "Parameters.HatTextergaenzungen"));
      Bands.Add(lKopf);

      Bands.Add(TReportLayout.Fusszeile());
    }

    #endregion
  }
}
