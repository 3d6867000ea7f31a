/*
 * Defines the shared state of a pixel surface: its size, its placement on the page through Bounds,
 * its channel count, color space and transparency flags. Derived layouts supply the bitmap, and
 * layout-specific work goes through the virtual hooks here, which by default do nothing, return
 * null or -1, or throw. The index-based pixel helpers turn a linear pixel number into x and y
 * before calling those hooks. GrowToCover enlarges the bitmap to a union of bounds by copying the
 * old rows into place, and Pin exposes the bitmap's address through a GCHandle that must later be
 * freed with Unpin.
 */
namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
    using System;

    using System.ComponentModel;

    using System.Runtime.InteropServices;

    using System.Diagnostics;

    using System.IO;

    using Mivoza.Pdf.Graphics;

    using Mivoza.Pdf.Rendering;

    using Mivoza.Pdf.Rendering.Core;

    /// <summary>
    /// Base for every pixel surface. Width and Height come from pixelWidth and pixelHeight, and
    /// Bounds places the surface on the page. Derived layouts own a byte or int bitmap and override
    /// the pixel, span and stream hooks declared here.
    /// </summary>
    public abstract class PdfRenderingSurface
    {
        /// <summary>
        /// Layout kind, set by derived classes. Layout and ShallowClone both read it.
        /// </summary>
        protected PdfRenderingSurfaceType type;

        internal int pixelWidth;

        internal int pixelHeight;

        /// <summary>
        /// Set by derived layouts. For byte surfaces, GrowToCover uses it as bytes per pixel.
        /// </summary>
        protected int channelCount;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public BoundingBox Bounds;

        protected PdfColorSpace colorSpace;

        protected bool hasAlphaChannel;

        private bool isIsolated;

        private bool isKnockout;

        private double alpha;

        /// <summary>
        /// Points to the surface itself unless a derived wrapper replaces it with an inner surface
        /// that holds the pixels.
        /// </summary>
        protected PdfRenderingSurface baseSurface;

        /// <summary>
        /// Handle filled by Pin() and freed by Unpin(); only one is kept at a time.
        /// </summary>
        private GCHandle pinHandle;

        public PdfRenderingSurface()
        {
            this.baseSurface = this;

        }

        public PdfRenderingSurfaceType Type
        {
            get
            {
                return this.type;
            }
        }
        /// <summary>
        /// Groups pixel types by storage. Packed-int and four-byte layouts are named, and the
        /// listed 3-byte, gray and one-bit types map to Other. Any type not listed throws
        /// NotImplementedException.
        /// </summary>
        internal Render.NetCore.SurfaceLayout Layout
        {
            get
            {
                Render.NetCore.SurfaceLayout result = Render.NetCore.SurfaceLayout.Other;

                switch (this.type)
                {
                    case PdfRenderingSurfaceType.ArgbInt:

                    case PdfRenderingSurfaceType.RgbaInt:

                    case PdfRenderingSurfaceType.BgraInt:
                        result = Render.NetCore.SurfaceLayout.PackedInt;

                        break;

                    case PdfRenderingSurfaceType.ArgbByte:

                    case PdfRenderingSurfaceType.RgbaByte:

                    case PdfRenderingSurfaceType.BgraByte:
                        result = Render.NetCore.SurfaceLayout.FourByte;

                        break;

                    case PdfRenderingSurfaceType.RgbByte:

                    case PdfRenderingSurfaceType.BgrByte:

                    case PdfRenderingSurfaceType.Gray8:

                    case PdfRenderingSurfaceType.BlackWhite:
                        result = Render.NetCore.SurfaceLayout.Other;

                        break;

                    default:
                        throw new NotImplementedException();
                }

                return result;
            }
        }

        /// <summary>
        /// Width and height under the names that some derived layouts use.
        /// </summary>
        internal int stride { get { return this.pixelWidth; } set { this.pixelWidth = value; } }

        internal int height { get { return this.pixelHeight; } set { this.pixelHeight = value; } }

        internal int m_width { get { return this.pixelWidth; } set { this.pixelWidth = value; } }

        internal int m_height { get { return this.pixelHeight; } set { this.pixelHeight = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int X
        {
            get
            {
                return this.Bounds.X1;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Y
        {
            get
            {
                return this.Bounds.Y1;
            }
        }

        public int Width
        {
            get
            {
                return this.pixelWidth;
            }
        }

        public int Height
        {
            get
            {
                return this.pixelHeight;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual int ChannelCount
        {
            get
            {
                return this.channelCount;
            }

            internal set
            {
                this.channelCount = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual PdfColorSpace ColorSpace
        {
            get
            {
                return this.colorSpace;
            }

            set
            {
                this.colorSpace = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasAlphaChannel
        {
            get
            {
                return this.hasAlphaChannel;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsIsolated
        {
            get
            {
                return this.isIsolated;
            }

            set
            {
                this.isIsolated = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsKnockout
        {
            get
            {
                return this.isKnockout;
            }

            set
            {
                this.isKnockout = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Alpha
        {
            get
            {
                return this.alpha;
            }

            set
            {
                this.alpha = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderingSurface BaseSurface
        {
            get
            {
                return this.baseSurface;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetSize(int width, int height)
        {
            // Always passes origin 0,0. A derived Initialize that rebuilds Bounds from x and y,
            // such as the RGB one, therefore also moves the surface back to the origin.
            this.Initialize(0, 0, width, height);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLocation(int x, int y)
        {
            // X2 and Y2 are set first because they use the old X1 and Y1 to keep the size. For
            // example, bounds (2,3)-(12,8) moved to (5,5) become (5,5)-(15,10).
            this.Bounds.X2 = x + (this.Bounds.X2 - this.Bounds.X1);
            this.Bounds.Y2 = y + (this.Bounds.Y2 - this.Bounds.Y1);
            this.Bounds.X1 = x;
            this.Bounds.Y1 = y;
        }

        internal virtual void Initialize(int x, int y, int width, int height)
        {
        }

        internal virtual void MultiplyAlpha(byte value)
        {
        }

        internal virtual void Colorize(int value)
        {
        }

        internal virtual Render.NetCore.BuilderList CreateGlyphRenderer(byte[] buffer)
        {
            return null;
        }

        internal virtual void FindForm()
        {
        }

        public virtual void ConvertFromBgra()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderingSurface ShallowClone()
        {
            // The derived CreateShallowClone decides how pixel data is shared. Every other field
            // is copied from this surface below, except baseSurface, which the clone's constructor
            // sets.
            PdfRenderingSurface subject = this.CreateShallowClone();
            subject.Bounds.X1 = this.Bounds.X1;
            subject.Bounds.Y1 = this.Bounds.Y1;
            subject.Bounds.X2 = this.Bounds.X2;
            subject.Bounds.Y2 = this.Bounds.Y2;
            subject.pixelWidth = this.pixelWidth;
            subject.pixelHeight = this.pixelHeight;
            subject.type = this.type;
            subject.channelCount = this.channelCount;
            subject.colorSpace = this.colorSpace;
            subject.hasAlphaChannel = this.hasAlphaChannel;
            subject.isIsolated = this.isIsolated;
            subject.isKnockout = this.isKnockout;
            subject.alpha = this.alpha;

            return subject;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public IntPtr Pin()
        {
            return this.Pin(out this.pinHandle);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [System.Security.SecuritySafeCritical]
        public IntPtr Pin(out GCHandle handle)
        {
            // The surface must be a byte or an int surface; the second cast is used only when the
            // first one fails.
            Array bitmap = null;
            PdfByteRenderingSurface subject = this as PdfByteRenderingSurface;
            bool isByte = true;

            if (subject != null)
            {
                bitmap = subject.Bitmap;
            }
            else
            {
                isByte = false;
                bitmap = (this as PdfIntRenderingSurface).Bitmap;
            }

            // A pinned handle keeps the array from moving, so the returned address stays valid
            // until the handle is freed.
            handle = GCHandle.Alloc(bitmap, GCHandleType.Pinned);

            if (isByte)
            {
                // The cast picks the right element type for the address of element 0.
                return Marshal.UnsafeAddrOfPinnedArrayElement((byte[])bitmap, 0);
            }

            return Marshal.UnsafeAddrOfPinnedArrayElement((int[])bitmap, 0);
        }

        [System.Security.SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Unpin()
        {
            // IsAllocated guards against freeing twice or freeing a handle that was never set.
            if (this.pinHandle.IsAllocated)
            {
                this.pinHandle.Free();
            }
        }

        [System.Security.SecuritySafeCritical]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Unpin(GCHandle handle)
        {
            if (handle.IsAllocated)
            {
                handle.Free();
            }
        }

        internal virtual PdfRenderingSurface CreateShallowClone()
        {
            throw new NotImplementedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height)
        {
            return this.CreateCompatibleSurface(x, y, width, height, false);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
        {
            throw new NotImplementedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Clear(int color)
        {
            // Splits a color packed as 0xAARRGGBB. For example, 0x80FF0000 gives r = 255, g = 0, b
            // = 0, a = 128.
            this.Clear((byte)((color >> 16) & 0xff), (byte)((color >> 8) & 0xff), (byte)(color & 0xff), (byte)((color >> 24) & 0xff));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Clear(byte r, byte g, byte b, byte a)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void SetPixel(int x, int y, byte[] color, int colorOffset)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual int GetPixel(int x, int y, byte[] color, int colorOffset)
        {
            // -1 is the default result when a layout does not override GetPixel.
            return -1;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            throw new NotImplementedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
        {
            throw new NotImplementedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetNthPixel(int pixelIndex, byte[] color, int colorOffset)
        {
            // Pixels are numbered row by row. For example, with width 10, index 23 is x = 3, y =
            // 2.
            int x = pixelIndex % this.pixelWidth;
            int y = pixelIndex / this.pixelWidth;

            return this.GetPixel(x, y, color, colorOffset);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetNthPixels(int pixelIndex, int width, byte[] color, int colorOffset)
        {
            int x = pixelIndex % this.pixelWidth;
            int y = pixelIndex / this.pixelWidth;

            // The span starts at the computed x and y; how a width past the row end is handled
            // depends on the derived GetSpan.
            this.GetSpan(x, y, width, color, colorOffset);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNthPixel(int pixelIndex, byte[] color, int colorOffset)
        {
            int x = pixelIndex % this.pixelWidth;
            int y = pixelIndex / this.pixelWidth;

            this.SetPixel(x, y, color, colorOffset);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetNthPixels(int pixelIndex, int width, byte[] color, int colorOffset)
        {
            int x = pixelIndex % this.pixelWidth;
            int y = pixelIndex / this.pixelWidth;

            this.SetSpan(x, y, width, color, colorOffset);
        }

        internal virtual void WritePixels(Stream stream)
        {
        }

        internal virtual Render.NetCore.RgbaSurfaceProcessor CreateRgbaStream()
        {
            return null;
        }

        internal virtual Render.NetCore.SurfaceProcessor CreateStream()
        {
            return null;
        }

        internal virtual bool CanHold(int width, int height)
        {
            throw new NotImplementedException();
        }

        internal virtual void SetBitmap(object bitmap)
        {
        }

        internal void GrowToCover(BoundingBox bounds)
        {
            // Nothing changes when the new bounds already lie inside the current ones.
            BoundingBox union = BoundingBox.Union(this.Bounds, bounds);

            if (!BoundingBox.AreEqual(union, this.Bounds))
            {
                PdfByteRenderingSurface byteSurface = this as PdfByteRenderingSurface;

                if (byteSurface != null)
                {
                    // New arrays start as zeros, so the area outside the old bounds begins
                    // transparent black.
                    byte[] newBitmap = new byte[union.Width * union.Height * this.channelCount];

                    // The copy reads the old Bounds, so Bounds, pixelWidth and pixelHeight are
                    // updated only after the new bitmap is in place.
                    this.CopyBitmap(newBitmap, union, byteSurface.Bitmap, this.Bounds, this.channelCount);
                    this.SetBitmap(newBitmap);
                }
                else
                {
                    PdfIntRenderingSurface intSurface = this as PdfIntRenderingSurface;
                    int[] newBitmap = new int[union.Width * union.Height];

                    this.CopyBitmap(newBitmap, union, intSurface.Bitmap, this.Bounds);
                    this.SetBitmap(newBitmap);
                }

                this.Bounds = union;
                this.pixelWidth = union.Width;
                this.pixelHeight = union.Height;
            }
        }

        private void CopyBitmap(byte[] destination, BoundingBox destinationBounds, byte[] source, BoundingBox sourceBounds, int channels)
        {
            // p and q are the old area's offset inside the new one, in pixels. Source rows are
            // taken as tightly packed, with no padding.
            int p = sourceBounds.X1 - destinationBounds.X1;
            int q = sourceBounds.Y1 - destinationBounds.Y1;
            int destWidth = destinationBounds.Width;
            int width = sourceBounds.Width * channels;
            int height = sourceBounds.Height;

            for (int i = 0; i < height; i++)
            {
                // For example, with source at (5,5), destination at (0,0) with width 20 and 4
                // channels, row 0 lands at byte ((0 + 5) × 20 + 5) × 4 = 420.
                Buffer.BlockCopy(source, i * width, destination, ((i + q) * destWidth + p) * channels, width);
            }
        }

        private void CopyBitmap(int[] destination, BoundingBox destinationBounds, int[] source, BoundingBox sourceBounds)
        {
            int p = sourceBounds.X1 - destinationBounds.X1;
            int q = sourceBounds.Y1 - destinationBounds.Y1;
            int destWidth = destinationBounds.Width;
            int width = sourceBounds.Width;
            int height = sourceBounds.Height;

            for (int i = 0; i < height; i++)
            {
                // BlockCopy offsets and counts are in bytes, so the offsets and the length are
                // int elements multiplied by 4.
                Buffer.BlockCopy(source, i * width * 4, destination, ((i + q) * destWidth + p) * 4, width * 4);
            }
        }

        [Conditional("DEBUG")]
        [Conditional("EXPERIMENTAL")]
        public void Save(string name)
        {
            // Calls are compiled in only when DEBUG or EXPERIMENTAL is defined. The file name
            // records width, height and channel count, since the raw dump holds no header.
            FileStream file = File.OpenWrite(string.Format("{0}_W{1}_H{2}_CC{3}.raw", name, this.Width, this.Height, this.channelCount));

            // The base WritePixels writes nothing, so only layouts that override it produce data.
            this.WritePixels(file);
            file.Flush();
            file.Close();
        }
    }
}
