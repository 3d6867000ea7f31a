/*
 * Streams the bitmap of an RGB surface unchanged as bytes, three per pixel, continuing from the
 * current position.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Raw RGB: three bytes per pixel, width × height × 3 bytes in total.
    /// </summary>
    internal class RgbSurfaceProcessor : SurfaceProcessor
    {
        internal RgbSurfaceProcessor(PdfRgbRenderingSurface surface)
            : base(surface)
        {
            // The product is computed as long, so large surfaces do not overflow int.
            this.length = (long)surface.pixelWidth * surface.pixelHeight * 3;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // The read is clamped to the bytes left, so a read at the end returns 0; with 10 bytes
            // left and count 4096 it returns 10.
            int len = (int)Math.Min(this.length - this.position, count);

            Array.Copy((this.surface as PdfRgbRenderingSurface).Bitmap, this.position, buffer, offset, len);
            this.position += len;

            return len;
        }
    }
}
