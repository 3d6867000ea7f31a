namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using Graphics;
    using Rendering.Core;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a one byte per pixel rendering surfaces that can be used to render a page of a document to an in-memory bitmap.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SingleChannelRenderingSurface : PdfByteRenderingSurface
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="SingleChannelRenderingSurface"/> class.
        /// </summary>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SingleChannelRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SingleChannelRenderingSurface"/> class.
        /// </summary>
        /// <param name="x">A x-coordinate in of a top left corner in points.</param>
        /// <param name="y">A y-coordinate in of a top left corner in points.</param>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SingleChannelRenderingSurface(int x, int y, int width, int height)
        {
            // Stores exactly one channel per pixel with no alpha. GetPixel and GetSpan therefore
            // write one byte per pixel, unlike the grayscale surface.
            this.pixelWidth = width;
            this.pixelHeight = height;
            bitmap = new byte[width * height];
            channelCount = 1;
            colorSpace = new PdfGrayColorSpace();
            Bounds = new BoundingBox(x, y, x + pixelWidth, y + pixelHeight);
        }
        #endregion
        #region Methods
        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The returned zero-size surface shares this bitmap array with this surface.
            return new SingleChannelRenderingSurface(0, 0) { bitmap = bitmap };
        }

        /// <summary>
        /// Creates a compatible rendering surface and optionally copies content of this surface to created surface .
        /// </summary>
        /// <param name="x">A x-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="y">A y-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="width">A width of area that will be copied to created surface.</param>
        /// <param name="height">A height of area that will be copied to created surface.</param>
        /// <param name="copyData">Determines whether to copy content of this surface to created surface.</param>
        /// <returns>A rendering surface compatible with this one.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            SingleChannelRenderingSurface result = new SingleChannelRenderingSurface(x, y, width, height);
            if (copyData)
            {
                for (int w = 0; w < height; w++)
                {
                    // Copies whole rows at one byte per pixel. The area must lie inside Bounds.
                    System.Array.Copy(bitmap, (y - Bounds.Y1 + w) * pixelWidth + (x - Bounds.X1), result.bitmap, w * width, width);
                }
            }

            return result;
        }

        /// <summary>
        /// Clears surface with specified color.
        /// </summary>
        /// <param name="r">An R color channel (red).</param>
        /// <param name="g">A G color channel (green).</param>
        /// <param name="b">A B color channel (blue).</param>
        /// <param name="a">An alpha channel.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // The plain RGB average is stored, and alpha is ignored.
            byte gray = (byte)((r + g + b) / 3);
            for (int i = 0; i < bitmap.Length; i++)
            {
                bitmap[i] = gray;
            }
        }

        /// <summary>
        /// Returns RGBA representation of a pixel at <c>(x,y)</c>.
        /// </summary>
        /// <param name="x">X coordinate in surface coordinates.</param>
        /// <param name="y">Y coordinate in surface coordinates.</param>
        /// <param name="color">Destination color.</param>
        /// <param name="colorOffset">Destination byte offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            color[colorOffset] = bitmap[y * pixelWidth + x];
            return channelCount;
        }

        /// <summary>
        /// Sets a pixel value.
        /// </summary>
        /// <param name="x">X coordinate in surface space.</param>
        /// <param name="y">Y coordinate in surface space.</param>
        /// <param name="color">4 bytes source color.</param>
        /// <param name="colorOffset">Source byte offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
            bitmap[y * pixelWidth + x] = color[colorOffset];
        }

        /// <summary>
        /// Gets a span.
        /// </summary>
        /// <param name="x">X coordinate in surface space.</param>
        /// <param name="y">Y coordinate in surface space.</param>
        /// <param name="width">A width of a span.</param>
        /// <param name="span">A pointer to span.</param>
        /// <param name="spanOffset">Span offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            System.Array.Copy(bitmap, y * pixelWidth + x, span, spanOffset, width);
        }

        /// <summary>
        /// Sets a span.
        /// </summary>
        /// <param name="x">X coordinate in surface space.</param>
        /// <param name="y">Y coordinate in surface space.</param>
        /// <param name="width">A width of a span.</param>
        /// <param name="span">A pointer to span.</param>
        /// <param name="spanOffset">Span offset.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            System.Array.Copy(span, spanOffset, bitmap, y * pixelWidth + x, width);
        }

        internal override void WritePixels(Stream stream)
        {
            // Writes the whole array, which can exceed width * height bytes after SetBitmap
            // swaps in a larger buffer.
            stream.Write(bitmap, 0, bitmap.Length);
        }


        internal override bool CanHold(int width, int height)
        {
            return width * height <= bitmap.Length;
        }

        internal override void SetBitmap(object bitmapObject)
        {
            bitmap = (byte[])bitmapObject;
        }
        #endregion
    }
}
