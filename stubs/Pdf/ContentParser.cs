// Stand-in for the content stream parser and the decoders of the renderer's document model
// (Mivoza.Pdf.Content, .Imaging), which are outside code. The Docnet-based reader (Document.cs)
// draws pages without them, so the parser here reads no content stream itself: it keeps the
// graphics state stack and the resources for the interpreter (PdfContentInterpreter), checks operand counts,
// looks resources up and hands images on as their decoded samples.
using System.Collections.Generic;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.Operators;
using Mivoza.Pdf.Imaging;

namespace Mivoza.Pdf.Content
{
	public abstract class PdfContentParser
	{
		/// <summary>
		/// Numbers of numeric and of other operands each operator takes; -1 is any number.
		/// </summary>
		private static readonly Dictionary<PdfContentStreamOperatorType, (int Numbers, int Objects)> operands = new Dictionary<PdfContentStreamOperatorType, (int, int)>
		{
			{ PdfContentStreamOperatorType.ConcatMatrix, (6, 0) },
			{ PdfContentStreamOperatorType.SetTextMatrixSetTextLineMatrix, (6, 0) },
			{ PdfContentStreamOperatorType.PathCurveToFirstPoint, (6, 0) },
			{ PdfContentStreamOperatorType.PathCurveToFirstPointOmitted, (4, 0) },
			{ PdfContentStreamOperatorType.PathCurveToLastPointOmitted, (4, 0) },
			{ PdfContentStreamOperatorType.PathRect, (4, 0) },
			{ PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceCMYK, (4, 0) },
			{ PdfContentStreamOperatorType.SetFillColorSpaceDeviceCMYK, (4, 0) },
			{ PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceRGB, (3, 0) },
			{ PdfContentStreamOperatorType.SetFillColorSpaceDeviceRGB, (3, 0) },
			{ PdfContentStreamOperatorType.PathMoveToCurrentPoint, (2, 0) },
			{ PdfContentStreamOperatorType.PathLineToCurrentPoint, (2, 0) },
			{ PdfContentStreamOperatorType.MoveToNextLine, (2, 0) },
			{ PdfContentStreamOperatorType.MoveToNextLineSetLeading, (2, 0) },
			{ PdfContentStreamOperatorType.ShowTextSetWordCharSpacingNextLine, (2, 1) },
			{ PdfContentStreamOperatorType.SetStrokeColorSpaceDeviceGray, (1, 0) },
			{ PdfContentStreamOperatorType.SetFillColorSpaceDeviceGray, (1, 0) },
			{ PdfContentStreamOperatorType.SetLineWidth, (1, 0) },
			{ PdfContentStreamOperatorType.SetLineCap, (1, 0) },
			{ PdfContentStreamOperatorType.SetLineJoin, (1, 0) },
			{ PdfContentStreamOperatorType.SetCharacterSpacing, (1, 0) },
			{ PdfContentStreamOperatorType.SetWordSpacing, (1, 0) },
			{ PdfContentStreamOperatorType.SetTextHorizontalScaling, (1, 0) },
			{ PdfContentStreamOperatorType.SetTextLeading, (1, 0) },
			{ PdfContentStreamOperatorType.SetTextRenderingMode, (1, 0) },
			{ PdfContentStreamOperatorType.SetTextRise, (1, 0) },
			{ PdfContentStreamOperatorType.SetDashPattern, (1, 1) },
			{ PdfContentStreamOperatorType.SetFontAndSize, (1, 1) },
			{ PdfContentStreamOperatorType.SetStrokeColor, (-1, 0) },
			{ PdfContentStreamOperatorType.SetFillColor, (-1, 0) },
			{ PdfContentStreamOperatorType.SetStrokeColorSpecial, (-1, -1) },
			{ PdfContentStreamOperatorType.SetFillColorSpecial, (-1, -1) },
			{ PdfContentStreamOperatorType.SetStrokeColorSpace, (0, 1) },
			{ PdfContentStreamOperatorType.SetFillColorSpace, (0, 1) },
			{ PdfContentStreamOperatorType.SetGraphicsStateParams, (0, 1) },
			{ PdfContentStreamOperatorType.PathShadingFillClip, (0, 1) },
			{ PdfContentStreamOperatorType.XObjectInvoke, (0, 1) },
			{ PdfContentStreamOperatorType.ShowText, (0, 1) },
			{ PdfContentStreamOperatorType.ShowTextArray, (0, 1) },
			{ PdfContentStreamOperatorType.ShowTextNextLine, (0, 1) },
			{ PdfContentStreamOperatorType.InlineImage, (-1, -1) },
		};

		/// <summary>
		/// The states saved by q, the current one on top.
		/// </summary>
		protected Stack<PdfGraphicsState> graphicsState = new Stack<PdfGraphicsState>();

		/// <summary>
		/// The container whose resources the content names, a PdfContentStreamContainer.
		/// </summary>
		protected object context;

