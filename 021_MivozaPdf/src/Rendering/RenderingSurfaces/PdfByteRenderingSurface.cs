/*
 * Holds pixels as four-byte groups and runs whole-buffer passes that read the fourth byte of each
 * group as alpha. FindForm hands off to DisableCommand, which does nothing here unless a subclass
 * overrides it.
 */
using System;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    /// <summary>
    /// Four-byte-per-pixel surface. Its width and height are held in pixelWidth and pixelHeight.
    /// </summary>
    public class PdfByteRenderingSurface : PdfRenderingSurface
    {
        protected byte[] bitmap;

        
        internal PdfByteRenderingSurface() : base()
        {
        }


        public byte[] Bitmap
        {
            get
            {
                return bitmap;
            }
        }
        

        internal override Render.NetCore.BuilderList CreateGlyphRenderer(byte[] data)
        {
            return new Render.NetCore.ConfigContext(this, data);
        }

        internal override void Colorize(int color)
        {
            // 0x112233 splits into 0x11, 0x22, 0x33, and the top byte is ignored; only pixels with
            // a nonzero fourth byte get these three bytes.
            byte[] b = new byte[] { (byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)(color & 0xFF) };

            for (int i = 0; i < pixelWidth * pixelHeight * 4; i += 4)
            {
                if (bitmap[i + 3] != 0)
                {
                    Buffer.BlockCopy(b, 0, bitmap, i, 3);
                }
            }
        }

        internal override void MultiplyAlpha(byte alpha)
        {
            for (int i = 0; i < bitmap.Length; i += 4)
            {
                // (255 + a*alpha) >> 8 approximates dividing by 255: 255 with 255 stays 255, 128
                // with 128 gives 64, and zero stays zero.
                bitmap[i + 3] = (byte)((255 + bitmap[i + 3] * alpha) >> 8);
            }
        }

        internal override void FindForm()
        {
            DisableCommand();
        }


        internal virtual void DisableCommand()
        {
        }
        
    }
    
}
