/*
 * Expands a 3-byte-per-pixel surface into a 4-byte-per-pixel stream. Each output pixel takes the
 * three stored bytes in reverse order and adds an opaque alpha of 255. Positions count output
 * bytes, so a read may start or stop inside a pixel.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class BgrToRgbaSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal BgrToRgbaSurfaceProcessor(PdfBgrRenderingSurface surface)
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

            PdfBgrRenderingSurface subject = this.surface as PdfBgrRenderingSurface;
            long position = this.position;

            while (count > 0)
            {
                // Output pixel n begins at source byte n × 3.
                int index = ((int)position / 4) * 3;
                int channel = (int)(position % 4);
                // For example, position 6 is pixel 1, so index is 3 and channel is 2, and it reads
                // Bitmap[3]. Position 7 is channel 3, so it yields 255.
                buffer[offset] = channel == 3 ? (byte)255 : subject.Bitmap[index + 2 - channel];

                position++;
                count--;
                offset++;
            }

            this.position += len;

            return len;
        }
    }
}
