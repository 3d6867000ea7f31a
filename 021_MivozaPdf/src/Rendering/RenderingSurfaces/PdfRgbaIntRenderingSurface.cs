namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using Graphics;
    using Rendering.Core;
    using Render.NetCore;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a rendering surfaces that can be used to render a page of a document to an in-memory bitmap.
    /// </summary>
    public class PdfRgbaIntRenderingSurface : PdfIntRenderingSurface
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="PdfRgbaIntRenderingSurface"/> class.
        /// </summary>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        public PdfRgbaIntRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PdfRgbaIntRenderingSurface"/> class.
        /// </summary>
        public PdfRgbaIntRenderingSurface()
        {
            Initialize(0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PdfRgbaIntRenderingSurface"/> class.
        /// </summary>
        /// <param name="bitmap">Bitmap data.</param>
        /// <param name="x">A bounding box x</param>
        /// <param name="y">A bounding box y</param>
        /// <param name="width">A bounding box width</param>
        /// <param name="height">A bounding box height</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRgbaIntRenderingSurface(int[] bitmap, int x, int y, int width, int height)
        {
            SetUp(bitmap, x, y, width, height);
        }
        internal PdfRgbaIntRenderingSurface(int x, int y, int width, int height)
        {
            Initialize(x, y, width, height);
        }
        #endregion
        #region Methods

        internal override void Initialize(int x, int y, int width, int height)
        {
            // Allocates one int per pixel. The shared setup method below also serves the public
            // constructor that adopts a caller's array.
            SetUp(new int[width * height], x, y, width, height);
        }
        /// <summary>
        /// A non-null bitmap is adopted without copying and without checking its length against
        /// width * height. A null bitmap gets a fresh zeroed array.
        /// </summary>
        internal void SetUp(int[] bitmap, int x, int y, int width, int height)
        {
            hasAlphaChannel = true;
            pixelWidth = width;
            pixelHeight = height;
            this.bitmap = bitmap;
            if (bitmap == null)
            {
                this.bitmap = new int[width * height];
            }
            channelCount = 4;
            colorSpace = new PdfRgbColorSpace();
            type = PdfRenderingSurfaceType.RgbaInt;
            Bounds = new BoundingBox(x, y, x + pixelWidth, y + pixelHeight);
        }
        internal override PdfRenderingSurface CreateShallowClone()
        {
            return new PdfRgbaIntRenderingSurface(0, 0) { bitmap = bitmap };
        }

        /// <summary>
        /// Rotates each packed int left by 8 bits, moving the top byte to the bottom. 0xRRGGBBAA
        /// becomes 0xGGBBAARR.
        /// </summary>
        internal override void DetachTextFile()
        {
            for (int i = 0; i < bitmap.Length; i++)
            {
                byte r = (byte)((bitmap[i] >> 24) & 0xff);
                byte g = (byte)((bitmap[i] >> 16) & 0xff);
                byte b = (byte)((bitmap[i] >> 8) & 0xff);
                byte a = (byte)(bitmap[i] & 0xff);

                bitmap[i] = (g << 24) + (b << 16) + (a << 8) + r;
            }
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
            // Each int is one pixel, so row offsets count pixels, not bytes.
            PdfRgbaIntRenderingSurface result = new PdfRgbaIntRenderingSurface(x, y, width, height);
            if (copyData)
            {
                for (int w = 0; w < height; w++)
                {
                    // The requested area must lie inside Bounds or the row copy leaves the source
                    // array.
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
            // Clear packs r into the low byte and a into the top byte, matching GetPixel and SetPixel,
            // which treat the low byte as the first color byte. A pixel cleared with (r, g, b, a)
            // therefore reads back as r, g, b, a.
            int color = (a << 24) + (b << 16) + (g << 8) + r;
            for (int i = 0; i < bitmap.Length; i++)
            {
                bitmap[i] = color;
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
            int pixel = bitmap[y * pixelWidth + x];

            // Unpacks the pixel from least to most significant byte. This mirrors SetPixel, so a
            // SetPixel followed by GetPixel returns the same four bytes.
            color[colorOffset] = (byte)(pixel & 0xff);
            color[colorOffset + 1] = (byte)(pixel >> 8 & 0xff);
            color[colorOffset + 2] = (byte)(pixel >> 16 & 0xff);
            color[colorOffset + 3] = (byte)(pixel >> 24 & 0xff);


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
            // Byte colorOffset lands in the low 8 bits and byte colorOffset + 3 in the top 8 bits.
            // A top byte of 128 or more makes the int negative, and that does no harm here.
            int c = (color[colorOffset + 3] << 24) + (color[colorOffset + 2] << 16) + (color[colorOffset + 1] << 8) + color[colorOffset];

            bitmap[y * pixelWidth + x] = c;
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
            int pixel = 0;
            for (int i = 0; i < width; i++)
            {
                pixel = bitmap[y * pixelWidth + x + i];
                span[spanOffset] = (byte)(pixel & 0xff);
                span[spanOffset + 1] = (byte)(pixel >> 8 & 0xff);
                span[spanOffset + 2] = (byte)(pixel >> 16 & 0xff);
                span[spanOffset + 3] = (byte)(pixel >> 24 & 0xff);

                spanOffset += 4;
            }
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
            int pixel = 0;
            int lx = 0;
            // The width parameter is consumed as a counter, so lx tracks the pixel position along
            // the row.
            while (width-- > 0)
            {
                pixel = (span[spanOffset + 3] << 24) + (span[spanOffset + 2] << 16) + (span[spanOffset + 1] << 8) + span[spanOffset];
                bitmap[y * pixelWidth + x + lx] = pixel;
                lx++;

                spanOffset += 4;
            }
        }
        internal override void WritePixels(Stream stream)
        {
            // Converts in chunks of at most 8192 pixels, which is 32768 bytes and exactly fills
            // temp. Each int is written low byte first.
            int bc = Math.Min(8192, bitmap.Length);
            int nc = bitmap.Length;

            int pc = 0;
            int c = 0;

            byte[] temp = new byte[32768];

            while (nc > 0)
            {
                c = 0;
                for (int i = 0; i < bc; i++)
                {
                    temp[c * 4] = (byte)(bitmap[pc] & 0xff);
                    temp[c * 4 + 1] = (byte)((bitmap[pc] >> 8) & 0xff);
                    temp[c * 4 + 2] = (byte)((bitmap[pc] >> 16) & 0xff);
                    temp[c * 4 + 3] = (byte)((bitmap[pc] >> 24) & 0xff);

                    pc++;
                    c++;
                }

                stream.Write(temp, 0, c * 4);

                // The last chunk shrinks to the remaining count, and the loop ends when nc reaches
                // zero. An empty bitmap writes nothing.
                nc -= bc;

                bc = Math.Min(8192, nc);
            }
        }
        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new RgbaIntSurfaceProcessor(this);
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new RgbaIntSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // Compares pixel counts, because each array element is a whole pixel.
            return width * height <= bitmap.Length;
        }

        internal override void SetBitmap(object bitmapObject)
        {
            bitmap = (int[])bitmapObject;
        }

        #endregion
    }
}
