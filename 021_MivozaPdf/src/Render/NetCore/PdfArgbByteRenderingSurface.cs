/*
 * Keeps a surface's pixels in one byte array, four bytes per pixel in A, R, G, B order, row by row
 * from the surface's top-left. Callers pass colors in and out as R, G, B, A groups, so the pixel,
 * span and stream methods reorder bytes on every access. Initialize sets the size, buffer and
 * Bounds, and must run before the rest because each member indexes the buffer through pixelWidth.
 * DisableCommand rewrites the whole buffer in place into R, G, B, A order.
 */
using System;
using System.IO;
using System.ComponentModel;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore
{
    internal class PdfArgbByteRenderingSurface : PdfByteRenderingSurface
    {
        internal PdfArgbByteRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        internal PdfArgbByteRenderingSurface()
        {
            Initialize(0, 0, 0, 0);
        }

        internal PdfArgbByteRenderingSurface(int x, int y, int width, int height)
        {
            Initialize(x, y, width, height);
        }


        /// <summary>
        /// Allocates a new zero-filled buffer, so a re-initialized surface starts transparent black
        /// and its earlier pixels are dropped. Bounds spans x to x+width and y to y+height; (5, 7,
        /// 10, 4) gives (5,7)-(15,11).
        /// </summary>
        internal override void Initialize(int x, int y, int width, int height)
        {
            hasAlphaChannel = true;
            pixelWidth = width;
            pixelHeight = height;
            bitmap = new byte[width * height * 4];
            channelCount = 4;
            colorSpace = new PdfRgbColorSpace();
            type = PdfRenderingSurfaceType.ArgbByte;
            Bounds = new BoundingBox(x, y, x + pixelWidth, y + pixelHeight);
        }
        

        /// <summary>
        /// The clone shares this surface's array, so writes through either one show in both; its
        /// size and Bounds come from the parameterless constructor.
        /// </summary>
        internal override PdfRenderingSurface CreateShallowClone()
        {
            PdfArgbByteRenderingSurface clone = new PdfArgbByteRenderingSurface();
            clone.bitmap = bitmap;
            return clone;
        }

        /// <summary>
        /// Moves each pixel's first byte to the end, so bytes 255,10,20,30 become 10,20,30,255.
        /// Running it twice gives G, B, A, R, not the starting order.
        /// </summary>
        internal override void DisableCommand()
        {
            byte q;
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                q = bitmap[i];
                bitmap[i] = bitmap[i + 1];
                bitmap[i + 1] = bitmap[i + 2];
                bitmap[i + 2] = bitmap[i + 3];
                bitmap[i + 3] = q;
            }
        }
        
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            PdfArgbByteRenderingSurface clone = new PdfArgbByteRenderingSurface(x, y, width, height);
            if (copyData)
            {
                for (int i = 0; i < height; i++)
                {
                    // Source rows are located through Bounds. With Bounds starting at (10,20),
                    // pixelWidth 100, x 15 and y 25, row 0 starts at byte (5*100+5)*4 = 2020 and
                    // copies width*4 bytes. A region that reaches past this buffer makes
                    // Array.Copy throw.
                    Array.Copy(bitmap, ((y - Bounds.Y1 + i) * pixelWidth + (x - Bounds.X1)) * 4, clone.bitmap, i * width * 4, width * 4);
                }
            }
            return clone;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                bitmap[i] = a;
                bitmap[i + 1] = r;
                bitmap[i + 2] = g;
                bitmap[i + 3] = b;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // x and y count pixels from the top-left of the buffer, not in Bounds coordinates, and
            // are not range-checked.
            int offset = 4 * (y * pixelWidth + x);
            color[colorOffset] = bitmap[offset + 1];
            color[colorOffset + 1] = bitmap[offset + 2];
            color[colorOffset + 2] = bitmap[offset + 3];
            color[colorOffset + 3] = bitmap[offset];
            return channelCount;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
            int offset = 4 * (y * pixelWidth + x);
            bitmap[offset] = color[colorOffset + 3];
            bitmap[offset + 1] = color[colorOffset];
            bitmap[offset + 2] = color[colorOffset + 1];
            bitmap[offset + 3] = color[colorOffset + 2];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            int offset = 4 * (y * pixelWidth + x);

            // The offset only advances four bytes per pixel, so a span longer than the rest of the
            // row continues into the next row.
            while (width-- > 0)
            {
                span[spanOffset] = bitmap[offset + 1];
                span[spanOffset + 1] = bitmap[offset + 2];
                span[spanOffset + 2] = bitmap[offset + 3];
                span[spanOffset + 3] = bitmap[offset];

                spanOffset += 4;
                offset += 4;
            }

        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            int offset = 4 * (y * pixelWidth + x);

            while (width-- > 0)
            {
                bitmap[offset] = span[spanOffset + 3];
                bitmap[offset + 1] = span[spanOffset];
                bitmap[offset + 2] = span[spanOffset + 1];
                bitmap[offset + 3] = span[spanOffset + 2];

                spanOffset += 4;
                offset += 4;
            }
        }

        internal override void WritePixels(Stream stream)
        {
            int offset = 0;
            byte[] line = new byte[4 * pixelWidth];
            for (int i = 0; i < pixelHeight; i++)
            {
                // Each row is converted into the reused line buffer as R, G, B, A, so a
                // 3-pixel-wide surface writes 12 bytes per row.
                offset = (4 * i) * pixelWidth;
                for (int j = 0; j < pixelWidth; j++)
                {
                    line[4 * j] = bitmap[offset + 1];
                    line[4 * j + 1] = bitmap[offset + 2];
                    line[4 * j + 2] = bitmap[offset + 3];
                    line[4 * j + 3] = bitmap[offset];
                    offset += 4;
                }
                stream.Write(line, 0, line.Length);
            }
        }

        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new ArgbByteSurfaceProcessor(this);
        }

        /// <summary>
        /// Returns the same processor type as CreateRgbaStream.
        /// </summary>
        internal override SurfaceProcessor CreateStream()
        {
            return new ArgbByteSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // Checks the allocated length, not the current size, so a larger buffer can be reused:
            // 10 by 10 needs 400 bytes.
            return width * height * 4 <= bitmap.Length;
        }

        internal override void SetBitmap(object data)
        {
            // Only the array is replaced; width, height and Bounds keep their values, and data
            // that is not a byte[] throws InvalidCastException.
            bitmap = (byte[])data;
        }
    }
}
