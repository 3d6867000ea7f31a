/*
 * Stores a gray-plus-alpha raster at two bytes per pixel in row-major order, gray byte first and
 * alpha byte second, in the inherited byte array. Every constructor routes through Initialize,
 * which sizes the buffer from width and height and places Bounds at the given origin. Clear and
 * Colorize write a gray value taken as the integer mean of three color channels; Clear also sets
 * alpha. CreateCompatibleSurface copies a sub-rectangle row by row into a new surface of the same
 * layout, and WritePixels emits the raw buffer unchanged.
 */
using System;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore
{
    /// <summary>
    /// Represents PdfGray16RenderingSurface (gray with alpha) rendering surface on which PDF content can be rendered.
    /// </summary>
    internal class PdfGray16RenderingSurface : PdfByteRenderingSurface
    {
        /// <summary>
        /// Initializes new instance of PdfGray16RenderingSurface class with specified dimensions.
        /// </summary>
        /// <param name="width">Rendering surface width in pixels.</param>
        /// <param name="height">Rendering surface height in pixels.</param>
        internal PdfGray16RenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

       

        /// <summary>
        /// Initializes new instance of PdfGray16RenderingSurface class.
        /// </summary>
        internal PdfGray16RenderingSurface()
        {
            // Zero-size surface: the buffer has length 0 and Bounds collapses to the origin.
            this.Initialize(0, 0, 0, 0);
        }

        

        internal PdfGray16RenderingSurface(int x, int y, int width, int height)
        {
            this.Initialize(x, y, width, height);
        }
        
        /// <summary>
        /// Buffer length is width * height * 2, so 10 by 4 gives 80 bytes. Bounds runs from (x, y)
        /// to (x + width, y + height), so a 10 by 4 surface at (5, 3) covers X 5 to 15 and Y 3 to
        /// 7.
        /// </summary>
        internal override void Initialize(int x, int y, int width, int height)
        {
            m_width = width;
            m_height = height;
            bitmap = new byte[width * height * 2]; //1 byte for alpha, 1 for Gray
            channelCount = 2;
            hasAlphaChannel = true;
            colorSpace = new PdfGrayColorSpace();
            type = PdfRenderingSurfaceType.Gray8;
            Bounds = new BoundingBox(x, y, x + m_width, y + m_height);
        }

        internal override BuilderList CreateGlyphRenderer(byte[] color)
        {
            return new GlyphRendererGray16(this, color);
        }

        /// <summary>
        /// Unpacks the int with r in the low byte, g in the next byte and b in bits 16 to 23, then
        /// averages them. For 0x00FF8040, b = 255, g = 128 and r = 64, and 447 / 3 gives 149.
        /// </summary>
        internal override void Colorize(int alpha)
        {
            byte b = (byte)((alpha >> 16) & 0xFF);
            byte g = (byte)((alpha >> 8) & 0xFF);
            byte r = (byte)(alpha & 0xFF);

            byte gray = (byte)((r + g + b) / 3);

            
            // Steps two bytes at a time over gray bytes; i + 1 is the alpha byte of the same
            // pixel, so only pixels with nonzero alpha are recolored and alpha itself stays as it
            // was.
            for (int i = 0; i < m_width * m_height * 2; i += 2)
            {
                if (this.bitmap[i + 1] != 0)
                {
                    this.bitmap[i] = gray;
                }
            }
        }

        internal override void DisableCommand()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // The new surface's Bounds start at the requested (x, y), not at this surface's
            // origin.
            PdfGray16RenderingSurface surface = new PdfGray16RenderingSurface(x, y, width, height);

            if (copyData)
            {
                for (int i = 0; i < height; i++)
                {
                    // Subtracts Bounds.X1 and Bounds.Y1 to turn absolute coordinates into local
                    // ones, then doubles for two bytes per pixel. With Bounds at (10, 20), m_width
                    // 100, x 15, y 25 and row 0, the source offset is (5 * 100 + 5) * 2 = 1010.
                    // Each row copies width * 2 bytes, and Array.Copy throws if the rectangle
                    // reaches outside the buffer.
                    Array.Copy(bitmap, ((y - Bounds.Y1 + i) * m_width + (x - Bounds.X1)) * 2, surface.bitmap, i * width * 2, width * 2);
                }
            }

            return surface;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // Gray is the integer mean of the three channels, so (255, 0, 0) gives 85.
            byte value = (byte)((r+g+b)/3);

            for (int i = 0; i < bitmap.Length; i += 2)
            {
                bitmap[i] = value;
                bitmap[i + 1] = a;
            }
        }

        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The clone holds the same array reference, so pixel writes through either surface
            // show up in the other.
            return new PdfGray16RenderingSurface(0, 0) { bitmap = bitmap };
        }

        internal override void WritePixels(System.IO.Stream stream)
        {
            // Writes width * height * 2 bytes, gray then alpha for each pixel.
            stream.Write(bitmap, 0, m_width * m_height * 2);
        }
    }
}
