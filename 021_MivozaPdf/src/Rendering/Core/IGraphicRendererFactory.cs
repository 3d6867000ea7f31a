/*
 * Produces IGraphicRenderer instances, so callers obtain a backend without naming its class.
 */
namespace Mivoza.Pdf.Rendering.Core
{
	public interface IGraphicRendererFactory
	{
		IGraphicRenderer CreateRenderer();
	}
}
