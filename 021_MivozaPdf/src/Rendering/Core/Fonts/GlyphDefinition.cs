using System.Collections.Generic;

namespace Mivoza.Pdf.Rendering.Core.Fonts
{
    /// <summary>
    /// Shows information about the glyph.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class GlyphDefinition
    {
        /// <summary>
        /// Glyph paths collection.
        /// </summary>
        private List<GraphicPath> _paths;
        /// <summary>
        /// Initializes a new instance of the <see cref="GlyphDefinition"/> class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GlyphDefinition()
        {
            // The list is created here and never replaced, so Paths never returns null.
            _paths = new List<GraphicPath>();
        }

        /// <summary>
        /// Gets the paths.
        /// </summary>
        /// <value>The paths.</value>
        internal List<GraphicPath> Paths
        {
            // Returns the live list rather than a copy, so callers add and remove paths on the
            // glyph itself.
            get { return _paths; }
        }
    }
}
