namespace Mivoza.Pdf.Render.NetCore
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Rendering.RenderingSurfaces;

    /// <summary>
    /// Reads the pixels of a surface as bytes, from the first row on. The subclasses set the length
    /// in length and advance position as they read.
    /// </summary>
    internal class SurfaceProcessor : PdfStream
    {
        protected PdfRenderingSurface surface;

        protected long length;

        protected long position;

        internal SurfaceProcessor(PdfRenderingSurface surface)
        {
            this.surface = surface;
        }

        public override long Length
        {
            get { return this.length; }
        }

        public override long Position
        {
            get { return this.position; }
            set { this.position = value; }
        }
    }
}
