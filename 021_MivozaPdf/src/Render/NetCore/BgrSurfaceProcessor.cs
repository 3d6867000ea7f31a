namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams a BGR surface as RGB bytes, 3 per pixel. The total length is width × height × 3.
    /// </summary>
    internal class BgrSurfaceProcessor : SurfaceProcessor
    {
        internal BgrSurfaceProcessor(PdfBgrRenderingSurface surface)
            : base(surface)
        {
            this.length = surface.pixelWidth * surface.pixelHeight * 3;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            byte[] bitmap = (this.surface as PdfBgrRenderingSurface).Bitmap;

            Array.Copy(bitmap, (int)this.position, buffer, offset, len);

            // Red and blue are swapped per pixel, using each byte's absolute position in the surface,
            // so a read may start or end anywhere within a pixel.
            for (int i = 0; i < len; i++)
            {
                long pos = this.position + i;
                int channel = (int)(pos % 3);
                if (channel != 1)
                {
                    buffer[offset + i] = bitmap[(int)(pos + 2 - (2 * channel))];
                }
            }

            this.position += len;

            return len;
        }
    }
}
