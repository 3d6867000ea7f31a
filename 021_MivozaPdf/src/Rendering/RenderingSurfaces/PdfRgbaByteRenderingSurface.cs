namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using Graphics;
    using Rendering.Core;
    using Render.NetCore;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a rendering surface with 32 bit per pixel 8bit per color channel resolution.
    /// </summary>
    public class PdfRgbaByteRenderingSurface : PdfByteRenderingSurface
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="PdfRgbaByteRenderingSurface"/> class.
        /// </summary>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        public PdfRgbaByteRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }


        /// <summary>
        /// Initializes a new instance of <see cref="PdfRgbaByteRenderingSurface"/> class.
        /// </summary>
        public PdfRgbaByteRenderingSurface()
        {
            Initialize(0, 0, 0, 0);
        }

        internal PdfRgbaByteRenderingSurface(int x, int y, int width, int height)
        {
            Initialize(x, y, width, height);
        }
        #endregion
        #region Methods

        internal override void Initialize(int x, int y, int width, int height)
        {
            // Pixels are stored as four bytes in R, G, B, A order, so a width by height surface
            // holds width * height * 4 bytes.
            hasAlphaChannel = true;
            pixelWidth = width;
            pixelHeight = height;
            bitmap = new byte[width * height * 4];
            channelCount = 4;
            colorSpace = new PdfRgbColorSpace();
            type = PdfRenderingSurfaceType.RgbaByte;
            Bounds = new BoundingBox(x, y, x + pixelWidth, y + pixelHeight);
        }
        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The returned zero-size surface shares this bitmap array with this surface.
            return new PdfRgbaByteRenderingSurface(0, 0) { bitmap = bitmap };
        }

        /// <summary>
        /// Creates a compatible rendering surface and optionally copies content of this surface to created surface .
        /// </summary>
        /// <param name="x">A x-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="y">A y-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="width">A width of area that will be copied to created surface.</param>
        /// <param name="height">A height of area that will be copied to created surface.</param>
        /// <param name="copyData">Determines whether to copy content existing at destination bounds of the created surface.</param>
        /// <returns>A surface surface compatible with this surface.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            PdfRgbaByteRenderingSurface result = new PdfRgbaByteRenderingSurface(x, y, width, height);
            if (copyData)
            {
                for (int w = 0; w < height; w++)
                {
                    // Copies whole rows in one call. The byte offset is the pixel index times 4,
                    // and the area must lie inside Bounds.
                    System.Array.Copy(bitmap, ((y - Bounds.Y1 + w) * pixelWidth + (x - Bounds.X1)) * 4, result.bitmap, w * width * 4, width * 4);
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
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                bitmap[i] = r;
                bitmap[i + 1] = g;
                bitmap[i + 2] = b;
                bitmap[i + 3] = a;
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
            // The destination needs four bytes at colorOffset, and those bytes are copied as
            // stored, in R, G, B, A order.
            int offset = 4 * (y * pixelWidth + x);
            System.Array.Copy(bitmap, offset, color, colorOffset, 4);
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
            int offset = 4 * (y * pixelWidth + x);
            System.Array.Copy(color, colorOffset, bitmap, offset, 4);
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
            int offset = 4 * (y * pixelWidth + x);
            // Copies 4 * width bytes in one call, so the span must not cross the end of the row if
            // a single row is meant.
            System.Array.Copy(bitmap, offset, span, spanOffset, 4 * width);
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
            int offset = 4 * (y * pixelWidth + x);
            System.Array.Copy(span, spanOffset, bitmap, offset, 4 * width);
        }

        internal override void WritePixels(Stream stream)

        {
            stream.Write(bitmap, 0, pixelWidth * pixelHeight * 4);
        }
        /// <summary>
        /// Scales every alpha byte by value. Because + binds tighter than &gt;&gt;, the expression
        /// is (255 + alpha * value) &gt;&gt; 8. With alpha 255 and value 128 this gives 128.
        /// </summary>
        internal override void MultiplyAlpha(byte value)
        {
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                bitmap[i + 3] = (byte)(255 + (bitmap[i + 3] * value) >> 8);
            }

        }
        /// <summary>
        /// Converts surface byte bitmap content from BGRA to RGBA or from RGBA to BGRA.
        /// </summary>
        public override void ConvertFromBgra()
        {
            // Swapping bytes 0 and 2 is its own inverse, so the same call converts in either
            // direction between BGRA and RGBA.
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                byte temp = bitmap[i];
                bitmap[i] = bitmap[i + 2];
                bitmap[i + 2] = temp;
            }
        }
        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            // One processor object serves both as sampler and as compositor for this layout.
            return new RgbaByteSurfaceProcessor(this);
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new RgbaByteSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            return width * height * 4 <= bitmap.Length;
        }

        internal override void SetBitmap(object bitmapObject)
        {
            bitmap = (byte[])bitmapObject;
        }

        /// <summary>
        /// Builds a gray plus alpha mask with the same bounds. Luminance uses the 0.299, 0.587 and
        /// 0.114 weights, so pure red becomes 76. Alpha is copied unchanged.
        /// </summary>
        internal PdfGray16RenderingSurface ToGrayMask()
        {
            PdfGray16RenderingSurface grayScaleMaskSurface = new PdfGray16RenderingSurface(Bounds.X1, Bounds.Y1, Bounds.Width, Bounds.Height);
            byte[] grayScaleBitmap = grayScaleMaskSurface.Bitmap;

            for (int i = 0, ic = pixelWidth * pixelHeight; i < ic; i++)
            {
                grayScaleBitmap[2 * i] = (byte)(0.299 * bitmap[4 * i] + 0.587 * bitmap[4 * i + 1] + 0.114 * bitmap[4 * i + 2]);
                grayScaleBitmap[2 * i + 1] = bitmap[4 * i + 3];
            }

            return grayScaleMaskSurface;
        }
        #endregion
    }
}
