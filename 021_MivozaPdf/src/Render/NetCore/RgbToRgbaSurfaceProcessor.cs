/*
 * Presents an RGB surface as RGBA bytes without copying it, working out each output byte from the
 * stream position.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Expands 3-byte RGB pixels into 4-byte RGBA, with alpha fixed at 255.
    /// </summary>
    internal class RgbToRgbaSurfaceProcessor : RgbaSurfaceProcessor
    {
        internal RgbToRgbaSurfaceProcessor(PdfRgbRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int len = (int)Math.Min(this.length - this.position, count);
            byte[] bitmap = (this.surface as PdfRgbRenderingSurface).Bitmap;

            for (int i = 0; i < len; i++, this.position++)
            {
                // Position counts RGBA bytes, so the pixel is position / 4 and the channel is
                // position % 4. For example, position 9 is pixel 2, channel 1 (G), read from
                // bitmap index 2*3+1 = 7, and channel 3 yields 255.
                long channel = this.position % 4;
                buffer[offset + i] = channel == 3 ? (byte)255 : bitmap[this.position / 4 * 3 + channel];
            }

            return len;
        }
    }
}
