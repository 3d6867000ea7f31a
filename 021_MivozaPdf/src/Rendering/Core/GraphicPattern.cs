/*
 * Holds the settings of one pattern as plain get/set properties: bounding box and area arrays, a
 * tile rendering surface, an untyped canvas, a shading, horizontal and vertical steps, a matrix
 * and an integer fill. No property validates or copies its value, so arrays and objects stay
 * shared with whoever set them.
 */
using System.Security;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.RenderingSurfaces;
using System.ComponentModel;

namespace Mivoza.Pdf.Rendering.Core
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class GraphicPattern
  {
    /// <summary>
    /// The length of Bbox and Area is not checked here, so readers decide how many values they use.
    /// </summary>
    private double[] bboxInternal;

    private double[] areaInternal;

    private PdfRenderingSurface tileInternal;

    /// <summary>
    /// Typed as object, so any value is accepted and readers must cast it.
    /// </summary>
    private object canvasInternal;

    private GraphicShading shadingInternal;

    private double xstepInternal;

    private double ystepInternal;

    private PdfMatrix matrixInternal;

    private int argbfillInternal;

    /// <summary>
    /// With the constructor internal, instances come only from within the assembly, and every field
    /// stays at its default until set.
    /// </summary>
    internal GraphicPattern() { }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public double[] Bbox
    {
      get { return bboxInternal; }
      set { bboxInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public double[] Area
    {
      get { return areaInternal; }
      set { areaInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PdfRenderingSurface Tile
    {
      get { return tileInternal; }
      set { tileInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public object Canvas
    {
      get { return canvasInternal; }
      set { canvasInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public GraphicShading Shading
    {
      get { return shadingInternal; }
      set { shadingInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public double XStep
    {
      get { return xstepInternal; }
      set { xstepInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public double YStep
    {
      get { return ystepInternal; }
      set { ystepInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PdfMatrix Matrix
    {
      get { return matrixInternal; }
      set { matrixInternal = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public int ArgbFill
    {
      get { return argbfillInternal; }
      set { argbfillInternal = value; }
    }
  }
}
