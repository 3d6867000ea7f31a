namespace Mivoza.Pdf.Rendering
{
	/// <summary>
	/// How errors met while drawing a page are handled. The interpreter treats the value 0 like
	/// ThrowExceptionForAnyErrors, so the members start at 1.
	/// </summary>
	public enum PdfRenderingErrorHandling
	{
		ThrowExceptionForAnyErrors = 1,
		ThrowException,
		IgnorePageContentErrors,
		IgnoreAllErrors,
		IgnorePageContentErrorsAndContinue,
		IgnoreAllErrorsAndContinue
	}
}
