namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using Graphics;
    using Rendering.Core;
    using Render.NetCore;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents a one 8 bit per pixel rendering surfaces that can be used to render a page of a document to an in-memory bitmap.
    /// </summary>
    public class PdfGrayscaleByteRenderingSurface : PdfByteRenderingSurface
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="PdfGrayscaleByteRenderingSurface"/> class.
        /// </summary>
        /// <param name="width">A width in pixels.</param>
        /// <param name="height">A height in pixels.</param>
        public PdfGrayscaleByteRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
            // Set after the chained constructor runs, so this public overload ends with no alpha
            // channel flag while the internal overload leaves the field untouched.
            hasAlphaChannel = false;
        }


        /// <summary>
        /// Initializes a new instance of <see cref="PdfGrayscaleByteRenderingSurface"/> class.
        /// </summary>
        public PdfGrayscaleByteRenderingSurface()
        {
            Initialize(0, 0, 0, 0);
        }

        internal PdfGrayscaleByteRenderingSurface(int x, int y, int width, int height)
        {
            Initialize(x, y, width, height);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Stores one byte per pixel in a row-major array of width * height bytes, so a 100 x 50
        /// surface holds 5000 bytes. The channel count is 2 because pixels are read and written as
        /// a gray byte followed by an alpha byte.
        /// </summary>
        internal override void Initialize(int x, int y, int width, int height)
        {
            pixelWidth = width;
            pixelHeight = height;
            bitmap = new byte[width * height];
            channelCount = 2;
            colorSpace = new PdfGrayColorSpace();
            type = PdfRenderingSurfaceType.Gray8;
            // Bounds are in parent coordinates: a surface made at (10, 20) with size 30 x 40
            // covers (10, 20) to (40, 60).
            Bounds = new BoundingBox(x, y, x + pixelWidth, y + pixelHeight);
        }
        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The new surface shares this bitmap array rather than copying it, so writes through
            // either surface are seen by both.
            return new PdfGrayscaleByteRenderingSurface(0, 0) { bitmap = bitmap };
        }

        /// <summary>
        /// Creates a compatible rendering surface and optionally copies content of this surface to created surface .
        /// </summary>
        /// <param name="x">A x-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="y">A y-coordinate of top left corner of area that will be copied to created surface.</param>
        /// <param name="width">A width of area that will be copied to created surface.</param>
        /// <param name="height">A height of area that will be copied to created surface.</param>
        /// <param name="copyData">Determines whether to copy content of this surface to created surface .</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // The copy is a two-channel gray plus alpha surface, not a grayscale one, so each
            // source byte expands to two bytes.
            NChannelRenderingSurface result = new NChannelRenderingSurface(x, y, width, height, 2);
            if (copyData)
            {
                for (int w = 0; w < height; w++)
                {
                    for (int n = 0; n < width; n++)
                    {
                        // Source coordinates are translated from parent space into this surface's
                        // local space by subtracting Bounds.X1 and Bounds.Y1. The requested area
                        // must lie inside Bounds or the index leaves the row or the array.
                        result.Bitmap[(w * width + n) * 2] = bitmap[(y - Bounds.Y1 + w) * pixelWidth + (x - Bounds.X1 + n)];
                        // Grayscale pixels carry no alpha, so every copied pixel is made fully
                        // opaque.
                        result.Bitmap[(w * width + n) * 2 + 1] = 255;
                    }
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
            // Gray is the plain average of the three channels, so (255, 0, 0) clears to 85. Alpha
            // is ignored.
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
            // The caller's buffer must have room for two bytes at colorOffset: gray, then a
            // constant opaque alpha.
            color[colorOffset + 1] = 255;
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
            // Only the first byte of the source color is used, and any alpha in the source is
            // dropped.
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
            for (int i = 0; i < width; i++)
            {
                // The span is interleaved gray and alpha, so it must hold 2 * width bytes from
                // spanOffset.
                span[spanOffset] = bitmap[y * pixelWidth + x + i];
                span[spanOffset + 1] = 255;
                spanOffset += 2;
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
            for (int i = 0; i < width; i++)
            {
                bitmap[y * pixelWidth + x + i] = span[spanOffset];
                // Steps over the alpha byte of each span pixel and stores only the gray byte.
                spanOffset += 2;
            }
        }

        internal override void WritePixels(Stream stream)
        {
            // Writes exactly width * height bytes, which can be fewer than the array holds after
            // SetBitmap swaps in a larger buffer.
            stream.Write(bitmap, 0, pixelWidth * pixelHeight);
        }
        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new GrayToRgbaSurfaceProcessor(this);
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new GraySurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // True when the current array can hold a width by height image without reallocating.
            return width * height <= bitmap.Length;
        }

        internal override void SetBitmap(object bitmapObject)
        {
            bitmap = (byte[])bitmapObject;
        }


        /// <summary>
        /// Returns this same instance when bbox equals Bounds, so the caller may receive a shared
        /// surface rather than a copy.
        /// </summary>
        internal PdfGrayscaleByteRenderingSurface Crop(BoundingBox bbox)
        {
            if (bbox.X1 == Bounds.X1 && bbox.Y1 == Bounds.Y1)
            {
                if (bbox.X2 == Bounds.X2 && bbox.Y2 == Bounds.Y2)
                {
                    return this;
                }
            }

            PdfGrayscaleByteRenderingSurface result = new PdfGrayscaleByteRenderingSurface(bbox.Width, bbox.Height);

            int lc = bbox.Height;
            int wc = bbox.Width;

            int ylc = bbox.Y1 - Bounds.Y1;
            for (int l = 0; l < lc; l++)
            {
                // Copies one row at a time because rows of the sub-rectangle are not contiguous in
                // the source. The row stride is Bounds.Width and the column offset is bbox.X1 -
                // Bounds.X1.
                Buffer.BlockCopy(bitmap, (l + ylc) * Bounds.Width + bbox.X1 - Bounds.X1, result.bitmap, l * wc, wc);
            }


            return result;
        }

        /// <summary>
        /// Multiplies two masks over the background bounding box, and both surfaces must fully
        /// cover that box. Zero in either mask gives zero, and 255 in one passes the other through
        /// unchanged.
        /// </summary>
        internal PdfGrayscaleByteRenderingSurface MultiplyMask(PdfGrayscaleByteRenderingSurface surface, BoundingBox backgroundSurfaceBbox)
        {
            int lc = backgroundSurfaceBbox.Height;
            int wc = backgroundSurfaceBbox.Width;
            PdfGrayscaleByteRenderingSurface result = new PdfGrayscaleByteRenderingSurface(wc, lc);

            int tsxl = backgroundSurfaceBbox.X1 - Bounds.X1;
            int tsyl = backgroundSurfaceBbox.Y1 - Bounds.Y1;
            int tsb = Bounds.Width;

            int ssxl = backgroundSurfaceBbox.X1 - surface.Bounds.X1;
            int ssyl = backgroundSurfaceBbox.Y1 - surface.Bounds.Y1;
            int ssb = surface.Width;

            for (int l = 0, sl, tl, stl; l < lc; l++)
            {
                for (int w = 0, sw, tw, stw; w < wc; w++)
                {
                    sl = l + ssyl;
                    sw = w + ssxl;

                    tl = l + tsyl;
                    tw = w + tsxl;

                    if (bitmap[tl * tsb + tw] == 0 || surface.bitmap[sl * ssb + sw] == 0)
                    {
                        result.Bitmap[l * wc + w] = 0;
                    }
                    else if (bitmap[tl * tsb + tw] == 255)
                    {
                        result.Bitmap[l * wc + w] = surface.bitmap[sl * ssb + sw];
                    }
                    else if (surface.bitmap[sl * ssb + sw] == 255)
                    {
                        result.Bitmap[l * wc + w] = bitmap[tl * tsb + tw];
                    }
                    else
                    {
                        // Approximates a * b / 255 with (255 + a * b) >> 8. For a = b = 128 this
                        // is (255 + 16384) >> 8 = 64.
                        result.Bitmap[l * wc + w] = (byte)((255 + (bitmap[tl * tsb + tw] * surface.bitmap[sl * ssb + sw])) >> 8);
                    }


                }
            }
            return result;
        }
        #endregion
    }
}
