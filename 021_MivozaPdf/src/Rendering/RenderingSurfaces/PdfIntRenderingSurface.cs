/*
 * Holds one pixel per int, with alpha in the top eight bits and color in the low 24, and runs
 * whole-buffer passes on that layout. FindForm hands off to DetachTextFile, which does nothing
 * here unless a subclass overrides it.
 */
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    public class PdfIntRenderingSurface : PdfRenderingSurface
    {
        protected int[] bitmap;
        

        internal PdfIntRenderingSurface() : base()
        {
        }
        


        public int[] Bitmap
        {
            get
            {
                return bitmap;
            }
        }
        

        internal override Render.NetCore.BuilderList CreateGlyphRenderer(byte[] data)
        {
            return new Render.NetCore.ResourceConverter(this, data);
        }

        internal override void Colorize(int color)
        {
            for (int i = 0; i < pixelWidth * pixelHeight; i++)
            {
                if ((bitmap[i] & 0xFF000000) != 0)
                {
                    // Keeps the alpha and puts color's low 24 bits under it, so alpha 0x80 with
                    // color 0x112233 gives 0x80112233; fully transparent pixels stay as they are.
                    bitmap[i] = (int)((bitmap[i] & (uint)0xFF000000) + (color & 0xFFFFFF));
                }
            }
        }

        internal override void MultiplyAlpha(byte alpha)
        {
            byte a = 0;
            for (int i = 0; i < bitmap.Length; i++)
            {
                a = (byte)(bitmap[i] >> 24);
                // Uses the same rounding as the byte surface, so alpha 128 times 128 gives 64.
                a = (byte)((255 + a * alpha) >> 8);
                bitmap[i] = ((int)a << 24) + (bitmap[i] & 0xFFFFFF);
            }
        }

        internal override void FindForm()
        {
            DetachTextFile();
        }


        internal virtual void DetachTextFile()
        {
        }
    }
}
