namespace Mivoza.Pdf.Render.NetCore
{
    using System;

    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Streams a four-channel byte bitmap as RGBA. Each pixel's first byte is moved to the end, so
    /// stored ARGB is read out as RGBA.
    /// </summary>
    internal class CommandType : NodeEventArgs
    {
        internal CommandType(PackageDictionary surface)
            : base(surface)
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this.queryPosition == 0 || this.categoryEnabled == this.queryPosition)
            {
                return 0;
            }

            // count is not rounded to whole pixels. A request that is not a multiple of 4 still
            // writes a full pixel and moves the position by 4.
            int len = (int)Math.Min(this.queryPosition - this.categoryEnabled, count);

            count = len;

            PackageDictionary subject = this.generatorHeader as PackageDictionary;

            while (count > 0)
            {
                buffer[offset] = subject.Bitmap[this.categoryEnabled + 1];
                buffer[offset + 1] = subject.Bitmap[this.categoryEnabled + 2];
                buffer[offset + 2] = subject.Bitmap[this.categoryEnabled + 3];
                buffer[offset + 3] = subject.Bitmap[this.categoryEnabled];

                count -= 4;
                offset += 4;
                this.categoryEnabled += 4;
            }

            return len;
        }
    }
}
