/*
 * Fixed name objects for dictionary keys and values, each kept with its leading slash as it is
 * written in a PDF file. The same slashed spelling is what the colour space code compares against,
 * for example "/DeviceGray". The set covers fonts, colour spaces, graphics states, functions,
 * shadings and patterns.
 */
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Core
{
	/// <summary>
	/// Names of dictionary keys and values, each with its leading slash.
	/// </summary>
	public static class PdfNames
	{
		/// <summary>
		/// Names are case sensitive, so each field's spelling must match the file exactly.
		/// </summary>
		public static readonly PdfCosName Background = new PdfCosName("/Background");
		public static readonly PdfCosName BaseFont = new PdfCosName("/BaseFont");
		public static readonly PdfCosName BBox = new PdfCosName("/BBox");
		public static readonly PdfCosName BitsPerComponent = new PdfCosName("/BitsPerComponent");
		public static readonly PdfCosName BitsPerCoordinate = new PdfCosName("/BitsPerCoordinate");
		public static readonly PdfCosName BitsPerFlag = new PdfCosName("/BitsPerFlag");
		/// <summary>
		/// Blend mode key of a graphics state dictionary.
		/// </summary>
		public static readonly PdfCosName BM = new PdfCosName("/BM");
		public static readonly PdfCosName Bounds = new PdfCosName("/Bounds");
		/// <summary>
		/// C0 and C1 are the start and end values of an exponential function.
		/// </summary>
		public static readonly PdfCosName C0 = new PdfCosName("/C0");
		public static readonly PdfCosName C1 = new PdfCosName("/C1");
		/// <summary>
		/// CA and ca are two different keys of a graphics state, the stroking and the non-stroking
		/// alpha, so they need separate fields.
		/// </summary>
		public static readonly PdfCosName CA = new PdfCosName("/CA");
		public static readonly PdfCosName ca = new PdfCosName("/ca");
		public static readonly PdfCosName CharProcs = new PdfCosName("/CharProcs");
		public static readonly PdfCosName ColorSpace = new PdfCosName("/ColorSpace");
		/// <summary>
		/// Coords and Extend belong to axial and radial shadings.
		/// </summary>
		public static readonly PdfCosName Coords = new PdfCosName("/Coords");
		/// <summary>
		/// Decode maps sample or image values onto a range.
		/// </summary>
		public static readonly PdfCosName Decode = new PdfCosName("/Decode");
		public static readonly PdfCosName DescendantFonts = new PdfCosName("/DescendantFonts");
		public static readonly PdfCosName DeviceCMYK = new PdfCosName("/DeviceCMYK");
		public static readonly PdfCosName DeviceGray = new PdfCosName("/DeviceGray");
		public static readonly PdfCosName DeviceRGB = new PdfCosName("/DeviceRGB");
		/// <summary>
		/// Domain, Encode, Bounds and Functions make up a stitching function, whose Bounds split
		/// the Domain among the sub-functions.
		/// </summary>
		public static readonly PdfCosName Domain = new PdfCosName("/Domain");
		public static readonly PdfCosName Encode = new PdfCosName("/Encode");
		public static readonly PdfCosName Encoding = new PdfCosName("/Encoding");
		public static readonly PdfCosName Extend = new PdfCosName("/Extend");
		public static readonly PdfCosName Font = new PdfCosName("/Font");
		public static readonly PdfCosName Function = new PdfCosName("/Function");
		public static readonly PdfCosName Functions = new PdfCosName("/Functions");
		public static readonly PdfCosName FunctionType = new PdfCosName("/FunctionType");
		public static readonly PdfCosName Matrix = new PdfCosName("/Matrix");
		/// <summary>
		/// N is an ICC stream's component count; the colour space code reads it with a default of
		/// 3.
		/// </summary>
		public static readonly PdfCosName N = new PdfCosName("/N");
		public static readonly PdfCosName PaintType = new PdfCosName("/PaintType");
		public static readonly PdfCosName Parent = new PdfCosName("/Parent");
		public static readonly PdfCosName PatternType = new PdfCosName("/PatternType");
		public static readonly PdfCosName Shading = new PdfCosName("/Shading");
		public static readonly PdfCosName ShadingType = new PdfCosName("/ShadingType");
		/// <summary>
		/// SMask is the soft mask key, found in graphics states and image dictionaries.
		/// </summary>
		public static readonly PdfCosName SMask = new PdfCosName("/SMask");
		public static readonly PdfCosName Subtype = new PdfCosName("/Subtype");
		public static readonly PdfCosName Type = new PdfCosName("/Type");
		public static readonly PdfCosName Type1 = new PdfCosName("/Type1");
		/// <summary>
		/// BitsPerCoordinate, BitsPerFlag and VerticesPerRow are keys of mesh shadings.
		/// </summary>
		public static readonly PdfCosName VerticesPerRow = new PdfCosName("/VerticesPerRow");
		/// <summary>
		/// The only named font encoding in this set.
		/// </summary>
		public static readonly PdfCosName WinAnsiEncoding = new PdfCosName("/WinAnsiEncoding");
	}
}
