/*
 * Keeps an opaque raster at three bytes per pixel in blue, green, red order, while the pixel and
 * span methods exchange four-byte RGBA values. GetPixel and GetSpan swap red and blue and add an
 * alpha of 255; SetPixel and SetSpan reverse the swap and drop alpha. Constructors go through
 * Initialize, which sizes the buffer and places Bounds at the given origin.
 * CreateCompatibleSurface returns a four-byte BGRA surface, DisableCommand swaps the first and
 * third byte of every pixel in place, and CanHold with SetBitmap lets an existing buffer be
 * checked for size and swapped in.
 */
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Render.NetCore;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    /// <summary>
    /// Represents BGR (blue, green, red) rendering surface on which PDF content can be rendered.
    /// </summary>
    public class PdfBgrRenderingSurface : PdfByteRenderingSurface
    {
        /// <summary>
        /// Initializes new instance of PdfBgrRenderingSurface class with specified dimensions.
        /// </summary>
        /// <param name="width">Rendering surface width in pixels.</param>
        /// <param name="height">Rendering surface height in pixels.</param>
        public PdfBgrRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {

            // Initialize does not touch hasAlphaChannel, so this constructor sets it after
            // Initialize has run.
            hasAlphaChannel = false;
        }

        /// <summary>
        /// Initializes new instance of PdfBgrRenderingSurface class.
        /// </summary>
        public PdfBgrRenderingSurface()
        {
            this.Initialize(0, 0, 0, 0);
        }

        internal PdfBgrRenderingSurface(int x, int y, int width, int height)
        {
            this.Initialize(x, y, width, height);
        }
        
        internal override void Initialize(int x, int y, int width, int height)
        {
            m_width = width;
            m_height = height;
            // Three bytes per pixel, so a 4 by 2 surface needs 24 bytes.
            bitmap = new byte[width * height * 3];
            // GetPixel returns this value as its channel count, matching the four bytes (R, G, B,
            // A) it writes per pixel rather than the three stored.
            channelCount = 4;
            colorSpace = new PdfRgbColorSpace();
            type = PdfRenderingSurfaceType.BgrByte;
            Bounds = new BoundingBox(x, y, x + m_width, y + m_height);
        }

        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The clone holds the same array reference, so pixel writes through either surface
            // show up in the other.
            return new PdfBgrRenderingSurface(0, 0) { bitmap = bitmap };
        }

        internal override BuilderList CreateGlyphRenderer(byte[] color)
        {
            return new GlyphRendererBGR(this, color);
        }

        /// <summary>
        /// Swaps bytes 0 and 2 of every triple in place, turning B, G, R into R, G, B; a second
        /// call restores the original order.
        /// </summary>
        internal override void DisableCommand()
        {
            byte b;
            for (int i = 0; i < bitmap.Length; i += 3)
            {
                
                b = bitmap[i];
                bitmap[i] = bitmap[i + 2];
                bitmap[i + 2] = b;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // The result has four bytes per pixel and its Bounds start at (x, y).
            PdfBgraByteRenderingSurface surface = new PdfBgraByteRenderingSurface(x, y, width, height);

            if (copyData)
            {
                int spanOffset = 0;
                int offset = 0;

                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        // x and y index this buffer directly as local positions. With m_width 100,
                        // x 2, y 1 and i = j = 0, the source offset is 3 * (100 + 2) = 306.
                        offset = 3 * ((i + y) * m_width + (j + x));
                        spanOffset = 4 * (i * width + j);
                        
                        // Bytes keep their stored B, G, R order, and alpha is set to 255 because
                        // this surface has no alpha to copy.
                        surface.Bitmap[spanOffset] = bitmap[offset];
                        surface.Bitmap[spanOffset + 1] = bitmap[offset + 1];
                        surface.Bitmap[spanOffset + 2] = bitmap[offset + 2];
                        surface.Bitmap[spanOffset + 3] = 255;
                    }
                }
            }

            return surface;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // Writes b, g, r in storage order; a is ignored because there is no alpha byte.
            for (int i = 0; i < bitmap.Length; i += 3)
            {
                bitmap[i] = b;
                bitmap[i + 1] = g;
                bitmap[i + 2] = r;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // Stored bytes (10, 20, 30) come back as color (30, 20, 10, 255). There is no bounds
            // check, so an index outside the buffer throws IndexOutOfRangeException.
            int offset = 3 * (y * m_width + x);
            color[colorOffset] = bitmap[offset + 2];
            color[colorOffset + 1] = bitmap[offset + 1];
            color[colorOffset + 2] = bitmap[offset];
            color[colorOffset + 3] = 255;
            return channelCount;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // Reverses GetPixel: color[colorOffset] (red) goes to byte 2, and color[colorOffset +
            // 3] is never read.
            int offset = 3 * (y * m_width + x);
            bitmap[offset] = color[colorOffset + 2];
            bitmap[offset + 1] = color[colorOffset + 1];
            bitmap[offset + 2] = color[colorOffset];
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            // The source advances three bytes per pixel and the span four, so span needs 4 * width
            // bytes from spanOffset.
            int offset = 3 * (y * m_width + x);

            for (int i = 0; i < width; i++)
            {
                span[spanOffset] = bitmap[offset + 2];
                span[spanOffset + 1] = bitmap[offset + 1];
                span[spanOffset + 2] = bitmap[offset];
                span[spanOffset + 3] = 255;
                spanOffset += 4;
                offset += 3;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            int offset = 3 * (y * m_width + x);
            // The post-decrement runs the loop exactly width times, and zero or a negative width
            // writes nothing. The alpha byte of each span entry is skipped.
            while (width-- > 0)
            {
                bitmap[offset] = span[spanOffset + 2];
                bitmap[offset + 1] = span[spanOffset + 1];
                bitmap[offset + 2] = span[spanOffset];
                spanOffset += 4;
                offset += 3;
            }
        }

        internal override void WritePixels(System.IO.Stream stream)
        {
            // Writes width * height * 3 bytes in B, G, R order.
            stream.Write(bitmap, 0, m_width * m_height * 3);
        }
        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new BgrToRgbaSurfaceProcessor(this);
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new BgrSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // Any buffer of at least width * height * 3 bytes fits, so a 10 by 10 buffer (300
            // bytes) also holds 20 by 5.
            return (width * height * 3 <= bitmap.Length);
        }

        internal override void SetBitmap(object bitmap)
        {
            // The cast throws InvalidCastException for anything but byte[], and no length is
            // checked here; CanHold is the size test.
            this.bitmap = (byte[])bitmap;
        }
    }
}
