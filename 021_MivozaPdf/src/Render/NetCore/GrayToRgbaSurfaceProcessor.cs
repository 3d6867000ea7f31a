/*
 * Expands each byte of a one-byte-per-pixel surface into four output bytes: the value three times,
 * then an opaque alpha of 255. This gives the gray value as RGBA, one byte per call of the loop.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class GrayToRgbaSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal GrayToRgbaSurfaceProcessor(PdfByteRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            count = len;
            
            PdfByteRenderingSurface subject = this.surface as PdfByteRenderingSurface;

            while (count > 0)
            {
                // For example, positions 8, 9 and 10 copy Bitmap[2], and position 11 is 255.
                buffer[offset] = (this.position % 4) == 3 ? (byte)255 : subject.Bitmap[this.position / 4];

                this.position++;
                count--;
                offset++;
            }

            return len;
        }
    }
}
