using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Render.NetCore
{
	internal partial class PdfContentInterpreter
	{
		/// <summary>
		/// CS: sets the stroke colour space and its initial colour.
		/// </summary>
		private void ReplaceAssistant(PdfCosName colorSpaceName)
		{
			PdfGraphicsState state = this.graphicsState.Peek();
			state.StrokeColorSpace = this.GetColorSpace(colorSpaceName);
			state.StrokeColor = InitialColor(state.StrokeColorSpace);
		}

		/// <summary>
		/// cs: sets the fill colour space and its initial colour.
		/// </summary>
		private void IncreaseDrive(PdfCosName colorSpaceName)
		{
			PdfGraphicsState state = this.graphicsState.Peek();
			state.FillColorSpace = this.GetColorSpace(colorSpaceName);
			state.FillColor = InitialColor(state.FillColorSpace);
		}

		/// <summary>
		/// A device space by its name, any other through the /ColorSpace resources.
		/// </summary>
		private PdfColorSpace GetColorSpace(PdfCosName colorSpaceName)
		{
			PdfCosObject colorSpace = (this.context as PdfContentStreamContainer)?.GetColorSpaceResource(colorSpaceName);
			return PdfColorSpace.CreateFromCosColorSpace(colorSpace ?? colorSpaceName);
		}

		/// <summary>
		/// Black: all components 0, except K = 1 in CMYK; a pattern space has no colour.
		/// </summary>
		private static double[] InitialColor(PdfColorSpace colorSpace)
		{
			double[] color = new double[colorSpace.ColorComponentCount];
			if (colorSpace.Type == PdfColorSpaceType.DeviceCMYK)
			{
				color[3] = 1;
			}
			return color;
		}
	}
}
