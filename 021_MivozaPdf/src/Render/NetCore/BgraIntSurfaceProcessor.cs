/*
 * Streams a surface of packed 32-bit pixels as four bytes per pixel, taking each byte by a shift
 * from channelShifts. Read keeps a pixel and channel cursor across calls, so a request may end
 * inside a pixel and the next one carries on from the next channel.
 */
namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Graphics;
    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    internal class BgraIntSurfaceProcessor : RgbaSurfaceProcessor
    {
        private byte[] channelShifts;

        private int channelIndex;

        private int pixelIndex;

        internal BgraIntSurfaceProcessor(BgraIntRenderingSurface surface)
            : base(surface)
        {
            this.channelIndex = this.pixelIndex = 0;
            // Bits taken for each output byte in turn: 8–15, 16–23, 24–31, then 0–7. A pixel
            // packed as 0xBBGGRRAA comes out as R, G, B, A.
            this.channelShifts = new byte[] { 8, 16, 24, 0 };
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            count = len;

            BgraIntRenderingSurface subject = this.surface as BgraIntRenderingSurface;

            while (count > 0)
            {
                // The pixel and channel come from the cursor fields, which change only here and in
                // the constructor.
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

            // Advanced by len after the loop, which wrote exactly len bytes.
            this.position += len;

            return len;
        }
    }
}
