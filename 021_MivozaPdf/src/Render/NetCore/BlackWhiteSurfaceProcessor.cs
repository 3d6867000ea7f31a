namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Raw 1-bit rows. Each row is padded to whole bytes, so a width of 10 uses 2 bytes per row.
    /// </summary>
    internal class BlackWhiteSurfaceProcessor : SurfaceProcessor
    {
        internal BlackWhiteSurfaceProcessor(PdfBlackWhiteRenderingSurface surface)
            : base(surface)
        {
            this.queryPosition = ((surface.pixelWidth + 7) / 8) * surface.pixelHeight;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.queryPosition == 0 || this.categoryEnabled == this.queryPosition)
            {
                return 0;
            }

            int len = (int)Math.Min(this.queryPosition - this.categoryEnabled, count);

            Array.Copy((this.surface as PdfBlackWhiteRenderingSurface).Bitmap, (int)this.categoryEnabled, buffer, offset, len);
            this.categoryEnabled += len;

            return len;
        }
    }
}
