/*
 * Lays out a list of items as printable WPF pages. The constructor turns each item into one line
 * of text once. LinesPerPage and PageCount are worked out again from PageSize on every read, so
 * setting a new page size after construction changes the paging. GetPage draws the header and that
 * page's slice of lines into a DrawingVisual.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxmeFen.Printing
{
  /// <summary>
  /// Pages of a plain list (one line per item, its ToString), under a header with the page number on every page;
  /// lines too long for the page end in an ellipsis.
  /// </summary>
  public class PrintPaginator<T> : DocumentPaginator
  {
    const double cMARGIN = 56.7, cLINE = 15, cHEADER = 36, cFONT = 11;
    readonly List<string> m_lines;
    readonly Typeface m_typeface = new Typeface("Arial");

    public PrintPaginator(IEnumerable<T> items, Size pageSize)
    {
      m_lines = items?.Select(item => item?.ToString() ?? "").ToList() ?? new List<string>();
      PageSize = pageSize;
    }

    public string HeaderText { get; set; }
    public override Size PageSize { get; set; }
    public override bool IsPageCountValid => true;
    public override IDocumentPaginatorSource Source => null;

    /// <summary>
    /// The space below the margins and header is divided by the line height, then cut down to whole
    /// lines. For a page 1123 high: (1123 - 113.4 - 36) / 15 = 64.9, which gives 64 lines. Max
    /// keeps at least one line on very small pages.
    /// </summary>
    int LinesPerPage => Math.Max(1, (int)((PageSize.Height - 2 * cMARGIN - cHEADER) / cLINE));
    /// <summary>
    /// This rounds the division up: 130 lines at 64 per page give (130 + 63) / 64 = 3 pages. An
    /// empty list still yields one page, holding only the header.
    /// </summary>
    public override int PageCount => Math.Max(1, (m_lines.Count + LinesPerPage - 1) / LinesPerPage);

    public override DocumentPage GetPage(int pageNumber)
    {
      var visual = new DrawingVisual();
      double width = PageSize.Width - 2 * cMARGIN;
      using (DrawingContext dc = visual.RenderOpen())
      {
        dc.DrawText(Text($"{HeaderText}    {pageNumber + 1}/{PageCount}", width, FontWeights.Bold), new Point(cMARGIN, cMARGIN));
        double posY = cMARGIN + cHEADER;
        foreach (string line in m_lines.Skip(pageNumber * LinesPerPage).Take(LinesPerPage))
        {
          dc.DrawText(Text(line, width, FontWeights.Normal), new Point(cMARGIN, posY));
          posY += cLINE;
        }
      }
      var page = new Rect(PageSize);
      return new DocumentPage(visual, PageSize, page, page);
    }

    FormattedText Text(string text, double width, FontWeight weight)
    {
      // One line at most, cut with an ellipsis, so every entry stays at the fixed cLINE step and
      // can't run into the next one.
      var formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, m_typeface, cFONT, Brushes.Black, 1.0)
      { MaxTextWidth = width, MaxLineCount = 1, Trimming = TextTrimming.CharacterEllipsis };
      formatted.SetFontWeight(weight);
      return formatted;
    }
  }
}
