/*
 * Builds the first page of the check report. The header holds the logo picture box and the title.
 * Inside headerInfo, a detail band shows one caption/value row per header field, followed by an
 * optional remarks section, and the page ends with the shared footer. Each value row binds by
 * property name to the data given to headerInfo. The logo and headerInfo fields are public so the
 * image and data can be set from outside before printing.
 */
using DevExpress.XtraReports.UI;

namespace SBCheck.Userinterface.Reporting
{
  /// <summary>Erste Seite des Prüfberichts: Logo, Kopfdaten der GAEB-Datei (HeaderInfo) und ihre Bemerkungen.</summary>
  public class TReportUebersicht : XtraReport
  {
    #region Felder (von TReportHelper gesetzt)

    /// <summary>DataSource: SBCheck.Model.HeaderInfo.</summary>
    public DetailReportBand headerInfo = new DetailReportBand();
    /// <summary>
    /// A width of 510 nearly spans the 515-unit content width used by the other rows.
    /// </summary>
    public XRPictureBox logo = new XRPictureBox { WidthF = 510f };

    #endregion

    #region Konstruktor

    public TReportUebersicht()
    {
      var lKopf = new ReportHeaderBand();
      lKopf.Controls.Add(logo);
      lKopf.SubBands.Add(TReportLayout.Titel("STLB-Bau Check - Prüfbericht", 16f));
      Bands.Add(lKopf);

      var lDetail = new DetailBand();
      lDetail.SubBands.Add(TReportLayout.Feldzeile("Projektname:", "Projektname"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("Projektbezeichnung:", "Projektbezeichnung"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("Leistungsverzeichnis:", "LVName"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("LV-Bezeichnung:", "LVBezeichnung"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("Austauschphase:", "Austauschphase"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("Datum:", "Datum"));
      lDetail.SubBands.Add(TReportLayout.Feldzeile("GAEB-Version:", "GAEBVersion"));

      var lBemerkungen = TReportLayout.Titel("Bemerkungen", 11f);
      var lText = new XRLabel();
      lText.DataBindings.Add("Text", null, "Bemerkungen", null);
      var lTextBand = new SubBand();
      lTextBand.Controls.Add(lText);
      // The remarks title, with the text sub-band nested under it, shows only when the
      // HasBemerkungen parameter holds true. A null parameter or a non-bool value hides it.
      lBemerkungen.BeforePrint += (s, e) => lBemerkungen.Visible = Parameters["HasBemerkungen"]?.Value as bool? == true;
      lBemerkungen.SubBands.Add(lTextBand);
      lDetail.SubBands.Add(lBemerkungen);
      headerInfo.Bands.Add(lDetail);
      Bands.Add(headerInfo);

      Bands.Add(TReportLayout.Fusszeile());
    }

    #endregion
  }
}
