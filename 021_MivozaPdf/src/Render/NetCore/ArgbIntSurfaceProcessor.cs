/*
 * Streams a surface of packed 32-bit pixels as bytes, four per pixel, in the order set by
 * channelShifts. Read keeps its own pixel and channel cursor between calls, so a read can stop
 * partway through a pixel and the next read continues from the following channel.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Graphics;
    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class ArgbIntSurfaceProcessor : RgbaSurfaceProcessor
    {
        private byte[] channelShifts;

        private int channelIndex;

        private int pixelIndex;

        internal ArgbIntSurfaceProcessor(PdfArgbIntRenderingSurface surface)
            : base(surface)
        {
            this.channelIndex = this.pixelIndex = 0;
            // Bits taken for each output byte in turn: 16–23, 8–15, 0–7, then 24–31. A pixel
            // packed as 0xAARRGGBB therefore comes out as R, G, B, A.
            this.channelShifts = new byte[] { 16, 8, 0, 24 };
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            count = len;

            PdfArgbIntRenderingSurface subject = this.surface as PdfArgbIntRenderingSurface;

            while (count > 0)
            {
                // The cursor fields, not position, choose the pixel and channel; they change only
                // here and in the constructor, in step with position.
                buffer[offset] = (byte)((subject.Bitmap[this.pixelIndex] >> this.channelShifts[this.channelIndex]) & 0xff);

                this.channelIndex++;

                if (this.channelIndex == 4)
                {
                    this.channelIndex = 0;
                    this.pixelIndex++;
                }

                count--;
                offset++;
            }

            // Position moves once, by len, which equals the number of bytes the loop has just
            // written.
            this.position += len;

            return len;
        }
    }
}
