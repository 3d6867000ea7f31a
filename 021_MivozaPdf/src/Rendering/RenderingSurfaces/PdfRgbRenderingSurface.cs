/*
 * Stores three bytes per pixel in a byte array while reporting four channels to callers. GetPixel
 * and GetSpan return four bytes per pixel with alpha fixed at 255, and SetPixel and SetSpan ignore
 * the fourth byte. A compatible surface is created as a four-byte RGBA surface, with the pixels
 * converted when copyData is set.
 */
namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using System.ComponentModel;

    using Mivoza.Pdf.Rendering.Core;

    using Mivoza.Pdf.Graphics;

    public class PdfRgbRenderingSurface : PdfByteRenderingSurface
    {
        public PdfRgbRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
            // Runs after the chained constructor's Initialize and marks the surface as having no
            // alpha.
            this.hasAlphaChannel = false;
        }

        public PdfRgbRenderingSurface()
        {
            this.Initialize(0, 0, 0, 0);
        }

        internal PdfRgbRenderingSurface(int x, int y, int width, int height)
        {
            this.Initialize(x, y, width, height);
        }

        internal override void Initialize(int x, int y, int width, int height)
        {
            this.pixelWidth = width;
            this.pixelHeight = height;
            // The bitmap is tightly packed at 3 bytes per pixel, so width 10 gives a row of 30
            // bytes.
            this.bitmap = new byte[width * height * 3];
            this.channelCount = 4;
            this.colorSpace = new PdfRgbColorSpace();
            this.type = PdfRenderingSurfaceType.RgbByte;
            // Bounds start at x,y and span the pixel size.
            this.Bounds = new BoundingBox(x, y, x + this.pixelWidth, y + this.pixelHeight);
        }

        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The new instance is created at 0 × 0 and then given the same bitmap array reference;
            // ShallowClone copies the size and the other fields.
            return new PdfRgbRenderingSurface(0, 0)
            {
                bitmap = bitmap
            };
        }

        internal override Render.NetCore.BuilderList CreateGlyphRenderer(byte[] buffer)
        {
            return new Render.NetCore.SelectionList(this, buffer);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // The result always has an alpha channel, whatever copyData is.
            PdfRgbaByteRenderingSurface newSurface = new PdfRgbaByteRenderingSurface(x, y, width, height);

            if (copyData)
            {
                int destIndex = 0;
                int srcIndex = 0;

                for (int row = 0; row < height; row++)
                {
                    for (int col = 0; col < width; col++)
                    {
                        // Source pixels are 3 bytes and destination pixels are 4, and x and y are
                        // made relative to Bounds. For example, row 1, col 2 at the surface's
                        // origin with width 10 reads byte 36 and writes byte 48.
                        srcIndex = ((row + y - this.Bounds.Y1) * this.pixelWidth + col + x - this.Bounds.X1) * 3;
                        destIndex = (row * width + col) * 4;

                        newSurface.Bitmap[destIndex] = this.bitmap[srcIndex];
                        newSurface.Bitmap[destIndex + 1] = this.bitmap[srcIndex + 1];
                        newSurface.Bitmap[destIndex + 2] = this.bitmap[srcIndex + 2];
                        newSurface.Bitmap[destIndex + 3] = 255;
                    }
                }
            }

            return newSurface;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // The a argument is ignored, because the layout stores no alpha.
            int length = this.bitmap.Length;

            for (int i = 0; i < length; i += 3)
            {
                bitmap[i] = r;
                bitmap[i + 1] = g;
                bitmap[i + 2] = b;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // x and y are relative to this surface's own pixels, not to Bounds.
            int srcOffset = 3 * (y * this.pixelWidth + x);

            System.Array.Copy(this.bitmap, srcOffset, color, colorOffset, 3);
            // The caller's color buffer must hold 4 bytes; the fourth is set to an opaque 255.
            color[colorOffset + 3] = 255;

            return this.channelCount;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
            int destOffset = 3 * (y * this.pixelWidth + x);

            System.Array.Copy(color, colorOffset, this.bitmap, destOffset, 3);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            int srcOffset = 3 * (y * this.pixelWidth + x);

            for (int i = 0; i < width; i++)
            {
                // Three bytes go into each 4-byte slot of the span, followed by alpha 255.
                System.Array.Copy(this.bitmap, srcOffset, span, spanOffset, 3);
                span[spanOffset + 3] = 255;
                srcOffset += 3;
                spanOffset += 4;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            int destOffset = 3 * (y * this.pixelWidth + x);

            for (int i = 0; i < width; i++)
            {
                System.Array.Copy(span, spanOffset, this.bitmap, destOffset, 3);
                // The span is read as 4 bytes per pixel, and its fourth byte is skipped.
                spanOffset += 4;
                destOffset += 3;
            }
        }

        internal override void WritePixels(System.IO.Stream stream)
        {
            // Writes only the bytes the current size covers, which can be fewer than the array
            // holds.
            stream.Write(this.bitmap, 0, this.pixelWidth * this.pixelHeight * 3);
        }

        internal override Render.NetCore.RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new Render.NetCore.RgbToRgbaSurfaceProcessor(this);
        }

        internal override Render.NetCore.SurfaceProcessor CreateStream()
        {
            return new Render.NetCore.RgbSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // Checks against the array's real length, so a larger existing array can be reused for
            // a smaller size.
            return (width * height * 3) <= this.bitmap.Length;
        }

        internal override void SetBitmap(object bitmap)
        {
            this.bitmap = (byte[])bitmap;
        }
    }
}
