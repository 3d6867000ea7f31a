namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams a four-channel byte bitmap as RGBA. Each pixel's first byte is moved to the end, so
    /// stored ARGB is read out as RGBA.
    /// </summary>
    internal class ArgbByteSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal ArgbByteSurfaceProcessor(PdfArgbByteRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            // count is not rounded to whole pixels. Bytes are read one at a time, so a read may
            // start or end within a pixel, and the position moves by the bytes written.
            int len = (int)Math.Min(this.length - this.position, count);

            count = len;

            PdfArgbByteRenderingSurface subject = this.surface as PdfArgbByteRenderingSurface;

            while (count > 0)
            {
                var pixel = this.position - (this.position % 4);
                buffer[offset] = subject.Bitmap[pixel + (((this.position % 4) + 1) % 4)];

                count -= 1;
                offset += 1;
                this.position += 1;
            }

            return len;
        }
    }
}
