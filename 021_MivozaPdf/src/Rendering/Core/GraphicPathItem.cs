/*
 * Holds one path step: a command byte, a flat array of x,y coordinate values and a link to the
 * next item. The constants keep command codes at or below 15 (CmdMask) and place flag bits within
 * 0xF0 (FlagMask), so one byte can carry both. GraphicPath and the bounds code walk these items
 * through Next.
 */
using System.Text;
using System.Security;
using Mivoza.Pdf.Graphics;
using System.ComponentModel;

namespace Mivoza.Pdf.Rendering.Core
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class GraphicPathItem
  {
    public const int CmdStop = 0;

    public const int CmdMoveTo = 1;

    public const int CmdLineTo = 2;

    public const int CmdCCurve = 3;

    public const int CmdVCurve = 4;

    public const int CmdYCurve = 5;

    public const int CmdClose = 6;

    public const int CmdEndPoly = 15;

    public const int CmdMask = 15;

    internal const int FlagNone = 0;

    internal const int FlagsClose = 1 << 4; // 0x10

    internal const int FlagCw = 1 << 5; // 0x20

    internal const int FlagCcw = 1 << 6; // 0x40

    internal const int FlagHigh = 1 << 7; // 0x80

    internal const int FlagMask = 0xF0; /* 1111 0000 */

    private byte itemCommand;
    private double[] points;
    private GraphicPathItem next;

    internal GraphicPathItem() { }

    /// <summary>
    /// Clones the coordinate array so that the copy can be transformed independently. Next is left
    /// null for the caller to relink.
    /// </summary>
    internal GraphicPathItem(GraphicPathItem value)
    {
      this.itemCommand = value.itemCommand;
      this.points = (double[])value.points.Clone();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public byte ItemCommand
    {
      get { return this.itemCommand; }
      set { this.itemCommand = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public double[] Points
    {
      get { return this.points; }
      set { this.points = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public GraphicPathItem Next
    {
      get { return this.next; }
      set { this.next = value;}
    }

    internal void Transform(PdfMatrix value)
    {
      if (points != null)
      {
        var a = 0;
        // Applies x' = M11·x + M21·y + TX and y' = M12·x + M22·y + TY to each pair. Example: a
        // scale of 2 with TX = TY = 5 maps (1,1) to (7,7). A trailing unpaired value is left as
        // is.
        for (; a < points.Length - 1; a = a + 2)
        {
          var x = (value.M11 * this.points[a] + value.M21 * this.points[a + 1] + value.TX);
          var y = (value.M12 * this.points[a] + value.M22 * this.points[a + 1] + value.TY);
          this.points[a] = x;
          this.points[a + 1] = y;
        }
      }
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < this.points.Length; i++)
      {
        sb.AppendFormat("{0:0.######} ",this.points[i]);
      }
      // Example: a move to (3,4) prints "3 4 1". An item with command 255 prints only its numbers.
      if (this.itemCommand != 255)
      {
        sb.Append(this.itemCommand);
      }
      return sb.ToString();
    }
  }
}
