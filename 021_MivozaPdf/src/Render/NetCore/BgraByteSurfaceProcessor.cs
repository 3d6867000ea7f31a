namespace Mivoza.Pdf.Render.NetCore
{
    using System;
    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams a 4-byte-per-pixel surface. Read reorders the first three bytes of each pixel and
    /// leaves the fourth in place. ReadByte and ToArray return the stored bytes unchanged, so
    /// mixing them with Read gives two different byte orders.
    /// </summary>
    internal class BgraByteSurfaceProcessor : RgbaSurfaceProcessor
    {
        /// <summary>
        /// Typed copy of the constructor argument. It hides the base field so that Bitmap can be
        /// reached without a cast.
        /// </summary>
        private PdfBgraByteRenderingSurface surface;

        internal BgraByteSurfaceProcessor(PdfBgraByteRenderingSurface surface)
            : base(surface)
        {
            this.surface = surface;
        }

        public override int ReadByte()
        {
            if (this.length == 0 || this.position == this.length)
            {
                return -1;
            }

            // This path applies no channel reordering, unlike Read.
            return this.surface.Bitmap[this.position++];
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.length == 0 || this.position == this.length)
            {
                return 0;
            }

            int len = (int)Math.Min(this.length - this.position, count);

            count = len;

            while (count > 0)
            {
                // Reads stored B,G,R,A as R,G,B,A, one byte at a time so any count is served.
                long channel = this.position % 4;
                long pixel = this.position - channel;
                // For example, position 4 (channel 0) reads Bitmap[6], position 6 reads Bitmap[4],
                // and position 7 reads Bitmap[7].
                buffer[offset] = this.surface.Bitmap[channel == 3 ? pixel + 3 : pixel + 2 - channel];

                count--;
                offset++;
                this.position++;
            }

            return len;
        }

        public override byte[] ToArray()
        {
            // Returns the surface's Bitmap in its stored order, whatever the current position is.
            return this.surface.Bitmap;
        }
    }
}
