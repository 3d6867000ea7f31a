using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Core.Fonts
{
    /// <summary>
    /// Shows context information for the glyph.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class GlyphDisplayContext
    {
        /// <summary>
        /// Vector glyph
        /// </summary>
        private GlyphDefinition _vectorGlyph = null;

        /// <summary>
        /// Bitmap glyph.
        /// </summary>
        private PdfRenderingSurface _bitmapGlyph = null;

        /// <summary>
        /// X coordinate of the glyph.
        /// </summary>
        private double _x = 0;

        /// <summary>
        /// Y coordinate of the glyph.
        /// </summary>
        private double _y = 0;

        /// <summary>
        /// Glyph index in the font.
        /// </summary>
        private int _glyphIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlyphDisplayContext"/> class.
        /// </summary>
        public GlyphDisplayContext()
        {
        }

        /// <summary>
        /// Gets or sets the vector glyph.
        /// </summary>
        /// <value>The vector glyph.</value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GlyphDefinition VectorGlyph
        {
            // Null unless set. A glyph is expected to carry a vector form here or a bitmap form in
            // BitmapGlyph.
            get { return _vectorGlyph; }
            set { _vectorGlyph = value; }
        }

        /// <summary>
        /// Gets or sets the bitmap glyph.
        /// </summary>
        /// <value>The bitmap glyph.</value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PdfRenderingSurface BitmapGlyph
        {
            // Null unless set. Nothing here stops both glyph forms from being set at once.
            get { return _bitmapGlyph; }
            set { _bitmapGlyph = value; }
        }

        /// <summary>
        /// Gets or sets the X coordinate.
        /// </summary>
        /// <value>The X coordinate.</value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double X
        {
            // Position of the glyph, stored as given, with no conversion of units or origin.
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets the Y coordinate.
        /// </summary>
        /// <value>The Y coordinate.</value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Gets or sets the index of the glyph.
        /// </summary>
        /// <value>The index of the glyph.</value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int GlyphIndex
        {
            // Index of the glyph inside its font, not the character code. It defaults to 0.
            get { return _glyphIndex; }
            set { _glyphIndex = value; }
        }
    }
}
