/*
 * The tests build small PDFs in memory with MakePdf and render them through the page, document and
 * tile renderers. They then check pixels in the resulting PNG, TIFF or surface bitmap. ReadPng
 * unpacks a PNG by hand, and Pixel picks one pixel from a row-major buffer, so each assertion
 * compares exact channel bytes at points inside and outside a box. PDF y grows upward while image
 * rows run from the top, so every check converts between the two: at 72 dpi the red box at PDF y
 * 10..40 on the 100-point page covers rows 60..90.
 */
using System.IO.Compression;
using System.Text;
using BitMiracle.LibTiff.Classic;
using Mivoza.Pdf;
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore.Tests;

public class RenderTests
{
	// A 200 x 100 point page with a red 50 x 30 rectangle whose lower-left corner is at (10, 10).
	private const string RedBox = "1 0 0 rg 10 10 50 30 re f";

	/// <summary>
	/// A blue 80 x 40 rectangle at (100, 50), which reaches PDF y 90, so from the top its rows run
	/// 100 - 90 = 10 to 100 - 50 = 50.
	/// </summary>
	private const string BlueBox = "0 0 1 rg 100 50 80 40 re f";

	/// <summary>
	/// A PDF whose page tree lists the given pages; a null content leaves that page object out.
	/// </summary>
	private static MemoryStream MakePdf(params string[] contents)
	{
		// Object 1 is the catalog and object 2 the page tree, whose text is left empty until every
		// kid is known.
		var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "" };
		var kids = new List<string>();
		foreach (string content in contents)
		{
			// Object numbers are list positions counted from 1, so the page gets Count + 1 and its
			// content stream the next number: the first page is 3 and its stream 4.
			int page = objects.Count + 1;
			kids.Add(page + " 0 R");
			// A null content still adds the kid and uses up its number but writes no object, so
			// with (RedBox, null) the tree lists "5 0 R" and there is no object 5.
			if (content != null)
			{
				objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] /Contents {page + 1} 0 R >>");
				// Length counts characters, which equal bytes because the content is ASCII.
				objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
			}
		}
		objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
		var pdf = new StringBuilder("%PDF-1.4\n");
		var offsets = new List<int>();
		for (int i = 0; i < objects.Count; i++)
		{
			// The StringBuilder's length is the object's byte offset only because every character
			// written is ASCII.
			offsets.Add(pdf.Length);
			pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
		}
		int xref = pdf.Length;
		// Entry 0 is the head of the free list, so both the table and /Size count one more than
		// the objects.
		pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
		// Each entry is exactly 20 bytes: a ten-digit offset, a five-digit generation, "n" and a
		// two-character line end.
		offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
		pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
		return new MemoryStream(Encoding.ASCII.GetBytes(pdf.ToString()));
	}

	/// <summary>
	/// Width, height and RGBA rows of an 8-bit RGBA PNG with unfiltered rows, as PngEncoder writes.
	/// </summary>
	private static (int Width, int Height, byte[] Pixels) ReadPng(byte[] png)
	{
		var data = new MemoryStream();
		int width = 0, height = 0;
		// The scan starts at 8 to skip the PNG signature.
		for (int at = 8; at < png.Length;)
		{
			// The chunk length is big-endian.
			int length = png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
			string type = Encoding.ASCII.GetString(png, at + 4, 4);
			if (type == "IHDR")
			{
				// The chunk data starts at at + 8, so width and height are the low two bytes of
				// data bytes 0..3 and 4..7, which limits this reader to 65535 pixels.
				width = png[at + 10] << 8 | png[at + 11];
				height = png[at + 14] << 8 | png[at + 15];
				// Data byte 9 is the colour type, and 6 means RGBA.
				Assert.Equal(6, png[at + 17]);
			}
			if (type == "IDAT")
			{
				// IDAT chunks are joined into one zlib stream.
				data.Write(png, at + 8, length);
			}
			// 12 is 4 bytes of length, 4 of type and 4 of CRC; the CRC is not checked.
			at += length + 12;
		}
		var rows = new MemoryStream();
		new ZLibStream(new MemoryStream(data.ToArray()), CompressionMode.Decompress).CopyTo(rows);
		byte[] raw = rows.ToArray();
		byte[] pixels = new byte[width * height * 4];
		for (int y = 0; y < height; y++)
		{
			// Each row starts with a filter byte, and 0 means the row holds plain pixels. The
			// stride is width * 4 + 1, which is 1601 for a 400-wide image.
			Assert.Equal(0, raw[y * (width * 4 + 1)]);
			Array.Copy(raw, y * (width * 4 + 1) + 1, pixels, y * width * 4, width * 4);
		}
		return (width, height, pixels);
	}

	private static byte[] Pixel(byte[] pixels, int width, int x, int y, int channels = 4)
	{
		// The offset is (y * width + x) * channels. Passing a single row buffer with y = 0 reads x
		// from that row.
		return pixels.Skip((y * width + x) * channels).Take(channels).ToArray();
	}

	[Fact]
	public void PageRendersToPngOfItsSizeWithTheBoxInPlace()
	{
		var document = new PdfFixedDocument(MakePdf(RedBox));
		var renderer = new PdfPageRenderer(document.Pages[0]);
		var png = new MemoryStream();

		// 144 dpi is 2 pixels a point, so the 200 x 100 page becomes 400 x 200.
		var size = renderer.ConvertPageToImage(144, png, PdfPageImageFormat.Png);

		var image = ReadPng(png.ToArray());
		Assert.Equal((400.0, 200.0), (size.Width, size.Height));
		Assert.Equal((400, 200), (image.Width, image.Height));
		// At 2 pixels a point, with rows from the top, the box covers x 20..120 and y 120..180.
		Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(image.Pixels, 400, 70, 150));
		// Row 100 lies above the box's rows 120..180.
		Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(image.Pixels, 400, 70, 100));
		// x 130 lies right of the box's end at 120.
		Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(image.Pixels, 400, 130, 150));
		Assert.Null(renderer.RenderingErrors);
	}

	[Fact]
	public void TwoPageDocumentGivesTwoPageTiff()
	{
		var document = new PdfFixedDocument(MakePdf(RedBox, BlueBox));
		var tiffStream = new MemoryStream();

		// At 72 dpi one point is one pixel, so each page is 200 x 100.
		new PdfDocumentRenderer(document).ConvertToMultipageImage(new PdfRendererSettings(72, 72), tiffStream);

		using var tiff = Tiff.ClientOpen("pages", "r", new MemoryStream(tiffStream.ToArray()), new TiffStream());
		Assert.Equal(2, tiff.NumberOfDirectories());
		byte[] row = new byte[200 * 3];
		// Directories count from 0, so 1 is the second page.
		tiff.SetDirectory(1);
		Assert.Equal(200, tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt());
		Assert.Equal(Compression.ADOBE_DEFLATE, (Compression)tiff.GetField(TiffTag.COMPRESSION)[0].ToInt());
		// The blue box of page 2 spans x 100..180 and, from the top, y 10..50.
		// Rows of a compressed strip are read in order.
		for (int y = 0; y <= 30; y++)
		{
			tiff.ReadScanline(row, y);
		}
		Assert.Equal(new byte[] { 0, 0, 255 }, Pixel(row, 200, 140, 0, 3));
		Assert.Equal(new byte[] { 255, 255, 255 }, Pixel(row, 200, 50, 0, 3));
	}

	[Fact]
	public void RenderListDrawsAtTheResolutionAskedLater()
	{
		var document = new PdfFixedDocument(MakePdf(RedBox));
		var renderer = new PdfPageRenderer(document.Pages[0]);
		// The render list is made without a resolution; the resolution is given only when the list
		// is drawn.
		var list = renderer.ConvertPageToRenderList();
		var png = new MemoryStream();

		// 288 dpi is 4 pixels a point, giving 800 x 400.
		renderer.ConvertRenderListToImage(list, png, PdfPageImageFormat.Png, new PdfRendererSettings(288, 288));

		var image = ReadPng(png.ToArray());
		Assert.Equal((800, 400), (image.Width, image.Height));
		// Pixel (100, 300) is point (25, 75 from the top), which is PDF y 25 and inside the box.
		Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(image.Pixels, 800, 100, 300));
		// x 300 is point 75, past the box's right edge at 60.
		Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(image.Pixels, 800, 300, 300));
	}

	[Fact]
	public void RgbaIntSurfaceIsClearedToTheBackgroundColor()
	{
		var document = new PdfFixedDocument(MakePdf(RedBox));
		// BackgroundColor is an ARGB int, and 0xFF0000FF exceeds int.MaxValue, hence unchecked.
		var settings = new PdfRendererSettings(72, 72, new PdfRgbaIntRenderingSurface(200, 100)) { BackgroundColor = unchecked((int)0xFF0000FF) };
		var png = new MemoryStream();

		new PdfPageRenderer(document.Pages[0]).ConvertPageToImage(png, PdfPageImageFormat.Png, settings);

		var image = ReadPng(png.ToArray());
		// ARGB 0xFF0000FF is opaque blue; the box, x 10..60 and from the top y 60..90, stays red.
		Assert.Equal(new byte[] { 0, 0, 255, 255 }, Pixel(image.Pixels, 200, 100, 50));
		Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(image.Pixels, 200, 30, 75));
	}

	// The red box's page drawn by the given renderer as one 200 x 100 tile.
	static int[] RedBoxTile(PdfTileRenderer renderer, Dictionary<object, object> storage)
	{
		var document = new PdfFixedDocument(MakePdf(RedBox));
		var list = new PdfPageRenderer(document.Pages[0]).ConvertPageToRenderList();
		var page = document.Pages[0].MediaBox;
		// The tile holds one ARGB int per pixel, row-major, rows from the top.
		var tile = new int[200 * 100];
		renderer.RenderTile(0, tile, new BoundingBox(0, 0, 200, 100), page, 0, page, 0, 0, 200, 100, 1, list, storage);
		return tile;
	}

	[Fact]
	public void TileIsRenderedWithTheStoragePassedForItsThread()
	{
		var storage = new Dictionary<object, object>();

		var tile = RedBoxTile(new PdfTileRenderer(true), storage);

		// With the cache on, the scaled page image stays in the storage given for the thread.
		Assert.NotEmpty(storage);
		// 0xFFFF0000 is opaque red. Index 75 * 200 + 30 is row 75, column 30, inside the box.
		Assert.Equal(unchecked((int)0xFFFF0000), tile[75 * 200 + 30]);
	}

	[Fact]
	public void TileRendererDrawsAgainAfterACancel()
	{
		var renderer = new PdfTileRenderer(true);

		// A cancel stops the render then running, not the next one, such as a thumbnail.
		renderer.CancelRendering();
		var tile = RedBoxTile(renderer, new Dictionary<object, object>());

		Assert.Equal(unchecked((int)0xFFFF0000), tile[75 * 200 + 30]);
	}

	[Fact]
	public void BlackWhiteSurfaceGivesGroup4Tiff()
	{
		var document = new PdfFixedDocument(MakePdf("0 g 10 10 50 30 re f"));
		var settings = new PdfRendererSettings(72, 72, new PdfBlackWhiteRenderingSurface());
		var tiffStream = new MemoryStream();

		// LZW is the format asked for, yet the black-and-white surface gives CCITT Group 4, as the
		// next line checks.
		new PdfPageRenderer(document.Pages[0]).ConvertPageToImage(tiffStream, PdfPageImageFormat.TiffLzwCompressed, settings);

		using var tiff = Tiff.ClientOpen("page", "r", new MemoryStream(tiffStream.ToArray()), new TiffStream());
		Assert.Equal(Compression.CCITTFAX4, (Compression)tiff.GetField(TiffTag.COMPRESSION)[0].ToInt());
		Assert.Equal(1, tiff.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt());
		// 25 bytes hold one 200-pixel row at 1 bit a pixel.
		byte[] row = new byte[25];
		for (int y = 0; y <= 75; y++)
		{
			tiff.ReadScanline(row, y);
		}
		// Row 75 from the top crosses the black box, x 10..60; a set bit is white.
		Assert.Equal(0, row[4]);
		// Byte 12 covers pixels 96..103, past the box, so all its bits are set.
		Assert.Equal(0xFF, row[12]);
	}

	[Fact]
	public void BlackWhiteSurfaceIsFilledWithoutAStream()
	{
		var document = new PdfFixedDocument(MakePdf("0 g 10 10 50 30 re f"));
		var surface = new PdfBlackWhiteRenderingSurface();

		new PdfPageRenderer(document.Pages[0]).ConvertPageToImage(new PdfRendererSettings(72, 72, surface));

		// 25 bytes a row; row 75 from the top crosses the black box, x 10..60; a set bit is white.
		Assert.Equal((200, 100), (surface.Width, surface.Height));
		// Byte 4 covers pixels 32..39, inside 10..60, so all its bits are clear.
		Assert.Equal(0, surface.Bitmap[75 * 25 + 4]);
		Assert.Equal(0xFF, surface.Bitmap[75 * 25 + 12]);
	}

	[Fact]
	public void RgbAreaIsCopiedFromAPlacedSurface()
	{
		var surface = new PdfRgbRenderingSurface(4, 3);
		// The surface's pixel (0, 0) now stands for page pixel (10, 20).
		surface.SetLocation(10, 20);
		surface.SetPixel(2, 1, new byte[] { 1, 2, 3 }, 0);

		// The copy is an RGBA byte surface, so the RGB pixel comes back with alpha 255.
		var copy = (PdfRgbaByteRenderingSurface)surface.CreateCompatibleSurface(11, 20, 2, 2, true);

		// Page pixel (12, 21) is the surface's pixel (2, 1) and the copy's (1, 1).
		Assert.Equal(new byte[] { 1, 2, 3, 255 }, Pixel(copy.Bitmap, 2, 1, 1));
	}

	[Fact]
	public void GraySpanStartingWithinAByteReadsItsOwnSamples()
	{
		// One row of 4-bit samples 1, 2, 3, 4 and one of 2-bit samples 0, 1, 2, 3, 3, 2, 1, 0.
		var nibbles = new ImageRenderingSurface(new PdfVisualImage { Width = 4, Height = 1, BitsPerComponent = 4, ColorSpace = new PdfGrayColorSpace(), ImageStream = new PdfStream(new byte[] { 0x12, 0x34 }) }, false);
		// 0x1B splits into the 2-bit samples 0, 1, 2, 3, and 0xE4 into 3, 2, 1, 0.
		var pairs = new ImageRenderingSurface(new PdfVisualImage { Width = 8, Height = 1, BitsPerComponent = 2, ColorSpace = new PdfGrayColorSpace(), ImageStream = new PdfStream(new byte[] { 0x1B, 0xE4 }) }, false);
		byte[] span = new byte[8];

		// The span starts at sample 1, the low nibble of the first byte, and gives a gray and
		// alpha pair per sample. Nibbles scale by 17, so 2 becomes 0x22 and 3 becomes 0x33.
		nibbles.GetSpan(1, 0, 2, span, 0);
		Assert.Equal(new byte[] { 0x22, 255, 0x33, 255 }, span.Take(4).ToArray());

		// Samples 2..5 are 2, 3, 3, 2, and 2-bit values scale by 85 to 170 and 255.
		pairs.GetSpan(2, 0, 4, span, 0);
		Assert.Equal(new byte[] { 170, 255, 255, 255, 255, 255, 170, 255 }, span);
	}

	[Fact]
	public void MissingPageObjectIsReportedAndLeavesThePageBlank()
	{
		var document = new PdfFixedDocument(MakePdf(RedBox, null));
		var renderer = new PdfPageRenderer(document.Pages[1]);
		var png = new MemoryStream();

		renderer.ConvertPageToImage(72, png, PdfPageImageFormat.Png);

		var error = Assert.Single(renderer.RenderingErrors);
		Assert.Equal(PdfRenderingErrorType.MissingObject, error.ErrorType);
		// The page number is zero-based, matching Pages[1].
		Assert.Equal(1, error.PageNumber);
		var image = ReadPng(png.ToArray());
		// The blank page is opaque white, so every byte is 255.
		Assert.All(image.Pixels, b => Assert.Equal(255, b));

		var settings = new PdfRendererSettings { ErrorHandling = PdfRenderingErrorHandling.ThrowExceptionForAnyErrors };
		// With this handling the same missing object throws instead of being collected.
		Assert.Throws<Mivoza.Pdf.Core.Exceptions.PdfInvalidDataException>(() => renderer.ConvertPageToImage(null, PdfPageImageFormat.Png, settings));
	}
}
