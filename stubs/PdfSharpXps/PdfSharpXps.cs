// PdfSharpXps: a small working replacement of PdfSharp.Xps (XPS to PDF), which no registry serves here.
// Own code on PDFsharp 6.2.4 with only the members the tax module calls: XpsModel.XpsDocument.Open(stream).Documents,
// FixedDocument.Pages, FixedPage, Rendering.PdfRenderer.CreatePage/RenderPage. It reads the XPS package (a zip) and
// draws each fixed page's Canvas, Path and Glyphs elements (solid and image brushes, transforms, clips, the fonts the
// package embeds) onto a PDF page; gradients are drawn in their first colour.
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace PdfSharp.Xps.XpsModel
{
  /// <summary>An XPS package: its fixed documents in the order of the document sequence.</summary>
  public class XpsDocument
  {
    readonly Dictionary<string, byte[]> m_parts = new(StringComparer.OrdinalIgnoreCase);

    public List<FixedDocument> Documents { get; } = new();

    public static XpsDocument Open(Stream stream)
    {
      var xps = new XpsDocument();
      stream.Position = 0;
      using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
        foreach (var entry in zip.Entries)
        {
          using var data = new MemoryStream();
          using (var s = entry.Open()) s.CopyTo(data);
          xps.m_parts["/" + Uri.UnescapeDataString(entry.FullName)] = data.ToArray();
        }
      string seqUri = xps.GetXml("/_rels/.rels")?.Root.Elements().FirstOrDefault(r => ((string)r.Attribute("Type"))?.EndsWith("/fixedrepresentation") == true)?.Attribute("Target")?.Value;
      XDocument seq = seqUri == null ? null : xps.GetXml(seqUri = Resolve("/", seqUri));
      foreach (var docRef in seq?.Root.Elements().Where(e => e.Name.LocalName == "DocumentReference") ?? [])
      {
        string docUri = Resolve(seqUri, (string)docRef.Attribute("Source"));
        var doc = new FixedDocument();
        foreach (var pageRef in xps.GetXml(docUri)?.Root.Elements().Where(e => e.Name.LocalName == "PageContent") ?? [])
        {
          string pageUri = Resolve(docUri, (string)pageRef.Attribute("Source"));
          if (xps.GetXml(pageUri)?.Root is XElement root)
            doc.Pages.Add(new FixedPage(xps, pageUri, root));
        }
        xps.Documents.Add(doc);
      }
      return xps;
    }

    /// <summary>A part's absolute name from a reference relative to the part that holds it.</summary>
    internal static string Resolve(string baseUri, string uri) =>
      Uri.UnescapeDataString(new Uri(new Uri("pack://xps" + baseUri), uri).AbsolutePath);

    internal byte[] GetPart(string uri) => m_parts.TryGetValue(uri, out byte[] data) ? data : null;

    /// <summary>The family names the package's fonts are drawn with (see XpsFontResolver), by part name.</summary>
    internal Dictionary<string, string> FontFamilies { get; } = new(StringComparer.OrdinalIgnoreCase);

    XDocument GetXml(string uri) => GetPart(uri) is byte[] data ? XDocument.Load(new MemoryStream(data)) : null;
  }

  public class FixedDocument
  {
    public List<FixedPage> Pages { get; } = new();
  }

  /// <summary>One page of the package, in XPS units (1/96 inch).</summary>
  public class FixedPage
  {
    internal FixedPage(XpsDocument document, string uri, XElement root)
    {
      (Document, Uri, Root) = (document, uri, root);
      Width = Num((string)root.Attribute("Width"));
      Height = Num((string)root.Attribute("Height"));
    }

    internal double Width { get; }
    internal double Height { get; }
    internal XpsDocument Document { get; }
    internal string Uri { get; }
    internal XElement Root { get; }

    internal static double Num(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
  }
}

namespace PdfSharp.Xps.Rendering
{
  using PdfSharp.Xps.XpsModel;

  /// <summary>Draws XPS fixed pages onto PDF pages (points: XPS units times 0.75).</summary>
  public class PdfRenderer
  {
    FixedPage m_page;
    Dictionary<string, XElement> m_resources;

    static PdfRenderer()
    {
      if (GlobalFontSettings.FontResolver == null)
        GlobalFontSettings.FontResolver = XpsFontResolver.Current;
    }

    public PdfPage CreatePage(PdfDocument document, FixedPage page)
    {
      PdfPage pdfPage = document.AddPage();
      pdfPage.Width = XUnit.FromPoint(page.Width * 0.75);
      pdfPage.Height = XUnit.FromPoint(page.Height * 0.75);
      return pdfPage;
    }

    /// <summary>
    /// Resources are gathered from the whole page by key, and where keys repeat the first in
    /// document order wins. ResourceDictionary parts named by a Source attribute are not loaded,
    /// whereas XPS scopes each resource to the element that holds it and lets a dictionary live in
    /// such a part.
    /// </summary>
    public void RenderPage(PdfPage pdfPage, FixedPage page)
    {
      m_page = page;
      // Resources with a key, for the "{StaticResource key}" references of the page's elements.
      m_resources = page.Root.Descendants().Where(e => e.Attributes().Any(a => a.Name.LocalName == "Key"))
        .GroupBy(e => e.Attributes().First(a => a.Name.LocalName == "Key").Value).ToDictionary(g => g.Key, g => g.First());
      using XGraphics gfx = XGraphics.FromPdfPage(pdfPage);
      gfx.ScaleTransform(0.75);
      RenderChildren(gfx, page.Root, 1.0);
    }

    void RenderChildren(XGraphics gfx, XElement parent, double opacity)
    {
      foreach (XElement child in parent.Elements())
        switch (child.Name.LocalName)
        {
          case "Canvas": RenderElement(gfx, child, opacity, o => RenderChildren(gfx, child, o)); break;
          case "Path": RenderElement(gfx, child, opacity, o => RenderPath(gfx, child, o)); break;
          case "Glyphs": RenderElement(gfx, child, opacity, o => RenderGlyphs(gfx, child, o)); break;
        }
    }

    /// <summary>An element's own transform and clip hold for it and its children.</summary>
    void RenderElement(XGraphics gfx, XElement element, double opacity, Action<double> render)
    {
      gfx.Save();
      if (GetTransform(element, "RenderTransform") is XMatrix matrix)
        gfx.MultiplyTransform(matrix);
      if (GetGeometry(element, "Clip") is XGraphicsPath clip)
        gfx.IntersectClip(clip);
      // Opacity reaches only the alpha of solid colours, element by element, so overlapping
      // children of a translucent Canvas show through each other, where XPS composites the Canvas
      // as one group; an OpacityMask is not read at all.
      render(opacity * Num(Attr(element, "Opacity"), 1.0));
      gfx.Restore();
    }

    void RenderPath(XGraphics gfx, XElement path, double opacity)
    {
      XGraphicsPath geometry = GetGeometry(path, "Data");
      if (geometry == null)
        return;
      // Only StrokeThickness shapes the pen: the dash array, caps, joins and miter limit that an
      // XPS stroke can carry are not read.
      XPen pen = GetBrushColor(path, "Stroke", opacity) is XColor strokeColor ? new XPen(strokeColor, Num(Attr(path, "StrokeThickness"), 1.0)) : null;
      XElement fill = GetProperty(path, "Fill");
      if (fill?.Name.LocalName == "ImageBrush")
      {
        gfx.Save();
        gfx.IntersectClip(geometry);
        // The image is drawn once and without the path's or brush's opacity, whereas XPS tiles an
        // image brush whose TileMode is not None.
        RenderImage(gfx, fill);
        gfx.Restore();
        if (pen != null)
          gfx.DrawPath(pen, geometry);
        return;
      }
      XBrush brush = GetBrushColor(path, "Fill", opacity) is XColor fillColor ? new XSolidBrush(fillColor) : null;
      if (pen != null && brush != null) gfx.DrawPath(pen, brush, geometry);
      else if (brush != null) gfx.DrawPath(brush, geometry);
      else if (pen != null) gfx.DrawPath(pen, geometry);
    }

    /// <summary>The image of an image brush: its Viewbox (image units) mapped onto its Viewport.</summary>
    void RenderImage(XGraphics gfx, XElement brush)
    {
      byte[] data = m_page.Document.GetPart(XpsDocument.Resolve(m_page.Uri, Attr(brush, "ImageSource")));
      if (data == null)
        return;
      XImage image;
      try { image = XImage.FromStream(new MemoryStream(data)); }
      catch (InvalidOperationException) { return; } // a format PDFsharp can't read (e.g. TIFF) is left out
      double[] box = Nums(Attr(brush, "Viewbox")), port = Nums(Attr(brush, "Viewport"));
      double scaleX = port[2] / box[2], scaleY = port[3] / box[3];
      if (GetTransform(brush, "Transform") is XMatrix matrix)
        gfx.MultiplyTransform(matrix);
      gfx.DrawImage(image, new XRect(port[0] - box[0] * scaleX, port[1] - box[1] * scaleY,
        image.PointWidth * 4 / 3 * scaleX, image.PointHeight * 4 / 3 * scaleY));
    }

    void RenderGlyphs(XGraphics gfx, XElement glyphs, double opacity)
    {
      string text = Attr(glyphs, "UnicodeString");
      if (text == null || GetBrushColor(glyphs, "Fill", opacity) is not XColor color)
        return;
      if (text.StartsWith("{}"))
        text = text.Substring(2);
      string fontUri = XpsDocument.Resolve(m_page.Uri, Attr(glyphs, "FontUri"));
      var families = m_page.Document.FontFamilies;
      if (!families.TryGetValue(fontUri, out string family))
        families[fontUri] = family = XpsFontResolver.Current.AddFont(fontUri, m_page.Document.GetPart(fontUri)) ?? "Arial";
      // Only a bold simulation is applied, and ResolveTypeface asks for no italic for an embedded
      // font, so an ItalicSimulation is lost. The text is laid out from UnicodeString with the
      // font's own advances, where XPS places glyphs by the indices and advance widths of the
      // Indices attribute.
      XFontStyleEx style = Attr(glyphs, "StyleSimulations")?.Contains("Bold") == true ? XFontStyleEx.Bold : XFontStyleEx.Regular;
      var font = new XFont(family, Num(Attr(glyphs, "FontRenderingEmSize"), 12), style);
      gfx.DrawString(text, font, new XSolidBrush(color), Num(Attr(glyphs, "OriginX"), 0), Num(Attr(glyphs, "OriginY"), 0), XStringFormats.BaseLineLeft);
    }

    //-- properties: an attribute, a "{StaticResource key}" or a property element (<Path.Fill>...)
    static string Attr(XElement element, string name) => (string)element.Attribute(name);

    XElement GetProperty(XElement element, string name)
    {
      string value = Attr(element, name);
      if (value?.StartsWith("{StaticResource") == true)
        return m_resources.GetValueOrDefault(value.Substring(15).Trim(' ', '}'));
      return element.Elements().FirstOrDefault(e => e.Name.LocalName == element.Name.LocalName + "." + name)?.Elements().FirstOrDefault();
    }

    XMatrix? GetTransform(XElement element, string name)
    {
      string value = Attr(element, name);
      if (value == null || value.StartsWith('{'))
        value = GetProperty(element, name) is XElement transform ? Attr(transform, "Matrix") : null;
      if (value == null)
        return null;
      double[] m = Nums(value);
      return new XMatrix(m[0], m[1], m[2], m[3], m[4], m[5]);
    }

    XColor? GetBrushColor(XElement element, string name, double opacity)
    {
      string value = Attr(element, name);
      if (value == null || value.StartsWith('{'))
      {
        XElement brush = GetProperty(element, name);
        if (brush == null)
          return null;
        value = brush.Name.LocalName == "SolidColorBrush" ? Attr(brush, "Color")
          : Attr(brush.Descendants().FirstOrDefault(e => e.Name.LocalName == "GradientStop") ?? brush, "Color");
        opacity *= Num(Attr(brush, "Opacity"), 1.0);
      }
      return value == null ? null : ParseColor(value, opacity);
    }

    static XColor ParseColor(string value, double opacity)
    {
      if (value.StartsWith("sc#"))
      {
        double[] sc = Nums(value.Substring(3));
        if (sc.Length == 3)
          sc = [1.0, sc[0], sc[1], sc[2]];
        return XColor.FromArgb((int)(sc[0] * opacity * 255), ScToByte(sc[1]), ScToByte(sc[2]), ScToByte(sc[3]));
      }
      uint argb = uint.Parse(value.TrimStart('#'), NumberStyles.HexNumber);
      if (value.Length <= 7)
        argb |= 0xFF000000;
      return XColor.FromArgb((int)((argb >> 24) * opacity), (int)(argb >> 16) & 0xFF, (int)(argb >> 8) & 0xFF, (int)argb & 0xFF);
    }

    /// <summary>scRGB (linear) to sRGB.</summary>
    static int ScToByte(double linear) =>
      (int)Math.Round(255 * Math.Clamp(linear <= 0.0031308 ? linear * 12.92 : 1.055 * Math.Pow(linear, 1 / 2.4) - 0.055, 0, 1));

    //-- geometry: the abbreviated syntax ("F1 M 0,0 L 10,0 C ... Z") or a PathGeometry element
    XGraphicsPath GetGeometry(XElement element, string name)
    {
      string value = Attr(element, name);
      if (value != null && !value.StartsWith('{'))
        return ParseFigures(value, null);
      if (GetProperty(element, name) is not XElement geometry)
        return null;
      XMatrix? matrix = GetTransform(geometry, "Transform");
      XGraphicsPath path = ParseFigures(Attr(geometry, "Figures") ?? "", Attr(geometry, "FillRule"), null, matrix);
      foreach (XElement figure in geometry.Elements().Where(e => e.Name.LocalName == "PathFigure"))
      {
        var text = new System.Text.StringBuilder("M " + Attr(figure, "StartPoint"));
        foreach (XElement segment in figure.Elements())
          text.Append(segment.Name.LocalName switch
          {
            "PolyLineSegment" => " L ",
            "PolyBezierSegment" => " C ",
            "PolyQuadraticBezierSegment" => " Q ",
            _ => $" A {Attr(segment, "Size")} {Attr(segment, "RotationAngle") ?? "0"} {(Attr(segment, "IsLargeArc") == "true" ? 1 : 0)} {(Attr(segment, "SweepDirection") == "Clockwise" ? 1 : 0)} ",
          }).Append(Attr(segment, "Points") ?? Attr(segment, "Point"));
        if (Attr(figure, "IsClosed") == "true")
          text.Append(" Z");
        ParseFigures(text.ToString(), null, path, matrix);
      }
      return path;
    }

    /// <summary>The figures added to the path; a geometry's own transform moves each point.</summary>
    static XGraphicsPath ParseFigures(string data, string fillRule, XGraphicsPath path = null, XMatrix? matrix = null)
    {
      path ??= new XGraphicsPath { FillMode = fillRule == "NonZero" ? XFillMode.Winding : XFillMode.Alternate };
      var tokens = new List<string>();
      foreach (string part in data.Replace(",", " ").Split(' ', '\t', '\r', '\n'))
        for (int i = 0, start = 0; i <= part.Length; i++)
          if (i == part.Length || char.IsLetter(part[i]) && part[i] != 'e' && part[i] != 'E')
          {
            if (i > start) tokens.Add(part.Substring(start, i - start));
            if (i < part.Length) tokens.Add(part[i].ToString());
            start = i + 1;
          }
      int pos = 0;
      char cmd = 'M';
      XPoint cur = new(), start0 = new(), lastCtrl = new();
      double Next() => FixedPage.Num(tokens[pos++]);
      XPoint Pt(bool rel) { var p = new XPoint(Next(), Next()); return rel ? new XPoint(cur.X + p.X, cur.Y + p.Y) : p; }
      XPoint T(XPoint p) => matrix?.Transform(p) ?? p;
      while (pos < tokens.Count)
      {
        if (char.IsLetter(tokens[pos][0]))
          cmd = tokens[pos++][0];
        bool rel = char.IsLower(cmd);
        switch (char.ToUpper(cmd))
        {
          case 'F': path.FillMode = Next() == 1 ? XFillMode.Winding : XFillMode.Alternate; break;
          case 'M': path.StartFigure(); start0 = cur = Pt(rel); cmd = rel ? 'l' : 'L'; break;
          case 'L': { XPoint p = Pt(rel); path.AddLine(T(cur), T(p)); cur = p; break; }
          case 'H': { XPoint p = new(rel ? cur.X + Next() : Next(), cur.Y); path.AddLine(T(cur), T(p)); cur = p; break; }
          case 'V': { XPoint p = new(cur.X, rel ? cur.Y + Next() : Next()); path.AddLine(T(cur), T(p)); cur = p; break; }
          case 'C': { XPoint c1 = Pt(rel), c2 = Pt(rel), p = Pt(rel); path.AddBezier(T(cur), T(c1), T(c2), T(p)); (lastCtrl, cur) = (c2, p); break; }
          case 'S': { XPoint c1 = new(2 * cur.X - lastCtrl.X, 2 * cur.Y - lastCtrl.Y), c2 = Pt(rel), p = Pt(rel); path.AddBezier(T(cur), T(c1), T(c2), T(p)); (lastCtrl, cur) = (c2, p); break; }
          case 'Q':
            {
              XPoint q = Pt(rel), p = Pt(rel);
              path.AddBezier(T(cur), T(new XPoint(cur.X + 2 * (q.X - cur.X) / 3, cur.Y + 2 * (q.Y - cur.Y) / 3)), T(new XPoint(p.X + 2 * (q.X - p.X) / 3, p.Y + 2 * (q.Y - p.Y) / 3)), T(p));
              cur = p;
              break;
            }
          case 'A':
            {
              XSize size = new(Next(), Next());
              double angle = Next();
              bool isLarge = Next() != 0, clockwise = Next() != 0;
              XPoint p = Pt(rel);
              path.AddArc(T(cur), T(p), size, angle, isLarge, clockwise ? XSweepDirection.Clockwise : XSweepDirection.Counterclockwise);
              cur = p;
              break;
            }
          case 'Z': path.CloseFigure(); cur = start0; cmd = ' '; break;
          default: pos++; break;
        }
      }
      return path;
    }

    static double Num(string text, double fallback) => text == null ? fallback : FixedPage.Num(text);
    static double[] Nums(string text) => text.Split([',', ' '], StringSplitOptions.RemoveEmptyEntries).Select(FixedPage.Num).ToArray();
  }

  /// <summary>
  /// The fonts the XPS package embeds, by part name. An obfuscated font (.odttf) has its first 32 bytes XOR-ed with
  /// the GUID of its file name, as the XPS format prescribes.
  /// </summary>
  class XpsFontResolver : IFontResolver
  {
    internal static readonly XpsFontResolver Current = new();
    readonly Dictionary<string, byte[]> m_fonts = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The family name that stands for the font (its part name and a hash of its bytes, as packages reuse part names
    /// for other subsets), or null where it can't be used.
    /// </summary>
    internal string AddFont(string uri, byte[] data)
    {
      if (data == null || GlobalFontSettings.FontResolver != this)
        return null;
      string family = uri + "#" + Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(data));
      lock (m_fonts)
        if (!m_fonts.ContainsKey(family))
        {
          data = (byte[])data.Clone();
          if (uri.EndsWith(".odttf", StringComparison.OrdinalIgnoreCase) && Guid.TryParse(Path.GetFileNameWithoutExtension(uri), out Guid guid))
          {
            string hex = guid.ToString("N");
            for (int i = 0; i < 32; i++)
              data[i] ^= Convert.ToByte(hex.Substring((15 - i % 16) * 2, 2), 16);
          }
          m_fonts[family] = data;
        }
      return family;
    }

    public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) =>
      m_fonts.ContainsKey(familyName) ? new FontResolverInfo(familyName, bold, false) : PlatformFontResolver.ResolveTypeface(familyName, bold, italic);

    public byte[] GetFont(string faceName) => m_fonts.GetValueOrDefault(faceName);
  }
}
