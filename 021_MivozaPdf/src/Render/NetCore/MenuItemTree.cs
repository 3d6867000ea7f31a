namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams a BGR surface as RGB bytes, 3 per pixel. The total length is width × height × 3.
    /// </summary>
    internal class MenuItemTree : Network
    {
        internal MenuItemTree(PdfBgrRenderingSurface surface)
            : base(surface)
        {
            this.queryPosition = surface.queryPosition * surface.versionList * 3;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.queryPosition == 0 || this.categoryEnabled == this.queryPosition)
            {
                return 0;
            }

            int len = (int)Math.Min(this.queryPosition - this.categoryEnabled, count);

            Array.Copy((this.generatorHeader as PdfBgrRenderingSurface).Bitmap, (int)this.categoryEnabled, buffer, offset, len);

            byte tempRedBlue = 0;

            // Red and blue are swapped within each copied triple. This assumes each read starts on
            // a pixel boundary; a read that begins partway through a pixel swaps the wrong bytes.
            for (int i = 0; i < len - 2; i += 3)
            {
                tempRedBlue = buffer[offset + i];
                buffer[offset + i] = buffer[offset + i + 2];
                buffer[offset + i + 2] = tempRedBlue;
            }

            this.categoryEnabled += len;

            return len;
        }
    }
}
