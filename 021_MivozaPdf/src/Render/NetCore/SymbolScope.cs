namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Expands 3-byte BGR pixels into 4-byte RGBA, with alpha fixed at 255.
    /// </summary>
    internal class SymbolScope : NodeEventArgs
    {
        internal SymbolScope(PdfBgrRenderingSurface surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.queryPosition == 0 || this.categoryEnabled == this.queryPosition)
            {
                return 0;
            }

            int len = (int)Math.Min(this.queryPosition - this.categoryEnabled, count);

            count = len;

            PdfBgrRenderingSurface subject = this.generatorHeader as PdfBgrRenderingSurface;
            // Converts the output position, at 4 bytes per pixel, into the source position, at 3
            // bytes per pixel. For example, output byte 8 is pixel 2, which is source byte 6.
            int index = ((int)this.categoryEnabled / 4) * 3;

            while (count > 0)
            {
                buffer[offset] = subject.Bitmap[index + 2];
                buffer[offset + 1] = subject.Bitmap[index + 1];
                buffer[offset + 2] = subject.Bitmap[index];
                buffer[offset + 3] = 255;

                index += 3;
                count -= 4;
                offset += 4;
            }

            this.categoryEnabled += len;

            return len;
        }
    }
}
