// Stand-in for DevExpress XtraPrinting (DevExpress.XtraPrinting; not served by any registry): the pages of a created
// report document and their export as a PDF 1.4 file (Helvetica text in WinAnsiEncoding, images as RGB XObjects).
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using static System.FormattableString;

namespace DevExpress.XtraPrinting
{
  /// <summary>One text line (Format: page number text) or one image, in points from the top left corner.</summary>
  internal class PageItem
  {
    internal const float cPageWidth = 595.28f;
    internal const float cPageHeight = 841.89f;

    internal float X, Y, Width, Height, Size;
    internal bool Bold;
    internal string Text, Format;
    internal Image Image;
  }

  public class Page
  {
    internal Page(PrintingSystemBase AIOwner) { Owner = AIOwner; }

    /// <summary>The printing system of the report that created the page (its own page numbering).</summary>
    internal PrintingSystemBase Owner { get; }
    internal List<PageItem> Items { get; } = new List<PageItem>();
  }

  public class PageList : List<Page> { }

  public class PrintingSystemBase
  {
    public PageList Pages { get; } = new PageList();
    /// <summary>true: pages numbered through all pages; false: each report's pages on their own.</summary>
    public bool ContinuousPageNumbering { get; set; }

    public void ExportToPdf(string AIPath)
    {
      // Text goes out in code page 1252 with the standard, non-embedded Helvetica fonts, so
      // characters outside that code page are replaced; the real export embeds fonts and keeps
      // Unicode text.
      var lEncoding = Encoding.GetEncoding(1252);
      var lOut = new MemoryStream();
      var lOffsets = new SortedDictionary<int, long>();
      void Write(string AIText) { var lBytes = lEncoding.GetBytes(AIText); lOut.Write(lBytes, 0, lBytes.Length); }
      void WriteObject(int AINumber, string AIDictionary, byte[] AIStream = null)
      {
        lOffsets[AINumber] = lOut.Position;
        Write(Invariant($"{AINumber} 0 obj\n{AIDictionary}\n"));
        if (AIStream != null) { Write("stream\n"); lOut.Write(AIStream, 0, AIStream.Length); Write("\nendstream\n"); }
        Write("endobj\n");
      }

      Write("%PDF-1.4\n");
      WriteObject(1, "<< /Type /Catalog /Pages 2 0 R >>");
      WriteObject(3, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
      WriteObject(4, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
      int lNext = 5;
      var lKids = new List<int>();
      for (int i = 0; i < Pages.Count; i++)
      {
        var lPage = Pages[i];
        int lNumber = ContinuousPageNumbering ? i + 1 : Pages.Take(i + 1).Count(p => p.Owner == lPage.Owner);
        int lCount = ContinuousPageNumbering ? Pages.Count : Pages.Count(p => p.Owner == lPage.Owner);
        int lPageObject = lNext++, lContentObject = lNext++;
        var lContent = new StringBuilder();
        var lImages = new StringBuilder();
        foreach (var lItem in lPage.Items)
        {
          if (lItem.Image != null)
          {
            int lImageObject = lNext++;
            var lPixels = RgbPixels(lItem.Image);
            // Pixels are written as raw, uncompressed RGB with transparency flattened onto white,
            // while the real export compresses its streams by default.
            WriteObject(lImageObject, Invariant($"<< /Type /XObject /Subtype /Image /Width {lItem.Image.Width} /Height {lItem.Image.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Length {lPixels.Length} >>"), lPixels);
            lImages.Append(Invariant($"/Im{lImageObject} {lImageObject} 0 R "));
            lContent.Append(Invariant($"q {lItem.Width} 0 0 {lItem.Height} {lItem.X} {PageItem.cPageHeight - lItem.Y - lItem.Height} cm /Im{lImageObject} Do Q\n"));
            continue;
          }
          var lText = lItem.Format != null ? string.Format(lItem.Format, lNumber, lCount) : lItem.Text;
          lText = lText.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
          lContent.Append(Invariant($"BT /{(lItem.Bold ? "F2" : "F1")} {lItem.Size} Tf {lItem.X} {PageItem.cPageHeight - lItem.Y - lItem.Size} Td ({lText}) Tj ET\n"));
        }
        var lContentBytes = lEncoding.GetBytes(lContent.ToString());
        WriteObject(lContentObject, Invariant($"<< /Length {lContentBytes.Length} >>"), lContentBytes);
        WriteObject(lPageObject, Invariant($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {PageItem.cPageWidth} {PageItem.cPageHeight}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> /XObject << {lImages}>> >> /Contents {lContentObject} 0 R >>"));
        lKids.Add(lPageObject);
      }
      WriteObject(2, $"<< /Type /Pages /Kids [{string.Join(" ", lKids.Select(k => k + " 0 R"))}] /Count {lKids.Count} >>");

      long lXref = lOut.Position;
      Write($"xref\n0 {lNext}\n0000000000 65535 f \n");
      foreach (var lOffset in lOffsets.Values) Write($"{lOffset:D10} 00000 n \n");
      Write($"trailer\n<< /Size {lNext} /Root 1 0 R >>\nstartxref\n{lXref}\n%%EOF\n");
      File.WriteAllBytes(AIPath, lOut.ToArray());
    }

    /// <summary>The image's pixels as RGB bytes, transparency on white.</summary>
    private static byte[] RgbPixels(Image AIImage)
    {
      using (var lBitmap = new Bitmap(AIImage.Width, AIImage.Height))
      {
        using (var lGraphics = Graphics.FromImage(lBitmap))
        {
          lGraphics.Clear(Color.White);
          lGraphics.DrawImage(AIImage, 0, 0, AIImage.Width, AIImage.Height);
        }
        var lPixels = new byte[AIImage.Width * AIImage.Height * 3];
        int i = 0;
        for (int y = 0; y < AIImage.Height; y++)
          for (int x = 0; x < AIImage.Width; x++)
          {
            var lColor = lBitmap.GetPixel(x, y);
            lPixels[i++] = lColor.R; lPixels[i++] = lColor.G; lPixels[i++] = lColor.B;
          }
        return lPixels;
      }
    }
  }
}
