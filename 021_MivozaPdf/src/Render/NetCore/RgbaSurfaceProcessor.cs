namespace Mivoza.Pdf.Render.NetCore
{
    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Reads a surface as RGBA, four bytes per pixel, whatever its own layout.
    /// </summary>
    internal class RgbaSurfaceProcessor : SurfaceProcessor
    {
        internal RgbaSurfaceProcessor(PdfRenderingSurface surface)
            : base(surface)
        {
            this.length = (long)surface.pixelWidth * surface.pixelHeight * 4;
        }
    }
}
