using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
	public abstract class PdfColorSpace
	{
		public abstract PdfColorSpaceType Type { get; }

		public abstract int ColorComponentCount { get; }

		/// <summary>
		/// Converts components in 0..1, from the given offset, to three RGB bytes.
		/// </summary>
		public abstract void ConvertToRgb(double[] components, int offset, byte[] rgb, int index);

		/// <summary>
		/// The device spaces, their calibrated forms and ICC based spaces, from a name or an array
		/// such as [/ICCBased stream].
		/// </summary>
		public static PdfColorSpace CreateFromCosColorSpace(PdfCosObject colorSpace)
		{
			PdfCosArray array = colorSpace as PdfCosArray;
			string name = ((array != null ? array[0] : colorSpace) as PdfCosName)?.Value;
			switch (name)
			{
				case "/DeviceGray":
				case "/G":
				case "/CalGray":
					return new PdfGrayColorSpace();
				case "/DeviceRGB":
				case "/RGB":
				case "/CalRGB":
					return new PdfRgbColorSpace();
				case "/DeviceCMYK":
				case "/CMYK":
					return new PdfCmykColorSpace();
				case "/ICCBased":
					int n = (int)(array[1] as PdfCosDictionary).GetKeyValueAsNumber(PdfNames.N, 3);
					return new PdfIccColorSpace(n == 1 ? new PdfGrayColorSpace() : n == 4 ? new PdfCmykColorSpace() : (PdfColorSpace)new PdfRgbColorSpace());
				case "/Pattern":
					return new PdfPatternColorSpace();
				default:
					throw new NotSupportedException("Colour space " + name + " is not supported.");
			}
		}

		protected static byte ToByte(double value)
		{
			return (byte)Math.Round(Math.Min(Math.Max(value, 0), 1) * 255);
		}
	}

	public class PdfGrayColorSpace : PdfColorSpace
	{
		public override PdfColorSpaceType Type
		{
			get { return PdfColorSpaceType.DeviceGray; }
		}

		public override int ColorComponentCount
		{
			get { return 1; }
		}

		public override void ConvertToRgb(double[] components, int offset, byte[] rgb, int index)
		{
			rgb[index] = rgb[index + 1] = rgb[index + 2] = ToByte(components[offset]);
		}
	}

	public class PdfRgbColorSpace : PdfColorSpace
	{
		public override PdfColorSpaceType Type
		{
			get { return PdfColorSpaceType.DeviceRGB; }
		}

		public override int ColorComponentCount
		{
			get { return 3; }
		}

		public override void ConvertToRgb(double[] components, int offset, byte[] rgb, int index)
		{
			for (int i = 0; i < 3; i++)
			{
				rgb[index + i] = ToByte(components[offset + i]);
			}
		}
	}

	public class PdfCmykColorSpace : PdfColorSpace
	{
		public override PdfColorSpaceType Type
		{
			get { return PdfColorSpaceType.DeviceCMYK; }
		}

		public override int ColorComponentCount
		{
			get { return 4; }
		}

		/// <summary>
		/// Each of R, G and B is (1 - C, M or Y) * (1 - K).
		/// </summary>
		public override void ConvertToRgb(double[] components, int offset, byte[] rgb, int index)
		{
			for (int i = 0; i < 3; i++)
			{
				rgb[index + i] = ToByte((1 - components[offset + i]) * (1 - components[offset + 3]));
			}
		}
	}

	/// <summary>
	/// ICC based space; drawing uses its alternate space, which has the same component count.
	/// </summary>
	public class PdfIccColorSpace : PdfColorSpace
	{
		public PdfIccColorSpace(PdfColorSpace alternateColorSpace)
		{
			AlternateColorSpace = alternateColorSpace;
		}

		public PdfColorSpace AlternateColorSpace { get; set; }

		public override PdfColorSpaceType Type
		{
			get { return PdfColorSpaceType.Icc; }
		}

		public override int ColorComponentCount
		{
			get { return AlternateColorSpace.ColorComponentCount; }
		}

		public int ColorComponents
		{
			get { return ColorComponentCount; }
		}

		public override void ConvertToRgb(double[] components, int offset, byte[] rgb, int index)
		{
			AlternateColorSpace.ConvertToRgb(components, offset, rgb, index);
		}
	}

	/// <summary>
	/// Paint with a pattern; its colours come from the pattern, so it has no components.
	/// </summary>
	public class PdfPatternColorSpace : PdfColorSpace
	{
		public override PdfColorSpaceType Type
		{
			get { return PdfColorSpaceType.Pattern; }
		}

		public override int ColorComponentCount
		{
			get { return 0; }
		}

		public override void ConvertToRgb(double[] components, int offset, byte[] rgb, int index)
		{
			throw new NotSupportedException("A pattern has no colour of its own.");
		}
	}
}
