/*
 * Two enums choose a code symbology and a Svg or Png output.
 */
namespace AlriRio
{
    public enum CodeRenderType
    {
        Svg,
        Png
    }
}

namespace AlriRio
{
    public enum CodeType
    {
        QR,
        SwissQR,
        Code128,
        Pdf417,
        Aztec
    }
}
