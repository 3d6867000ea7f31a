namespace Mivoza.Pdf.Render.NetCore
{
    /// <summary>
    /// Pixel layout group of a surface: one int per pixel, four bytes per pixel, or any other
    /// byte layout.
    /// </summary>
    internal enum SurfaceLayout
    {
        Other,
        PackedInt,
        FourByte
    }
}
