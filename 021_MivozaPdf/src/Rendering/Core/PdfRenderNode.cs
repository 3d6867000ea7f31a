using System;
using System.ComponentModel;
using System.Diagnostics;



using Mivoza.Pdf.Graphics;




namespace Mivoza.Pdf.Rendering.Core
{

    /// <summary>
    /// One node in a singly linked list of render commands, holding the command with the graphics
    /// state captured for it. Fields are public and mutable, so any holder of a node can change
    /// what is drawn.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerDisplay("{Command}")]
    public class PdfRenderNode
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderCommand Command;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object DisplayItem;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfMatrix RenderingMatrix;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfMatrix CTM;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfColorSpace ColorSpace;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] Color;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double Alpha;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicPattern Pattern;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StrokeContext StrokeCtx;


        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfBlendMode BlendMode;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GraphicSoftMask SoftMask;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public uint Flags;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double LLX;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double LLY;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double URX;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double URY;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderNode Next;


        /// <summary>
        /// A new node has no flags set and a bounding box of plus or minus 999999 on each axis,
        /// wide enough to count as unbounded until real bounds are assigned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderNode(PdfRenderCommand command)
        {
            Command = command;
            Flags = 0;
            // With these defaults the box spans 1999998 units in both width and height.
            LLX = -999999;
            LLY = -999999;
            URX = 999999;
            URY = 999999;
        }


        /// <summary>
        /// Copies every field except Next, so the copy is not linked into any list. Reference-typed
        /// fields such as Color, Pattern, StrokeCtx and SoftMask are shared with the source, so
        /// changing one of those objects through either node affects both.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PdfRenderNode(PdfRenderNode source)
        {
            // Throws NullReferenceException if source is null.
            Command = source.Command;
            DisplayItem = source.DisplayItem;
            RenderingMatrix = source.RenderingMatrix;
            CTM = source.CTM;
            ColorSpace = source.ColorSpace;
            // The Color array is shared rather than cloned, so writing an element through either
            // node changes both.
            Color = source.Color;
            Alpha = source.Alpha;
            Pattern = source.Pattern;
            StrokeCtx = source.StrokeCtx;
            BlendMode = source.BlendMode;
            SoftMask = source.SoftMask;
            Flags = source.Flags;
            LLX = source.LLX;
            LLY = source.LLY;
            URX = source.URX;
            URY = source.URY;
        }
    }
}
