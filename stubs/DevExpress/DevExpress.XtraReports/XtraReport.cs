// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI; not served by any registry): reports, bands and controls
// as the SBCheck reports use them. CreateDocument lays the bands out top to bottom on A4 pages (one data row at a time,
// data bindings by member name, page footer on every page); the pages are written as PDF by DevExpress.XtraPrinting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
  public abstract class XRControl
  {
    public string Text { get; set; } = string.Empty;
    public float LeftF { get; set; }
    public float WidthF { get; set; } = TDocumentBuilder.cContentWidth;
    public float HeightF { get; set; }
    public bool Visible { get; set; } = true;
    public Font Font { get; set; }
    public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

    internal float FontSize => Font?.SizeInPoints ?? 9f;

    internal void ApplyBindings(XtraReport AIReport, object AIRow)
    {
      // Only bindings on the Text property take effect; a binding on any other property is
      // ignored, whereas the real XRControl binds any bindable property.
      foreach (var lBinding in DataBindings.Where(b => b.PropertyName == "Text"))
      {
        object lValue;
        if (lBinding.DataMember.StartsWith("Parameters."))
          lValue = AIReport.Parameters[lBinding.DataMember.Substring(11)]?.Value;
        else
        {
          var lSource = lBinding.DataSource ?? AIRow;
          lValue = lSource?.GetType().GetProperty(lBinding.DataMember)?.GetValue(lSource);
        }
        Text = string.Format(lBinding.FormatString ?? "{0}", lValue);
      }
    }

    internal virtual float Measure() => Lines().Count * FontSize * 1.25f + 2f;

    internal List<string> Lines()
    {
      // Wrapping is estimated from a fixed glyph width of 0.55 times the font size and a line
      // height of 1.25 times it, not measured from the font as the real report does; e.g. at 9 pt
      // over the 515.28-pt content width a line holds 104 characters.
      int lMax = Math.Max(1, (int)(WidthF / (FontSize * 0.55f)));
      var lLines = new List<string>();
      foreach (var lParagraph in (Text ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
      {
        var lLine = string.Empty;
        foreach (var lWordPart in lParagraph.Split(' '))
        {
          var lWord = lWordPart;
          for (; lWord.Length > lMax; lWord = lWord.Substring(lMax))
          {
            if (lLine.Length > 0) lLines.Add(lLine);
            lLine = string.Empty;
            lLines.Add(lWord.Substring(0, lMax));
          }
          if (lLine.Length == 0) lLine = lWord;
          else if (lLine.Length + 1 + lWord.Length <= lMax) lLine += " " + lWord;
          else { lLines.Add(lLine); lLine = lWord; }
        }
        lLines.Add(lLine);
      }
      return lLines;
    }

    internal virtual void Draw(Page AIPage, float AIX, float AIY, string AIFormat = null)
    {
      var lY = AIY;
      foreach (var lLine in Lines())
      {
        AIPage.Items.Add(new PageItem { X = AIX, Y = lY, Size = FontSize, Bold = Font?.Bold ?? false, Text = lLine, Format = AIFormat });
        lY += FontSize * 1.25f;
      }
    }
  }

  public class XRLabel : XRControl { }

  /// <summary>Seitennummer; TextFormatString mit {0} = Seite, {1} = Seitenzahl (beim Export eingesetzt).</summary>
  public class XRPageInfo : XRControl
  {
    public string TextFormatString { get; set; } = "{0}";
    internal override void Draw(Page AIPage, float AIX, float AIY, string AIFormat = null) => base.Draw(AIPage, AIX, AIY, TextFormatString);
  }

  public class XRPictureBox : XRControl
  {
    public Image Image { get; set; }
    internal override float Measure() => Image == null ? 0f : HeightF > 0 ? HeightF : Image.Height * WidthF / Image.Width;
    internal override void Draw(Page AIPage, float AIX, float AIY, string AIFormat = null)
    {
      if (Image != null) AIPage.Items.Add(new PageItem { X = AIX, Y = AIY, Width = WidthF, Height = Measure(), Image = Image });
    }
  }

  public class XRBinding
  {
    public string PropertyName { get; set; }
    public object DataSource { get; set; }
    public string DataMember { get; set; }
    public string FormatString { get; set; }
  }

  public class XRBindingCollection : List<XRBinding>
  {
    /// <summary>AIDataSource null: the current row of the band's report; AIDataMember "Parameters.Name": a report parameter.</summary>
    public XRBinding Add(string AIPropertyName, object AIDataSource, string AIDataMember, string AIFormatString)
    {
      var lBinding = new XRBinding { PropertyName = AIPropertyName, DataSource = AIDataSource, DataMember = AIDataMember, FormatString = AIFormatString };
      Add(lBinding);
      return lBinding;
    }
  }

  public class Band
  {
    public List<XRControl> Controls { get; } = new List<XRControl>();
    public List<SubBand> SubBands { get; } = new List<SubBand>();
    public bool Visible { get; set; } = true;
    public event EventHandler BeforePrint;

    /// <summary>Bindings, then BeforePrint; returns the visible controls and their height.</summary>
    internal float Prepare(TDocumentBuilder AIBuilder, object AIRow)
    {
      foreach (var lControl in Controls) lControl.ApplyBindings(AIBuilder.Report, AIRow);
      BeforePrint?.Invoke(this, EventArgs.Empty);
      return Controls.Where(c => c.Visible).Select(c => c.Measure()).DefaultIfEmpty(0f).Max();
    }

    internal void DrawControls(Page AIPage, float AIY)
    {
      // Every control is drawn at the band's top at its LeftF with no vertical offset inside the
      // band, unlike real controls, which have their own top position.
      foreach (var lControl in Controls.Where(c => c.Visible)) lControl.Draw(AIPage, TDocumentBuilder.cMargin + lControl.LeftF, AIY);
    }

    internal virtual void Render(TDocumentBuilder AIBuilder, XtraReportBase AIOwner)
    {
      var lHeight = Prepare(AIBuilder, AIOwner.GetCurrentRow());
      if (!Visible) return;
      AIBuilder.Reserve(lHeight);
      DrawControls(AIBuilder.Page, AIBuilder.Y);
      AIBuilder.Y += lHeight;
      foreach (var lSubBand in SubBands) lSubBand.Render(AIBuilder, AIOwner);
    }
  }

  public class SubBand : Band { }
  public class ReportHeaderBand : Band { }
  public class DetailBand : Band { }
  public class PageFooterBand : Band { }

  public class XtraReportBase : Band
  {
    private object _CurrentRow;

    public List<Band> Bands { get; } = new List<Band>();
    /// <summary>A sequence gives one pass of the bands per element, any other object one pass with that row.</summary>
    public object DataSource { get; set; }

    public object GetCurrentRow() => _CurrentRow;

    internal override void Render(TDocumentBuilder AIBuilder, XtraReportBase AIOwner)
    {
      IEnumerable lRows = DataSource is IEnumerable lSequence && !(DataSource is string) ? lSequence : new[] { DataSource };
      foreach (var lRow in lRows)
      {
        _CurrentRow = lRow;
        foreach (var lBand in Bands.Where(b => !(b is PageFooterBand))) lBand.Render(AIBuilder, this);
      }
    }
  }

  public class DetailReportBand : XtraReportBase { }

  public class XtraReport : XtraReportBase
  {
    public ParameterCollection Parameters { get; } = new ParameterCollection();
    public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
    public PageList Pages => PrintingSystem.Pages;

    public void CreateDocument()
    {
      Pages.Clear();
      var lBuilder = new TDocumentBuilder(this, Bands.OfType<PageFooterBand>().FirstOrDefault());
      Render(lBuilder, this);
      lBuilder.Reserve(0f);
    }

    public void ExportToPdf(string AIPath) => PrintingSystem.ExportToPdf(AIPath);
  }

  /// <summary>Places the bands on A4 pages (points, top left origin).</summary>
  internal class TDocumentBuilder
  {
    internal const float cMargin = 40f;
    internal const float cContentWidth = PageItem.cPageWidth - 2 * cMargin;

    private readonly PageFooterBand _Footer;

    internal TDocumentBuilder(XtraReport AIReport, PageFooterBand AIFooter)
    {
      Report = AIReport;
      _Footer = AIFooter;
    }

    internal XtraReport Report { get; }
    internal Page Page { get; private set; }
    internal float Y { get; set; }

    /// <summary>Starts a new page when AIHeight does not fit on the current one (or there is none yet).</summary>
    internal void Reserve(float AIHeight)
    {
      // The footer's bindings and BeforePrint run on every call, that is once per band placed, not
      // once per page as in the real report.
      float lFooterHeight = _Footer?.Prepare(this, Report.GetCurrentRow()) ?? 0f;
      float lBottom = PageItem.cPageHeight - cMargin - lFooterHeight;
      if (Page != null && (Y + AIHeight <= lBottom || Y == cMargin)) return;
      Page = new Page(Report.PrintingSystem);
      Report.Pages.Add(Page);
      Y = cMargin;
      _Footer?.DrawControls(Page, lBottom);
    }
  }
}
