/*
 * Streams an 8-bit surface at one byte per pixel, copied unchanged in bulk from the current
 * position.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class GraySurfaceProcessor : SurfaceProcessor
    {
        internal GraySurfaceProcessor(PdfByteRenderingSurface surface)
            : base(surface)
        {
            // One byte per pixel, so a 100 × 50 surface gives 5000 bytes.
            this.length = surface.pixelWidth * surface.pixelHeight;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            Array.Copy((this.surface as PdfByteRenderingSurface).Bitmap, (int)this.position, buffer, offset, len);
            // Advancing by len lets the next Read continue where this one ended.
            this.position += len;

            return len;
        }
    }
}
