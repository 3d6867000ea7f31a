/*
 * Streams a one-bit-per-pixel surface's bytes unchanged, copying them in bulk with Array.Copy from
 * the current position.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class BlackWhiteSurfaceProcessor : SurfaceProcessor
    {
        internal BlackWhiteSurfaceProcessor(PdfBlackWhiteRenderingSurface surface)
            : base(surface)
        {
            // Each row is rounded up to whole bytes. For example, width 10 gives (10 + 7) / 8 = 2
            // bytes per row, so the stream holds 2 × height bytes.
            this.length = ((surface.pixelWidth + 7) / 8) * surface.pixelHeight;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            Array.Copy((this.surface as PdfBlackWhiteRenderingSurface).Bitmap, (int)this.position, buffer, offset, len);
            this.position += len;

            return len;
        }
    }
}
