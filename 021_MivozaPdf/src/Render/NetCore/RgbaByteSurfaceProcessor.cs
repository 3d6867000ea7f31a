/*
 * Streams an RGBA byte surface unchanged, copying from its bitmap in chunks; the base class sets
 * the length to width × height × 4.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams an RGBA byte surface as stored.
    /// </summary>
    internal class RgbaByteSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal RgbaByteSurfaceProcessor(PdfRgbaByteRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // The read is clamped to the bytes left, so at the end it returns 0, which marks the
            // end of the stream.
            int len = (int)Math.Min(this.length - this.position, count);

            Array.Copy((this.surface as PdfRgbaByteRenderingSurface).Bitmap, this.position, buffer, offset, len);
            this.position += len;

            return len;
        }
    }
}