		protected PdfContentParser()
		{
			graphicsState.Push(new PdfGraphicsState());
		}

		protected PdfContentParser(PdfGraphicsState initialGraphicsState)
		{
			graphicsState.Push(new PdfGraphicsState(initialGraphicsState));
		}

		/// <summary>
		/// doubleOperands[0] holds the count of numeric operands, which follow from index 1.
		/// </summary>
		public abstract void HandleOperator(PdfContentStreamOperatorType op, double[] doubleOperands, List<PdfCosObject> objectOperands);

		public abstract void HandleEndParsing();

		/// <summary>
		/// True when the operator has the operands it takes; an operator with none takes none.
		/// </summary>
		protected bool IsValidOperator(PdfContentStreamOperatorType op, double[] doubleOperands, List<PdfCosObject> objectOperands)
		{
			(int Numbers, int Objects) expected = operands.TryGetValue(op, out var counts) ? counts : (0, 0);
			return (expected.Numbers < 0 || expected.Numbers == (int)doubleOperands[0]) && (expected.Objects < 0 || expected.Objects == objectOperands.Count);
		}

		/// <summary>
		/// The inline image that follows BI in the content; this parser reads no content, so there
		/// is none to hand out.
		/// </summary>
		protected PdfVisualImage HandleInlineImage(PdfContentStreamContainer container, PdfCosDictionary inlineImageDictionary, bool decode, PdfImageDecoderContext decoderContext)
		{
			return null;
		}
	}

	/// <summary>
	/// A page or form and its /Resources dictionary.
	/// </summary>
	public class PdfContentStreamContainer
	{
		public PdfContentStreamContainer(PdfCosDictionary contentStreamContainer)
		{
			ContentStreamContainer = contentStreamContainer;
		}

		public PdfCosDictionary ContentStreamContainer { get; private set; }

		public PdfCosObject GetColorSpaceResource(PdfCosName name) { return GetResource("/ColorSpace", name); }

		public PdfCosDictionary GetFontResource(PdfCosName name) { return GetResource("/Font", name) as PdfCosDictionary; }

		public PdfCosDictionary GetGraphicsStateResource(PdfCosName name) { return GetResource("/ExtGState", name) as PdfCosDictionary; }

		public PdfCosDictionary GetPatternResource(PdfCosName name) { return GetResource("/Pattern", name) as PdfCosDictionary; }

		public PdfCosDictionary GetShadingResource(PdfCosName name) { return GetResource("/Shading", name) as PdfCosDictionary; }

		public PdfCosObject GetXObjectResource(PdfCosName name) { return GetResource("/XObject", name); }

		/// <summary>
		/// Looks the name up in the category of the container's resources, then of its parents.
		/// </summary>
		private PdfCosObject GetResource(string category, PdfCosName name)
		{
			for (PdfCosDictionary container = ContentStreamContainer; container != null; container = container[PdfNames.Parent] as PdfCosDictionary)
			{
				PdfCosDictionary resources = container[new PdfCosName("/Resources")] as PdfCosDictionary;
				PdfCosObject resource = (resources?[new PdfCosName(category)] as PdfCosDictionary)?[name];
				if (resource != null)
				{
					return resource;
				}
			}
			return null;
		}
	}
}

namespace Mivoza.Pdf.Imaging
{
	/// <summary>
	/// Options of image decoding.
	/// </summary>
	public class PdfImageDecoderContext
	{
		/// <summary>
		/// True when an image with a mask is drawn as one image, its mask applied while decoding.
		/// </summary>
		public bool DecodeForNextGenEngine { get; set; }
	}

	public static class PdfImageDecoder
	{
		/// <summary>
		/// An image XObject as its decoded samples and the values of its dictionary; a stream
		/// without decoded data gives null.
		/// </summary>
		public static Content.PdfVisualImage Decode(PdfCosStream image, bool decode, bool applyMask, bool convertColors, PdfImageDecoderContext decoderContext)
		{
			if (image.DecodedStream == null)
			{
				return null;
			}
			bool isImageMask = image[new PdfCosName("/ImageMask")] is PdfCosBoolean mask && mask.Value;
			return new Content.PdfVisualImage
			{
				Width = (int)image.GetKeyValueAsNumber(new PdfCosName("/Width"), 0),
				Height = (int)image.GetKeyValueAsNumber(new PdfCosName("/Height"), 0),
				BitsPerComponent = (int)image.GetKeyValueAsNumber(PdfNames.BitsPerComponent, 1),
				ColorSpace = isImageMask ? null : PdfColorSpace.CreateFromCosColorSpace(image[PdfNames.ColorSpace]),
				IsImageMask = isImageMask,
				Interpolate = image[new PdfCosName("/Interpolate")] is PdfCosBoolean interpolate && interpolate.Value,
				ImageStream = image.DecodedStream
			};
		}
	}
}
