/*
 * Rasterizes the edges held by an ActionHelper into anti-aliased 8-bit coverage, one pixel row at
 * a time, and hands each row to a rendering surface. Each pixel is split into 17 subsample units
 * across and 15 sub-scanlines down, so a fully covered pixel sums to 17 × 15 = 255, exactly
 * byte.MaxValue. FreeRegistry walks the sub-scanlines and lets the ActionHelper update its active
 * crossings. For rows inside the clip box, it adds spans into a difference array through
 * SearchPciture or NavigateSolution. When the pixel row changes, PrintContext turns that array
 * into coverage and GenerateReference writes the row out.
 */
using System;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore
{
  internal class FunctionLayout
  {
    /// <summary>
    /// Private constructor: only the static members are used, so no instance is created.
    /// </summary>
    private FunctionLayout()
    {
    }

    /// <summary>
    /// Forwards every argument unchanged to FreeRegistry.
    /// </summary>
    internal static void OpenImage(
      ActionHelper firstCaption,
      PdfFillMode firstPropStore,
      BoundingBox categoryEnabled,
      PdfRenderingSurface parentManager,
      byte[] lineCount,
      bool queryPosition)
    {
      FreeRegistry(firstCaption, firstPropStore, categoryEnabled, parentManager, lineCount, queryPosition);
    }

    /// <summary>
    /// Arguments are the edge source, the fill mode, the clip box in pixels, the target surface, a
    /// byte array passed through to GenerateReference, and a flag that forces full coverage.
    /// </summary>
    internal static void FreeRegistry(
      ActionHelper firstCaption,
      PdfFillMode firstPropStore,
      BoundingBox categoryEnabled,
      PdfRenderingSurface parentManager,
      byte[] lineCount,
      bool queryPosition)
    {
      int scanY;
      int edgeIndex;
      int currentRow;
      byte[] rowBuffer = new byte[65536];
      // Floor division by 17, so a negative subsample x maps to the cell on its left: X1 = -1
      // gives (-17)/17 = -1, where plain -1/17 would give 0.
      int startCell = firstCaption.firstPropStore.X1 < 0 ? (firstCaption.firstPropStore.X1 - 17 + 1) / 17 : firstCaption.firstPropStore.X1 / 17;
      // One past the cell holding X2, so the span methods' writes at endCell + 1 stay inside the
      // arrays sized below.
      int endCell = (firstCaption.firstPropStore.X2 < 0 ? (firstCaption.firstPropStore.X2 - 17 + 1) / 17 : firstCaption.firstPropStore.X2 / 17) + 1;
      int cellOrigin = startCell * 17;
      // Index of the clip box's left pixel within the cell arrays, which start at startCell; each
      // flush reads offsetX + width entries.
      int offsetX = categoryEnabled.X1 - startCell;
      int width = categoryEnabled.X2 - categoryEnabled.X1;
      // With no edges there is nothing to draw and no row is emitted.
      if (firstCaption.categoryEnabled.Count == 0)
        return;
      byte[] coverage = new byte[endCell - startCell + 1];
      int[] accumulation = new int[endCell - startCell + 1];
      edgeIndex = 0;
      scanY = firstCaption.categoryEnabled[0].firstPropStore;
      // Same floor division, by the 15 sub-scanlines per pixel row.
      currentRow = scanY < 0 ? (scanY - 15 + 1) / 15 : scanY / 15;
      while (firstCaption.parentManager.Count > 0 || edgeIndex < firstCaption.categoryEnabled.Count)
      {
        int row = scanY < 0 ? (scanY - 15 + 1) / 15 : scanY / 15;
        // On a row change, the finished row is flushed only if it lies inside the clip box's Y
        // range; rows outside it were never accumulated.
        if (row != currentRow && currentRow >= categoryEnabled.Y1 && currentRow < categoryEnabled.Y2)
        {
          PrintContext(coverage, accumulation, offsetX + width, queryPosition);
          GenerateReference(parentManager, startCell + offsetX, currentRow, coverage, offsetX, width, lineCount, rowBuffer);
          // Accumulation must restart at zero for the next row; coverage needs no clearing because
          // PrintContext overwrites it.
          Array.Clear(accumulation, 0, offsetX + width);
        }
        currentRow = row;
        firstCaption.ChangeDatabase(scanY, ref edgeIndex);
        if (currentRow >= categoryEnabled.Y1 && currentRow < categoryEnabled.Y2)
        {
          // Alternate fill pairs crossings in order; the other mode uses the running winding sum.
          if (firstPropStore == PdfFillMode.Alternate)
            SearchPciture(firstCaption, accumulation, cellOrigin);
          else
            NavigateSolution(firstCaption, accumulation, cellOrigin);
        }
        firstCaption.LoadMemory();
        // While edges are active, step one sub-scanline; otherwise jump to the y of the next edge
        // not yet added, skipping empty sub-scanlines.
        if (firstCaption.parentManager.Count > 0)
          ++scanY;
        else if (edgeIndex < firstCaption.categoryEnabled.Count)
          scanY = firstCaption.categoryEnabled[edgeIndex].firstPropStore;
      }
      // The last row never meets a row change inside the loop, so it is flushed here, under the
      // same clip test.
      if (currentRow < categoryEnabled.Y1 || currentRow >= categoryEnabled.Y2)
        return;
      PrintContext(coverage, accumulation, offsetX + width, queryPosition);
      GenerateReference(parentManager, startCell + offsetX, currentRow, coverage, offsetX, width, lineCount, rowBuffer);
    }

    /// <summary>
    /// Adds every span where the running sum of the crossings' optionsCollection values is nonzero.
    /// A span opens when the sum leaves zero and closes at the crossing where it returns to zero.
    /// </summary>
    internal static void NavigateSolution(ActionHelper firstCaption, int[] firstPropStore, int categoryEnabled)
    {
      int winding = 0;
      int spanStart = 0;
      int index = 0;
      while (index < firstCaption.parentManager.Count)
      {
        if (winding == 0 && winding + firstCaption.parentManager[index].optionsCollection != 0)
          spanStart = firstCaption.parentManager[index].firstCaption;
        if (winding != 0 && winding + firstCaption.parentManager[index].optionsCollection == 0)
        {
          int startX = spanStart;
          int endX = firstCaption.parentManager[index].firstCaption;
          if (startX != endX)
          {
            int startOffset = startX - categoryEnabled;
            int endOffset = endX - categoryEnabled;
            int startCell = startOffset / 17;
            int startRemainder = startOffset % 17;
            int endCell = endOffset / 17;
            int endRemainder = endOffset % 17;
            // Difference encoding: after PrintContext's prefix sum, each cell holds its covered
            // subsample count. With cellOrigin 0 and span 20..40: startCell 1, startRemainder 3,
            // endCell 2, endRemainder 6. This adds 14 to cell 1, 3 and -11 to cell 2, and -6 to
            // cell 3, giving sums 14, 6, 0; cells strictly between would sum to 17.
            if (startCell == endCell)
            {
              firstPropStore[startCell] += endRemainder - startRemainder;
              firstPropStore[startCell + 1] += startRemainder - endRemainder;
            }
            else
            {
              firstPropStore[startCell] += 17 - startRemainder;
              firstPropStore[startCell + 1] += startRemainder;
              firstPropStore[endCell] += endRemainder - 17;
              firstPropStore[endCell + 1] += -endRemainder;
            }
          }
        }
        winding += firstCaption.parentManager[index].optionsCollection;
        ++index;
      }
    }

    /// <summary>
    /// Counterpart of NavigateSolution that ignores direction: crossings are paired in list order,
    /// each even-indexed one opening a span and the next closing it. Spans use the same difference
    /// encoding.
    /// </summary>
    internal static void SearchPciture(ActionHelper firstCaption, int[] firstPropStore, int categoryEnabled)
    {
      bool inside = false;
      int spanStart = 0;
      for (int index = 0; index < firstCaption.parentManager.Count; ++index)
      {
        if (!inside)
        {
          spanStart = firstCaption.parentManager[index].firstCaption;
        }
        else
        {
          int startX = spanStart;
          int endX = firstCaption.parentManager[index].firstCaption;
          if (startX != endX)
          {
            int startOffset = startX - categoryEnabled;
            int endOffset = endX - categoryEnabled;
            int startCell = startOffset / 17;
            int startRemainder = startOffset % 17;
            int endCell = endOffset / 17;
            int endRemainder = endOffset % 17;
            if (startCell == endCell)
            {
              firstPropStore[startCell] += endRemainder - startRemainder;
              firstPropStore[startCell + 1] += startRemainder - endRemainder;
            }
            else
            {
              firstPropStore[startCell] += 17 - startRemainder;
              firstPropStore[startCell + 1] += startRemainder;
              firstPropStore[endCell] += endRemainder - 17;
              firstPropStore[endCell + 1] += -endRemainder;
            }
          }
        }
        inside = !inside;
      }
    }

    /// <summary>
    /// Prefix-sums the first categoryEnabled entries of the difference array into per-pixel
    /// coverage bytes; a pixel covered on all 15 sub-scanlines reaches 17 × 15 = 255.
    /// </summary>
    internal static void PrintContext(
      byte[] firstCaption,
      int[] firstPropStore,
      int categoryEnabled,
      bool parentManager)
    {
      int sum = 0;
      int sourceIndex = 0;
      int targetIndex = 0;
      // When the flag is set, every pixel is written as 255 and the accumulated values are
      // ignored.
      if (parentManager)
      {
        while (categoryEnabled-- > 0)
          firstCaption[targetIndex++] = byte.MaxValue;
      }
      else
      {
        while (categoryEnabled-- > 0)
        {
          sum += firstPropStore[sourceIndex++];
          firstCaption[targetIndex++] = (byte) sum;
        }
      }
    }

    /// <summary>
    /// Sends one row of coverage to the surface at pixel x firstPropStore and row categoryEnabled,
    /// with lineCount as the start index and queryPosition as the pixel count. Which GroupEventArgs
    /// routine runs depends on whether versionList is null. nameInitialized is the buffer
    /// FreeRegistry allocates once and reuses for every row.
    /// </summary>
    internal static void GenerateReference(
      PdfRenderingSurface firstCaption,
      int firstPropStore,
      int categoryEnabled,
      byte[] parentManager,
      int lineCount,
      int queryPosition,
      byte[] versionList,
      byte[] nameInitialized)
    {
      if (versionList != null)
      {
        GroupEventArgs.SearchPciture(firstCaption, firstPropStore, categoryEnabled, parentManager, lineCount, firstCaption.DeleteBitmap, queryPosition, versionList);
      }
      else
      {
        GroupEventArgs.ToggleTreeNode(firstCaption, firstPropStore, categoryEnabled, parentManager, lineCount, 1, queryPosition, byte.MaxValue, nameInitialized);
      }
    }
  }
}
