using System;
using System.Collections.Generic;
using System.ComponentModel;

using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Rendering
{
    /// <summary>
    /// Provides capability to render PdfRenderList to PdfRenderingSurface.
    /// This class is not intended to use directly, use PdfRenderer instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PdfTileRenderer
    {
        /// <summary>
        /// Bit in PdfRenderNode.Flags marking a stroke or fill that draws text, so it obeys
        /// RenderText rather than RenderGraphics.
        /// </summary>
        private const uint TextPartFlag = 1;

        //rendering supporting objects
        private int tileID;//id of tile which is currently rendering
        /// <summary>
        /// Cache keyed both by render node (to the scaled image) and by the scaled image (to its
        /// matrix or matrix set). Entries are added under a lock, but lookups are not locked.
        /// </summary>
        private Dictionary<object, object> threadLocalStorage;
        private bool enableRenderingCache;
        /// <summary>
        /// Volatile so that a CancelRendering call from another thread is seen by the RenderNodes
        /// loop on its next node.
        /// </summary>
        private volatile bool isStopRendering;

        //rendering supporting variables
        private double[] globalPageBox;
        private Core.IGraphicRenderer graphicRenderer;

        /// <summary>
        /// Initializes a new instance of the PdfTileRenderer class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfTileRenderer()
        {
            // With caching off, the storage is still needed, because each image command stores its
            // scaled result here and reads it back before clearing.
            enableRenderingCache = false;
            threadLocalStorage = new Dictionary<object, object>();
        }

        /// <summary>
        /// Initializes a new instance of the PdfTileRenderer class.
        /// </summary>
        /// <param name="enableRenderingCache">
        /// Value indicating whether to enable rendering cache.
        /// Rendering cache is used to store scaled images and tilling shadings. Cache can speed up rendering, but usually uses more memory.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfTileRenderer(bool enableRenderingCache)
            : this()
        {
            this.enableRenderingCache = enableRenderingCache;
        }

        /// <summary>
        /// Initializes a new instance of the PdfTileRenderer class.
        /// </summary>
        /// <param name="renderingCache">
        /// Rendering cache to store scaled images and tilling shadings. Cache can speed up rendering, but usually uses more memory.
        /// ThreadLocalStorage must be one-thread entity!
        /// For multithread rendering ThreadLocalStorage must be initialized per thread!
        /// You can store ThreadLocalStorage to avoid additional image scalings between renderings.
        /// Use PdfRendererSettings.CleanThreadLocalStorage to clean ThreadLocalStorage after each render if you keep it for further uses between renderings.
        /// ThreadLocalStorage should be used only if EnableRenderingCache == true, no need to create ThreadLocalStorage manually if EnableRenderingCache == false.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfTileRenderer(Dictionary<object, object> renderingCache)
        {
            // This constructor leaves enableRenderingCache false, so the storage is cleared after
            // every image command unless the flag is set some other way.
            this.threadLocalStorage = renderingCache;
        }

        /// <summary>
        /// Gets or sets platform specific graphic renderer(IGraphicRenderer).
        /// Can be used to plug-in new rendering implementations.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Core.IGraphicRenderer GraphicRenderer
        {
            get
            {
                return graphicRenderer;
            }
            set
            {
                graphicRenderer = value;
            }
        }

        /// <summary>
        /// Rendering PdfRenderList to PdfRenderingSurface.
        /// </summary>
        /// <param name="rs">PdfRenderingSurface is output for rendering.</param>
        /// <param name="pageImageBounds">Rendering area.</param>
        /// <param name="pageBox">
        /// Page PageBox((for Type1Font bounding box is used)). 
        /// It doesn't affects rendering area, just used to transform to image coordinates.
        /// </param>
        /// <param name="settings">Rendering settings.</param>
        /// <param name="renderList">PdfRenderList is rendering data(use PdfDocument.GetRenderList method).</param>
        /// <param name="visibleBox">Visible page box.</param>
        /// <param name="rotation">Rotation</param>
        /// <remarks>
        /// Rendering surface: any PdfRenderingSurface implemetation.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RenderSurface(PdfRenderingSurface rs, BoundingBox pageImageBounds, PdfStandardRectangle pageBox, 
                                  PdfStandardRectangle visibleBox, PdfRendererSettings settings, PdfRenderList renderList, int rotation)
        {
            InitializeRendering(rs, pageImageBounds, pageBox, visibleBox, settings, rotation);
            RenderNodes(renderList.FirstNode, settings);
            ReleaseRendering();
        }

        /// <summary>
        /// Rendering PdfRenderList tile to PdfRenderingSurface. IMPORTANT: Must be used ONLY with PdfAsyncRenderer. 
        /// Rendering PdfRenderList to PdfArgbIntRenderingSurface.
        /// </summary>
        /// <param name="tileID">Tile ID. Rendering thread ID for backdround image rendering.</param>
        /// <param name="tileSurface">ARGB integer rendering surface(int[]).</param>
        /// <param name="pageImageBounds">Full page bounds(bounds for pageBox).</param>
        /// <param name="pageBox">Page box.</param>
        ///<param name="pageRotation">Page rotation.</param>
        ///<param name="visibleBox">Visible page box.</param>
        ///<param name="x">Tile x coordinate.</param>
        ///<param name="y">Tile y coordinate.</param>
        ///<param name="width">Tile width.</param>
        ///<param name="height">Tile height.</param>
        ///<param name="scale">Rendering zoom.</param>
        ///<param name="threadLocalStorage">ThreadLocalStorage must be one-thread entity, initialized per rendering thread/task!</param>
        ///<param name="renderList">PdfRenderList is rendering data(use PdfDocument.GetRenderList method).</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RenderTile(int tileID, int[] tileSurface, Core.BoundingBox pageImageBounds, PdfStandardRectangle pageBox, int pageRotation,
                               PdfStandardRectangle visibleBox, int x, int y, int width, int height, double scale, PdfRenderList renderList, 
                               Dictionary<object, object> threadLocalStorage)
        {
            this.tileID = tileID;//mark tile being rendered
            this.threadLocalStorage = threadLocalStorage;
            isStopRendering = false;

            // The visible box goes into globalPageBox; pageBox drives the rendering matrix below.
            globalPageBox = new double[4]{ visibleBox.LLX, visibleBox.LLY, visibleBox.URX, visibleBox.URY }; //bounding box of page box for rendering

            PdfRenderingSurface rs;
            // The first call with no renderer creates a default one and an ARGB int surface. Later
            // calls reuse that renderer and take the else branch.
            if (graphicRenderer == null)
            {
                rs = new PdfArgbIntRenderingSurface(tileSurface, x, y, width, height);
                graphicRenderer = new Render.NetCore.FormEventArgs(new Dictionary<object, object>());
            }
            else
            {
                rs = graphicRenderer.CreatePreferredSurface(tileSurface, x, y, width, height);
            }

            // -1 is 0xFFFFFFFF, which is opaque white in ARGB.
            rs.Clear(-1);//255 255 255 255
            
            //render to surface with given page bounds
            PdfMatrix renderingMatrix = graphicRenderer.GetRenderingMatrix(pageBox.LLX, pageBox.LLY, pageBox.URX, pageBox.URY, pageRotation);            
            // Both scales equal the zoom. The page rotation is passed as in
            // InitializeRendering.
            graphicRenderer.Init(rs, renderingMatrix, pageImageBounds, pageBox, pageRotation, scale, scale, true);

            // The zoom becomes DPI (scale 2 gives 144 DPI), so RenderNodes divides by 72 again to
            // get back to scale 2.
            RenderNodes(renderList.FirstNode, new PdfRendererSettings(scale * 72, scale * 72));

            graphicRenderer.Release();
        }

        /// <summary>
        /// Sets StopRendering to true. 
        /// Rendering cancelling may be useful to stop very slow rendering and use faster rendering, for example stop render page and render thumbnail
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CancelRendering()
        {
            isStopRendering = true;
        }


        /// <summary>
        /// Prepares the renderer and surface for a full-page draw. It must come before RenderNodes
        /// and be paired with ReleaseRendering.
        /// </summary>
        internal void InitializeRendering(PdfRenderingSurface surface, BoundingBox pageImageBounds, PdfStandardRectangle pageBox, 
                                      PdfStandardRectangle visibleBox, PdfRendererSettings settings, int rotation)
        {
            isStopRendering = false;
            this.globalPageBox = new double[4] { visibleBox.LLX, visibleBox.LLY, visibleBox.URX, visibleBox.URY };

            //clear surface
            surface.Clear(settings.BackgroundColor);

            if (graphicRenderer == null)
            {
                graphicRenderer = new Render.NetCore.FormEventArgs(new Dictionary<object, object>());
            }

            // Bounds are moved to the origin for every renderer. For example, (100,50)-(700,850)
            // becomes (0,0)-(600,800).
            //normalize bounding box
            pageImageBounds.X2 = pageImageBounds.X2 - pageImageBounds.X1;
            pageImageBounds.Y2 = pageImageBounds.Y2 - pageImageBounds.Y1;
            pageImageBounds.X1 = 0;
            pageImageBounds.Y1 = 0;
            surface.Bounds = pageImageBounds;
            
            PdfMatrix renderingMatrix = graphicRenderer.GetRenderingMatrix(pageBox.LLX, pageBox.LLY, pageBox.URX, pageBox.URY, rotation);
            // Scale is DPI over 72 points per inch, so 144 DPI gives a factor of 2.
            graphicRenderer.Init(surface, renderingMatrix, pageImageBounds, pageBox, rotation, settings.DpiX / 72, settings.DpiY / 72, settings.SnapRectanglesToGrid);
        }

        internal void ReleaseRendering()
        {
            graphicRenderer.Release();
        }


        /// <summary>
        /// Walks the render list as a linked list through Next. A null start draws nothing. After a
        /// cancel, the loop stops before the next node, until RenderTile or InitializeRendering
        /// starts the next render.
        /// </summary>
        internal void RenderNodes(PdfRenderNode node, PdfRendererSettings settings)
        {
            PdfMatrix tm;
            PdfMatrix matrix = null;
            PdfMatrix clipMatrix = null;
            double scaleX = settings.DpiX / 72;
            double scaleY = settings.DpiY / 72;

            while (node != null)
            {
                if (isStopRendering)
                {
                    break;
                }
                
                // Copies the node matrix before scaling it, so the shared render list keeps its
                // original values across tiles and draws.
                tm = new PdfMatrix(node.RenderingMatrix);
                // The X scale goes on the first column and TX, the Y scale on the second column
                // and TY. For example, scale 2 turns TX 10 into 20.
                tm.M11 *= scaleX;
                tm.M12 *= scaleY;
                tm.M21 *= scaleX;
                tm.M22 *= scaleY;
                tm.TX *= scaleX;
                tm.TY *= scaleY;

                switch (node.Command)
                {
                    case PdfRenderCommand.SaveGraphicsState:
                        {
                            graphicRenderer.SaveGraphicsState(node, tm);
                            break;
                        }
                    case PdfRenderCommand.RestoreGraphicsState:
                        {
                            graphicRenderer.RestoreGraphicsState(node, tm);
                            break;
                        }
                    case PdfRenderCommand.SetBlendMode:
                        {
                            graphicRenderer.SetBlendMode(node);
                            break;
                        }
                    case PdfRenderCommand.StrokePath:
                        {
                            // Text-flagged paths obey RenderText. All other paths obey
                            // RenderGraphics.
                            if ((node.Flags & TextPartFlag) == TextPartFlag)
                            {
                                if (!settings.RenderText)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (!settings.RenderGraphics)
                                {
                                    break;
                                }
                            }

                            graphicRenderer.StrokePath(node, tm);
                            break;
                        }
                    case PdfRenderCommand.FillPath:
                        {
                            if ((node.Flags & TextPartFlag) == TextPartFlag)
                            {
                                if (!settings.RenderText)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (!settings.RenderGraphics)
                                {
                                    break;
                                }
                            }

                            graphicRenderer.FillPath(node, tm);
                            break;
                        }
                    case PdfRenderCommand.ClipPath:
                        {
                            // Clipping is always applied, even when text or graphics are off, so
                            // later commands clip the same way.
                            graphicRenderer.ClipPath(node, tm);
                            break;
                        }
                    case PdfRenderCommand.ClipStrokePath:
                        {
                            graphicRenderer.ClipStrokePath(node, tm);
                            break;
                        }
                    case PdfRenderCommand.EndClip:
                        {
                            graphicRenderer.ApplyClipPath();
                            break;
                        }
                    case PdfRenderCommand.FillShading:
                        {
                            if (!settings.RenderGraphics)
                            {
                                break;
                            }

                            graphicRenderer.FillShading(node, tm);
                            break;
                        }
                    case PdfRenderCommand.FillImage:
                        {
                            if (!settings.RenderImages)
                            {
                                break;
                            }

                            object obj = null;
                            // Locking the node keeps two threads sharing one render list from
                            // scaling the same image at the same time.
                            lock (node)
                            {
                                if (!threadLocalStorage.TryGetValue(node, out obj))
                                {
                                    matrix = new PdfMatrix(tm);
                                    // ScaleImage receives the copy in matrix, and the copy stored
                                    // below is what RenderImage gets alongside tm.
                                    obj = graphicRenderer.ScaleImage(node, tm, matrix);
                                    lock (threadLocalStorage)
                                    {
                                        threadLocalStorage[node] = obj;
                                        // The matrix is stored under the scaled image, so a later
                                        // hit on the node key can find it again.
                                        threadLocalStorage[obj] = matrix;
                                    }
                                }

                                // The matrix is read back before any clear, because the clear
                                // below drops both entries.
                                matrix = (PdfMatrix)threadLocalStorage[obj];

                                if (!enableRenderingCache)
                                {
                                    // Without caching, the whole storage is emptied, including
                                    // entries from earlier nodes and pattern data, so nothing is
                                    // reused.
                                    threadLocalStorage.Clear();
                                }

                                graphicRenderer.PrepareImage((GraphicImage)obj);
                            }

                            graphicRenderer.RenderImage(node, (GraphicImage)obj, tm, matrix);

                            break;
                        }
                    case PdfRenderCommand.ClipImageMask:
                        {
                            // Clip masks are not gated by RenderImages, so clipping stays the same
                            // when images are hidden.
                            object clipMaskImage = null;
                            lock (node)
                            {
                                if (!threadLocalStorage.TryGetValue(node, out clipMaskImage))
                                {
                                    matrix = new PdfMatrix(tm);
                                    clipMaskImage = graphicRenderer.ScaleClipImageMask(node, tm, matrix);
                                    lock (threadLocalStorage)
                                    {
                                        threadLocalStorage[node] = clipMaskImage;
                                        threadLocalStorage[clipMaskImage] = matrix;
                                    }
                                }

                                matrix = (PdfMatrix)threadLocalStorage[clipMaskImage];

                                if (!enableRenderingCache)
                                {
                                    threadLocalStorage.Clear();
                                }
                            }

                            graphicRenderer.RenderClipImageMask(node, (GraphicImage)clipMaskImage, tm, matrix);

                            break;
                        }
                    case PdfRenderCommand.FillImageWithMask:
                        {
                            if (!settings.RenderImages)
                            {
                                break;
                            }

                            object image = null;
                            object clipMaskImage = null;

                            lock (node)
                            {
                                if (!threadLocalStorage.TryGetValue(node, out image))
                                {
                                    // The display item is expected to be a two-element array: the
                                    // image first, then the mask.
                                    object[] arr = node.DisplayItem as object[];
                                    GraphicImage graphicImage = arr[0] as GraphicImage;
                                    GraphicImage graphicImageMask = arr[1] as GraphicImage;

                                    matrix = new PdfMatrix(tm);
                                    // Temporary copies retarget the node as a plain image and as a
                                    // clip mask, so the single-purpose scalers can be reused.
                                    PdfRenderNode tmp = new PdfRenderNode(node);
                                    tmp.Command = PdfRenderCommand.FillImage;
                                    tmp.DisplayItem = graphicImage;
                                    image = graphicRenderer.ScaleImage(tmp, tm, matrix);


                                    clipMatrix = new PdfMatrix(tm);
                                    PdfRenderNode tmp1 = new PdfRenderNode(node);
                                    tmp1.Command = PdfRenderCommand.ClipImageMask;
                                    tmp1.DisplayItem = graphicImageMask;
                                    clipMaskImage = graphicRenderer.ScaleClipImageMask(tmp1, tm, clipMatrix);

                                    lock (threadLocalStorage)
                                    {
                                        threadLocalStorage[node] = image;
                                        // Both matrices and the scaled mask are stored under the
                                        // image key in this order: image matrix, clip matrix,
                                        // mask.
                                        threadLocalStorage[image] = new object[3] { matrix, clipMatrix, clipMaskImage };
                                    }
                                }

                                object[] scaledResults = (object[])threadLocalStorage[image];
                                matrix = (PdfMatrix)scaledResults[0];
                                clipMatrix = (PdfMatrix)scaledResults[1];
                                clipMaskImage = scaledResults[2];

                                if (!enableRenderingCache)
                                {
                                    threadLocalStorage.Clear();
                                }

                                graphicRenderer.PrepareImage((GraphicImage)image);
                            }

                            graphicRenderer.RenderImageWithMask(node, (GraphicImage)image, (GraphicImage)clipMaskImage, tm, matrix, clipMatrix);

                            break;
                        }
                    case PdfRenderCommand.FillImageMask:
                        {
                            if (!settings.RenderImages)
                            {
                                break;
                            }

                            object image = null;
                            lock (node)
                            {
                                if (!threadLocalStorage.TryGetValue(node, out image))
                                {
                                    matrix = new PdfMatrix(tm);
                                    image = graphicRenderer.ScaleImageMask(node, tm, matrix);
                                    lock (threadLocalStorage)
                                    {
                                        threadLocalStorage[node] = image;
                                        threadLocalStorage[image] = matrix;
                                    }
                                }

                                matrix = (PdfMatrix)threadLocalStorage[image];

                                if (!enableRenderingCache)
                                {
                                    threadLocalStorage.Clear();
                                }
                            }

                            graphicRenderer.RenderImageMask(node, (GraphicImage)image, tm, matrix);

                            break;
                        }
                    case PdfRenderCommand.BeginPatternTile:
                        {
                            graphicRenderer.BeginPatternTile(node, tm);
                            break;
                        }
                    case PdfRenderCommand.EndPatternTile:
                        {
                            // Pattern tiles read and write the same storage, so the clearing done
                            // by image commands also affects them.
                            graphicRenderer.EndPatternTile(node, threadLocalStorage);
                            break;
                        }
                    case PdfRenderCommand.RenderPattern:
                        {
                            graphicRenderer.RenderPattern(node, tm, threadLocalStorage);
                            break;
                        }
                    case PdfRenderCommand.BeginSoftMask:
                        {
                            graphicRenderer.BeginSoftMask(node, scaleX, scaleY);
                            break;
                        }
                    case PdfRenderCommand.EndSoftMask:
                        {
                            graphicRenderer.EndSoftMask(node);
                            break;
                        }
                    case PdfRenderCommand.SetSoftMask:
                        {
                            graphicRenderer.SetSoftMask(node);
                            break;
                        }
                    case PdfRenderCommand.BeginTransparencyGroup:
                        {
                            graphicRenderer.BeginTransparencyGroup(node, scaleX, scaleY);
                            break;
                        }
                    case PdfRenderCommand.EndTransparencyGroup:
                        {
                            graphicRenderer.EndTransparencyGroup(node);
                            break;
                        }
                    case PdfRenderCommand.BeginGroup:
                        {
                            graphicRenderer.BeginGroup(node, scaleX, scaleY);
                            break;
                        }
                    case PdfRenderCommand.EndGroup:
                        {
                            graphicRenderer.EndGroup(node.SoftMask, node.BlendMode);
                            break;
                        }
                    case PdfRenderCommand.BeginType3Glyph:
                    {
                        graphicRenderer.BeginType3Glyph(node, scaleX, scaleY);
                        break;
                    }
                    case PdfRenderCommand.EndType3Glyph:
                    {
                        graphicRenderer.EndType3Glyph(node);
                        break;
                    }
                    case PdfRenderCommand.RenderType3Text:
                    {
                        graphicRenderer.RenderType3Text(node, tm);
                        break;
                    }
                    default:
                        {
                            break;
                        }
                }

                // Unknown commands fall through to here and are skipped.
                node = node.Next;
            }
        }
    }
}
