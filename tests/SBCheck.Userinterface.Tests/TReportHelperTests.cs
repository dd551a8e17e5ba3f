/*
 * Builds PDF reports from the checked sample and checks their text. CheckedSample reads and checks
 * the sample file. PdfText creates the report from the header and the elements sorted by
 * Sortindex, exports it to a temporary PDF, and extracts its text with the external pdftotext
 * tool. The tests look for header fields, position numbers, summary counts and page numbers, and
 * check that the STLB-Bau long text appears only in the special report.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SBCheck.Model;
using SBCheck.Userinterface.Reporting;
using Xunit;

namespace SBCheck.Userinterface.Tests
{
  public class TReportHelperTests
  {
    private static GAEBModel CheckedSample()
    {
      var lModel = new GAEBModel();
      Assert.True(lModel.ReadFromGAEBFile(new CancellationTokenSource(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "sample.x83")));
      Assert.True(lModel.CheckItems(lModel.GetGAEBOut()));
      return lModel;
    }

    /// <summary>CreateReport as MainWindowVM.CreatePDFInternal calls it, ExportToPdf, the PDF's text (pdftotext), blanks joined.</summary>
    private static string PdfText(GAEBModel AIModel, bool AIIsSpezial)
    {
      var lReport = new TReportHelper().CreateReport(AIModel.HeaderInfo, AIModel.GAEBElemente.OrderBy(e => e.Sortindex), AIIsSpezial);
      string lPdf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
      try
      {
        lReport.ExportToPdf(lPdf);
        // -layout keeps the page layout, and "-" sends the text to standard output, which is read
        // here. pdftotext must be found on the PATH.
        var lInfo = new ProcessStartInfo("pdftotext", $"-layout \"{lPdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true };
        using (var lProcess = Process.Start(lInfo))
        {
          // Standard output is read to the end before WaitForExit, so a full pipe cannot block the
          // child process.
          string lText = lProcess.StandardOutput.ReadToEnd();
          lProcess.WaitForExit();
          Assert.Equal(0, lProcess.ExitCode);
          // Collapsing whitespace into single blanks lets the assertions match text that the
          // layout spread over lines or columns.
          return Regex.Replace(lText, @"\s+", " ");
        }
      }
      finally
      {
        File.Delete(lPdf);
      }
    }

    [Fact]
    public void NormalReportListsHeaderPositionsAndCounts()
    {
      var lModel = CheckedSample();
      string lText = PdfText(lModel, false);

      Assert.Contains("Projektname: Musterprojekt", lText);
      Assert.Contains("Bemerkungen Vorbemerkung", lText);
      // Elements with an empty OZ are skipped, since an empty string is contained in any text.
      foreach (var lElement in lModel.GAEBElemente.Where(e => e.OZ != string.Empty))
        Assert.Contains(lElement.OZ, lText);
      // After whitespace is collapsed, the summary is expected as a single run of label-count
      // pairs in this order.
      Assert.Contains("STLB-Bau Positionen: 8 STLB-Bau Hinweise: 0 Freie Positionen: 1 Freie Hinweise: 1 Nicht aktuell: 1 "
                      + "Unvollständig: 1 Kurztext geändert: 1 Langtext geändert: 1 Numerische Angaben unvollständig: 1 "
                      + "Textergänzungen abweichend: 1 Mit Textergänzungen: 1", lText);
      Assert.DoesNotContain("STLB-Bau Langtext:", lText);
      // continuous page numbers over overview, list and summary
      Assert.Contains("Seite 3 von 3", lText);
    }

    [Fact]
    public void SpezialReportAddsTheSTLBBauTexts()
    {
      string lText = PdfText(CheckedSample(), true);

      Assert.Contains("STLB-Bau Langtext: MauerwerkausKalksandsteinWanddicke24cmm.", lText);
    }

    [Fact]
    public void HeaderWithoutRemarksLeavesOutTheRemarks()
    {
      var lModel = CheckedSample();
      // With empty remarks, the report must not print the remarks label at all.
      lModel.HeaderInfo.Bemerkungen = string.Empty;

      Assert.DoesNotContain("Bemerkungen", PdfText(lModel, false));
    }
  }
}
