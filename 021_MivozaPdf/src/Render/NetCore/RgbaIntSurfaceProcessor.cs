namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams an RGBA int surface, low byte of each int first, which gives R, G, B, A.
    /// </summary>
    internal class RgbaIntSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal RgbaIntSurfaceProcessor(PdfRgbaIntRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int len = (int)Math.Min(this.length - this.position, count);
            int[] bitmap = (this.surface as PdfRgbaIntRenderingSurface).Bitmap;

            for (int i = 0; i < len; i++, this.position++)
            {
                buffer[offset + i] = (byte)(bitmap[this.position / 4] >> (int)(8 * (this.position % 4)));
            }

            return len;
        }
    }
}
