/*
 * Holds a one-bit-per-pixel black-and-white raster packed eight pixels to a byte, with each row
 * padded to a whole byte, plus a binarization filter. The filter starts as Floyd–Steinberg
 * dithering and can be replaced but never set to null. Constructors go through Initialize, which
 * sizes the packed buffer and sets Bounds. Clear fills whole bytes with all-zero or all-one bits
 * and WritePixels emits the packed bytes as stored. CreateStream returns a processor for this
 * surface, CreateRgbaStream returns null, and CreateCompatibleSurface returns a two-channel
 * NChannelRenderingSurface.
 */
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Imaging;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Render.NetCore;
using System;
using System.IO;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    /// <summary>
    /// Represents BlackWhite rendering surface on which PDF content can be rendered.
    /// </summary>
    public class PdfBlackWhiteRenderingSurface : PdfByteRenderingSurface
    {
        /// <summary>
        /// Set by Initialize and guarded by the property setter, so it is never null after
        /// construction.
        /// </summary>
        private PdfBinarizationFilter _binarizationFilter;

        /// <summary>
        /// Initializes new instance of PdfBlackWhiteRenderingSurface class with specified dimensions.
        /// </summary>
        /// <param name="width">Rendering surface width in pixels.</param>
        /// <param name="height">Rendering surface height in pixels.</param>
        public PdfBlackWhiteRenderingSurface(int width, int height)
            : this(0, 0, width, height)
        {
        }

        /// <summary>
        /// Initializes new instance of PdfBlackWhiteRenderingSurface class.
        /// </summary>
        public PdfBlackWhiteRenderingSurface()
        {
            this.Initialize(0, 0, 0, 0);
        }

        internal PdfBlackWhiteRenderingSurface(int x, int y, int width, int height)
        {
            this.Initialize(x, y, width, height);
        }

        /// <summary>
        /// Gets or sets pattern binarization filter.
        /// </summary>
        public PdfBinarizationFilter BinarizationFilter
        {
            get { return _binarizationFilter; }
            set 
            {
                // Rejecting null here keeps the getter from ever returning null.
                if (value == null)
                {
                    throw new ArgumentNullException("BinarizationFilter");
                }

                _binarizationFilter = value; 
            }
        }

        internal override void Initialize(int x, int y, int width, int height)
        {
            hasAlphaChannel = false;
            // Each Initialize call replaces any filter assigned earlier with a new dithering
            // filter.
            _binarizationFilter = new PdfFloydSteinbergDitheringFilter();
            m_width = width;
            m_height = height;
            
            // Rows round up to whole bytes: width 10 gives (10 + 7) / 8 = 2 bytes per row, so
            // height 3 needs 6 bytes. Width 0 gives an empty buffer.
            bitmap = new byte[((width + 7) / 8) * height]; // one byte for 8 pixels
            channelCount = 1;
            colorSpace = new PdfGrayColorSpace();
            type = PdfRenderingSurfaceType.BlackWhite;

            Bounds = new BoundingBox(x, y, x + m_width, y + m_height);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            // copyData is not read; the new two-channel surface starts with no pixels copied.
            return new NChannelRenderingSurface(x, y, width, height, 2);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void Clear(byte r, byte g, byte b, byte a)
        {
            // Only pure black (0, 0, 0) clears the bits; any nonzero channel, even (1, 0, 0), sets
            // all eight bits with 255. Alpha is ignored.
            byte value = (byte)((r == 0 && g == 0 && b == 0) ? 0 : 255);

            for (int i = 0; i < bitmap.Length; i++)
            {
                bitmap[i] = value;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // Returns 0 and leaves color unchanged.
            return 0;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
        }

        internal override void WritePixels(Stream stream)
        {
            // Writes the whole packed buffer, including row padding bits.
            stream.Write(bitmap, 0, bitmap.Length);
        }

        internal override RgbaSurfaceProcessor CreateRgbaStream()
        {
            // Callers receive null from this surface.
            return null;
        }

        internal override SurfaceProcessor CreateStream()
        {
            return new BlackWhiteSurfaceProcessor(this);
        }

        internal override bool CanHold(int width, int height)
        {
            // Uses the same padded-row size as Initialize, so 17 by 2 needs 3 * 2 = 6 bytes.
            return (((width + 7) / 8) * height <= bitmap.Length);
        }

        internal override void SetBitmap(object bitmap)
        {
            // The cast throws InvalidCastException for anything but byte[]; no length is checked
            // here.
            this.bitmap = (byte[])bitmap;
        }
    }
}
