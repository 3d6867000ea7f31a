/*
 * Wraps an inner RGBA surface whose pixels are either bytes or ints, chosen by T, and stores it as
 * baseSurface. It caches the inner bitmap as bitmapData so Bitmap can return it typed as T[]. Type
 * and ChannelCount are taken from the inner surface, and stream creation is passed on to it.
 */
namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using System;
    using System.ComponentModel;
    using Mivoza.Pdf.Rendering.Core;

    public class PdfRgbaRenderingSurface<T> : PdfRenderingSurface where T : struct
    {
        private object bitmapData;

        public PdfRgbaRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        public PdfRgbaRenderingSurface()
            : this(0, 0, 0, 0)
        {
        }

        internal PdfRgbaRenderingSurface(int x, int y, int width, int height)
            : this(null, x, y, width, height)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal PdfRgbaRenderingSurface(T[] bitmap, int x, int y, int width, int height)
        {
            this.hasAlphaChannel = true;

            if (typeof(T) == typeof(byte))
            {
                this.baseSurface = new PdfRgbaByteRenderingSurface(x, y, width, height);
                this.bitmapData = (this.baseSurface as PdfRgbaByteRenderingSurface).Bitmap;
            }
            else if (typeof(T) == typeof(int))
            {
                var data = bitmap as int[];

                this.baseSurface = new PdfRgbaIntRenderingSurface(data, x, y, width, height);
                this.bitmapData = (this.baseSurface as PdfRgbaIntRenderingSurface).Bitmap;
            }
            else
            {
                // Any T other than byte or int is rejected here.
                throw new ArgumentOutOfRangeException("Surface type can be only byte or int");
            }

            // The wrapper reports the inner surface's type and channel count, so Layout and the
            // streams follow the inner layout.
            this.type = baseSurface.Type;
            this.channelCount = baseSurface.ChannelCount;
            this.pixelWidth = width;
            this.pixelHeight = height;
        }

        public T[] Bitmap
        {
            get
            {
                // T matches the stored array, because bitmapData is set only for the branch that T
                // selects.
                return this.bitmapData as T[];
            }
        }

        internal override void Initialize(int x, int y, int width, int height)
        {
            this.pixelWidth = width;
            this.pixelHeight = height;
            // The inner Initialize may replace its bitmap array, so bitmapData is read again
            // afterwards.
            this.baseSurface.Initialize(x, y, width, height);

            if (typeof(T) == typeof(byte))
            {
                this.bitmapData = (this.baseSurface as PdfRgbaByteRenderingSurface).Bitmap;
            }
            else if (typeof(T) == typeof(int))
            {
                this.bitmapData = (this.baseSurface as PdfRgbaIntRenderingSurface).Bitmap;
            }
        }

        internal override Render.NetCore.SurfaceProcessor CreateStream()
        {
            // Streams come from the inner surface, which owns the pixel data.
            return this.baseSurface.CreateStream();
        }
    }
}
