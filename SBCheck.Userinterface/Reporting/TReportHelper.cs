/*
 * Builds one printable report from header data and a sequence of GAEB elements. CreateReport fills
 * an overview report, a list report and a summary report, renders each to pages and appends the
 * list and summary pages to the overview's pages. AddZusammenfassungParameter supplies the summary
 * with hidden count parameters taken from the same element sequence.
 */
using System.IO;
using System.Linq;
using System.Resources;
using DevExpress.XtraPrinting;
using SBCheck.Model;

namespace SBCheck.Userinterface.Reporting
{
  public class TReportHelper
  {
    /// <summary>
    /// Each parameter holds how many elements have one flag set; for example, three elements of
    /// which two have IstSTLBPosition give that parameter the value 2. The sequence is enumerated
    /// once per Count, so a lazy query is evaluated anew each time. Two parameter names,
    /// IstNumBSMUnComplete and IstTxtErgUnComplete, differ from the properties they count, so the
    /// summary layout must use the parameter names.
    /// </summary>
    private void AddZusammenfassungParameter(
      TReportZusammenfassung AIReport, System.Collections.Generic.IEnumerable<GAEBElement> AIGAEBElements)
    {
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstSTLBPosition",
        Value = AIGAEBElements.Count(s => s.IstSTLBPosition),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstSTLBHinweis",
        Value = AIGAEBElements.Count(s => s.IstSTLBHinweis),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstNichtAktuell",
        Value = AIGAEBElements.Count(s => s.IstNichtAktuell),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstUnvollstaendig",
        Value = AIGAEBElements.Count(s => s.IstUnvollstaendig),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstLangtextAenderung",
        Value = AIGAEBElements.Count(s => s.IstLangtextAenderung),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstKurztextAenderung",
        Value = AIGAEBElements.Count(s => s.IstKurztextAenderung),
        Visible = false
      });

      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstNumBSMUnComplete",
        Value = AIGAEBElements.Count(s => s.IstSTLBNumericUnComplete),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstTxtErgUnComplete",
        Value = AIGAEBElements.Count(s => s.IstTextComplementUnComplete),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstFreiePosition",
        Value = AIGAEBElements.Count(s => s.IstFreiePosition),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "IstFreierHinweis",
        Value = AIGAEBElements.Count(s => s.IstFreierHinweis),
        Visible = false
      });
      AIReport.Parameters.Add(new DevExpress.XtraReports.Parameters.Parameter
      {
        Name = "HatTextergaenzungen",
        Value = AIGAEBElements.Count(s => s.HatTextergaenzungen),
        Visible = false
      });
    }

    /// <summary>
    /// Returns the overview report itself with all other pages merged in. isSpezial picks the list
    /// layout: TReportLV_Full when true, otherwise TReportLeistungsverzeichnis.
    /// </summary>
    public DevExpress.XtraReports.UI.XtraReport CreateReport(
      SBCheck.Model.HeaderInfo AIHeaderInfo, System.Collections.Generic.IEnumerable<GAEBElement> AIGAEBElements,
      bool isSpezial)
    {
      TReportUebersicht lUebersicht = new TReportUebersicht();
      lUebersicht.headerInfo.DataSource = AIHeaderInfo;

      // The logo is read by key from the assembly's embedded resource set, and the stream is
      // closed once the image has been built.
      using (Stream stream = GetType().Assembly.GetManifestResourceStream("SBCheck.Userinterface.g.resources"))
      {
        var rsReader = new ResourceSet(stream);
        var pic = rsReader.GetObject("images/logo_510x60.png", true) as Stream;
        lUebersicht.logo.Image = System.Drawing.Image.FromStream(pic);
      }

      // Hidden flag for the overview layout: true only when Bemerkungen is neither null nor empty.
      var lBemerkungen = new DevExpress.XtraReports.Parameters.Parameter
                           {
                             Name = "HasBemerkungen",
                             Value = !string.IsNullOrEmpty(AIHeaderInfo.Bemerkungen),
                             Visible = false
                           };
      lUebersicht.Parameters.Add(lBemerkungen);

      DevExpress.XtraReports.UI.XtraReport lReport = null;
      
      if (isSpezial)
      {
        lReport = new TReportLV_Full();
        (lReport as TReportLV_Full).gaebElements.DataSource = AIGAEBElements;
      }
      else
      {
        lReport = new TReportLeistungsverzeichnis();
        (lReport as TReportLeistungsverzeichnis).gaebElements.DataSource = AIGAEBElements;
      }

      TReportZusammenfassung lZusammenfassung = new TReportZusammenfassung();

      AddZusammenfassungParameter(lZusammenfassung, AIGAEBElements);

      // Each report must build its own pages before those pages can be copied into the overview
      // below.
      lUebersicht.CreateDocument();
      lReport.CreateDocument();
      lZusammenfassung.CreateDocument();

      // Pages are appended in a fixed order: overview, then the element list, then the summary.
      // Continuous numbering then numbers the merged pages straight through instead of restarting
      // for each report.
      lUebersicht.Pages.AddRange(lReport.Pages);
      lUebersicht.Pages.AddRange(lZusammenfassung.Pages);
      lUebersicht.PrintingSystem.ContinuousPageNumbering = true;
      return lUebersicht;
    }
  }
}
