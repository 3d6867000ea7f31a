/*
 * The kinds of error met while drawing a page, from bad content tokens to missing objects or image
 * data.
 */
namespace Mivoza.Pdf.Rendering
{
	public enum PdfRenderingErrorType
	{
		InvalidPageContentToken,
		InvalidPageContentOperator,
		TooManyGraphicsStateRestores,
		InvalidObjectType,
		MissingObject,
		MissingImageData
	}
}
