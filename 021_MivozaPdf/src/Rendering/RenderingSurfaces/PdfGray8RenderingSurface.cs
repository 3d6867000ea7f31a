/*
 * Keeps an opaque gray raster at one byte per pixel and adds region helpers for masking.
 * Constructors go through Initialize; CreateCompatibleSurface widens to a gray-plus-alpha surface
 * with opaque alpha. Extract copies a sub-rectangle into a new surface, and Mask places this
 * surface inside a larger surface filled with white. UnMask combines this surface with a soft mask
 * pixel by pixel, writing either into a copy of this surface or into a surface passed in. Extract
 * and Mask return this same instance when the requested bounds equal Bounds, so the result may be
 * shared rather than copied.
 */
using System;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Render.NetCore;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    /// <summary>
    /// Represents 8 pixels high depth (Gray) rendering surface on which PDF content can be rendered.
    /// </summary>
    public class PdfGray8RenderingSurface : PdfByteRenderingSurface
    {
        /// <summary>
        /// Initializes new instance of PdfGray8RenderingSurface class.
        /// </summary>
        public PdfGray8RenderingSurface()
        {
            this.Initialize(0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes new instance of PdfGray8RenderingSurface class with specified dimensions.
        /// </summary>
        /// <param name="width">Rendering surface width in pixels.</param>
        /// <param name="height">Rendering surface height in pixels.</param>
        public PdfGray8RenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
            // Initialize does not set hasAlphaChannel, so only this constructor sets it, after
            // Initialize.
            hasAlphaChannel = false;
        }

        internal PdfGray8RenderingSurface(int x, int y, int width, int height)
        {
            this.Initialize(x, y, width, height);
        }
        
        internal override void Initialize(int x, int y, int width, int height)
        {
            m_width = width;
            m_height = height;
            // One byte per pixel, so 640 by 480 needs 307200 bytes.
            bitmap = new byte[width * height];
            channelCount = 1;
            colorSpace = new PdfGrayColorSpace();
            type = PdfRenderingSurfaceType.Gray8;
            Bounds = new BoundingBox(x, y, x + m_width, y + m_height);
        }

        internal override BuilderList CreateGlyphRenderer(byte[] color)
        {
            return new GlyphRendererGray(this, color);
        }

        internal override void Colorize(int alpha)
        {
        }

        internal override void DisableCommand()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // The result uses two bytes per pixel, gray then alpha.
            PdfGray16RenderingSurface surface = new PdfGray16RenderingSurface(x, y, width, height);

            if (copyData)
            {
                byte[] bitmap = surface.Bitmap;

                for (int i = 0; i < height; i++)
                {
                    for (int j = 0; j < width; j++)
                    {
                        // The source index subtracts Bounds to get local coordinates. With Bounds
                        // at (10, 20), m_width 100, x 12, y 21 and i = j = 0, it reads byte 100 +
                        // 2 = 102. Even destination bytes take gray, and odd bytes get alpha 255.
                        bitmap[2 * (i * width + j)] = this.bitmap[(y - Bounds.Y1 + i) * m_width + (x - Bounds.X1 + j)];
                        bitmap[2 * (i * width + j) + 1] = 255;
                    }
                }
            }

            return surface;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // Gray is the integer mean of r, g and b; a is ignored because there is no alpha byte.
            byte value = (byte)((r + g + b) / 3);

            for (int i = 0; i < bitmap.Length; i++)
            {
                bitmap[i] = value;
            }
        }

        internal override bool CanHold(int width, int height)
        {
            // Any buffer of at least width * height bytes fits.
            return bitmap.Length >= width * height;
        }

        internal override PdfRenderingSurface CreateShallowClone()
        {
            // The clone holds the same array reference, so pixel writes through either surface
            // show up in the other.
            return new PdfGray8RenderingSurface(0, 0) { bitmap = bitmap };
        }

        
        internal override void WritePixels(System.IO.Stream stream)
        {
            // Writes width * height bytes, one gray byte per pixel.
            stream.Write(bitmap, 0, m_width * m_height);
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new GraySurfaceProcessor(this);
        }

        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            return new GrayToRgbaSurfaceProcessor(this);
        }

        /// <summary>
        /// With matching bounds, this same instance is returned, so changes to the result change
        /// this surface.
        /// </summary>
        internal PdfGray8RenderingSurface Extract(BoundingBox subsurfaceBounds)
        {
            if (subsurfaceBounds.X1 == Bounds.X1 && subsurfaceBounds.Y1 == Bounds.Y1 
                && subsurfaceBounds.X2 == Bounds.X2 && subsurfaceBounds.Y2 == Bounds.Y2)
            {
                return this;
            }
            
            // The (width, height) constructor places the surface at the origin; the next line sets
            // its Bounds to the absolute sub-rectangle.
            PdfGray8RenderingSurface newSurface = new PdfGray8RenderingSurface(subsurfaceBounds.Width, subsurfaceBounds.Height);
            newSurface.Bounds = subsurfaceBounds;

            int height = subsurfaceBounds.Height;
            int width = subsurfaceBounds.Width;
            int offset = subsurfaceBounds.Y1 - Bounds.Y1;

            for (int i = 0; i < height; i++)
            {
                // With Bounds (0, 0, 100, 50) and a sub-rectangle (10, 5, 30, 15), the width is 20
                // and the offset 5, so row 0 copies 20 bytes from 5 * 100 + 10 = 510 to 0.
                // BlockCopy counts bytes, which equal pixels here, and throws if the range leaves
                // either buffer.
                Buffer.BlockCopy(bitmap, (i + offset) * Bounds.Width + subsurfaceBounds.X1 - Bounds.X1, 
                    newSurface.bitmap, i * width, width);
            }

            return newSurface;
        }

        /// <summary>
        /// Works the other way from Extract: this surface's rows go into a new surface sized to
        /// subsurfaceBounds, at this surface's absolute position.
        /// </summary>
        internal PdfGray8RenderingSurface Mask(BoundingBox subsurfaceBounds)
        {
            if (subsurfaceBounds.X1 == Bounds.X1 && subsurfaceBounds.Y1 == Bounds.Y1
                && subsurfaceBounds.X2 == Bounds.X2 && subsurfaceBounds.Y2 == Bounds.Y2)
            {
                return this;
            }
            
            PdfGray8RenderingSurface newSurface = new PdfGray8RenderingSurface(subsurfaceBounds.Width, subsurfaceBounds.Height);
            newSurface.Bounds = subsurfaceBounds;

            //Fill with white
            for (int i = 0; i < newSurface.bitmap.Length; i++)
            {
                // Every pixel outside this surface's area stays 255.
                newSurface.bitmap[i] = 255;
            }

            int width = Bounds.Width;
            int height = Bounds.Height;
            int offset;

            for (int i = 0; i < height; i++)
            {
                // Row 0 starts at this surface's offset inside the new one, and each later row
                // adds the new width. With this surface at (10, 5) inside (0, 0) of width 100, row
                // 0 lands at 5 * 100 + 10 = 510. Source rows are contiguous at i * width.
                offset = ((Bounds.Y1 - newSurface.Bounds.Y1) * newSurface.m_width + (Bounds.X1 - newSurface.Bounds.X1)) + i * newSurface.m_width;
                Buffer.BlockCopy(bitmap, i * width, newSurface.Bitmap, offset, width);
            }

            return newSurface;
        }

        /// <summary>
        /// Works on a full copy, so this surface stays unchanged and pixels outside
        /// subsurfaceBounds keep their own values.
        /// </summary>
        internal PdfGray8RenderingSurface UnMask(PdfGray8RenderingSurface softMask, BoundingBox subsurfaceBounds)
        {
            PdfGray8RenderingSurface newSurface = new PdfGray8RenderingSurface(Bounds.Width, Bounds.Height);
            newSurface.Bounds = Bounds;

            Buffer.BlockCopy(bitmap, 0, newSurface.bitmap, 0, newSurface.bitmap.Length);

            return UnMask(softMask, newSurface, subsurfaceBounds);
        }


        /// <summary>
        /// For each pixel in subsurfaceBounds, combines this surface's value with softMask's value
        /// at the same absolute position and writes the result into mask. mask is indexed with this
        /// surface's row width and offsets, so it needs the same layout. Returns mask.
        /// </summary>
        internal PdfGray8RenderingSurface UnMask(PdfGray8RenderingSurface softMask, PdfGray8RenderingSurface mask, BoundingBox subsurfaceBounds)
        {
            int height = subsurfaceBounds.Height;
            int width = subsurfaceBounds.Width;
            // Each surface gets its own offsets because softMask may have different bounds and a
            // different width.
            int offsetX = subsurfaceBounds.X1 - Bounds.X1;
            int offsetY = subsurfaceBounds.Y1 - Bounds.Y1;
            int thisWidth = Bounds.Width;

            int maskOffsetX = subsurfaceBounds.X1 - softMask.Bounds.X1;
            int maskOffsetY = subsurfaceBounds.Y1 - softMask.Bounds.Y1;
            int maskWidth = softMask.Width;

            int x, y, s, d;

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    s = i + maskOffsetY;
                    x = j + maskOffsetX;

                    y = i + offsetY;
                    d = j + offsetX;

                    // A zero in either input gives 0.
                    if (bitmap[y * thisWidth + d] == 0 || softMask.bitmap[s * maskWidth + x] == 0)
                    {
                        mask.Bitmap[y * thisWidth + d] = 0;
                    }
                    else if (bitmap[y * thisWidth + d] == 255)
                    {
                        // When this surface is 255, the soft mask value passes through.
                        mask.Bitmap[y * thisWidth + d] = softMask.bitmap[s * maskWidth + x];
                    }
                    else if (softMask.bitmap[s * maskWidth + x] == 255)
                    {
                        // When the soft mask is 255, this surface's value passes through.
                        mask.Bitmap[y * thisWidth + d] = bitmap[y * thisWidth + d];
                    }
                    else
                    {
                        // Otherwise (255 + a * b) >> 8 scales the product back to a byte: 128 and
                        // 128 give 16639 >> 8 = 64, and 200 and 100 give 20255 >> 8 = 79.
                        mask.Bitmap[y * thisWidth + d] = (byte)(((255 + bitmap[y * thisWidth + d] * 
                            softMask.bitmap[s * maskWidth + x]) >> 8));
                    }
                }
            }

            return mask;           
        }
    }
}
