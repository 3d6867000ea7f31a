namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using Rendering.Core;
    using Render.NetCore;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a rendering surface with 32 bit per pixel 8bit per color channel resolution and alpha channel.
    /// </summary>
    public class PdfBgraRenderingSurface<T> : PdfRenderingSurface where T : struct
    {
        #region Fields

        /// <summary>
        /// Holds the array of the wrapped surface typed as object. Bitmap casts it back to T[].
        /// </summary>
        private object bitmapData;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PdfBgraRenderingSurface{T}"/> class.
        /// </summary>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        public PdfBgraRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PdfBgraRenderingSurface{T}"/> class.
        /// </summary>
        public PdfBgraRenderingSurface()
            : this(0, 0, 0, 0)
        {
        }

        internal PdfBgraRenderingSurface(int x, int y, int width, int height)
         : this(null, x, y, width, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PdfBgraRenderingSurface{T}"/> class.
        /// </summary>
        /// <param name="bitmap">A  bitmap data.</param>
        /// <param name="x">A bounding box x</param>
        /// <param name="y">A bounding box y</param>
        /// <param name="width">A bounding box width</param>
        /// <param name="height">A bounding box height</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal PdfBgraRenderingSurface(T[] bitmap, int x, int y, int width, int height)
        {
            hasAlphaChannel = true;

            // Only byte and int element types are allowed. Every other T throws here, so
            // baseSurface is always set once construction succeeds.
            if (typeof(T) == typeof(byte))
            {
                // The byte branch ignores the bitmap argument and always allocates new storage.
                baseSurface = new PdfBgraByteRenderingSurface(x, y, width, height);
                bitmapData = (baseSurface as PdfBgraByteRenderingSurface).Bitmap;
            }
            else if (typeof(T) == typeof(int))
            {
                int[] intBitmap = bitmap as int[];
                baseSurface = new BgraIntRenderingSurface(intBitmap, x, y, width, height);
                bitmapData = (baseSurface as BgraIntRenderingSurface).Bitmap;
            }
            else
            {
                throw new ArgumentOutOfRangeException("Surface type can be only byte or int");
            }

            type = baseSurface.Type;
            // The channel count is taken from the wrapped surface so that both report the same
            // value.
            channelCount = baseSurface.ChannelCount;

            this.pixelWidth = width;
            this.pixelHeight = height;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets surface bitmap.
        /// </summary>
        public T[] Bitmap
        {
            get
            {
                return bitmapData as T[];
            }
        }
        #endregion

        #region Methods

        internal override void Initialize(int x, int y, int width, int height)
        {
            pixelWidth = width;
            pixelHeight = height;

            // The wrapped surface may replace its array here, so bitmapData is read again
            // afterwards to keep Bitmap current.
            baseSurface.Initialize(x, y, width, height);

            if (typeof(T) == typeof(byte))
            {
                bitmapData = (baseSurface as PdfBgraByteRenderingSurface).Bitmap;
            }
            else if (typeof(T) == typeof(int))
            {
                bitmapData = (baseSurface as BgraIntRenderingSurface).Bitmap;
            }
        }
        internal override SurfaceProcessor CreateStream()
        {
            return baseSurface.CreateStream();
        }
        #endregion
    }
}
