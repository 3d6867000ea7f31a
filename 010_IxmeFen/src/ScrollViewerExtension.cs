/*
 * Tells whether an element lies in a scroll viewer's viewport. It maps the element's bounds into
 * the viewer's coordinates and tests the top-left and bottom-right corners against a
 * viewport-sized rectangle at the origin.
 */
using System;
using System.Windows;
using System.Windows.Controls;

public static class ScrollViewerExtension
{
   //-------------------------------------------------------------------
   /// <summary>IsDisplayed. </summary>
   public static bool IsDisplayed(this ScrollViewer scrollViewer, FrameworkElement uiElement, bool ignorePartial)
   {
      Rect elementBounds = uiElement.TransformToAncestor(scrollViewer).TransformBounds(new Rect(0.0, 0.0, uiElement.ActualWidth, uiElement.ActualHeight));
      Rect bounds = new Rect(0.0, 0.0, scrollViewer.ViewportWidth, scrollViewer.ViewportHeight);
      // When true, both corners must be inside; otherwise one corner inside is enough.
      if(ignorePartial)
      {
         return bounds.Contains(elementBounds.TopLeft) && bounds.Contains(elementBounds.BottomRight);
      }
      return bounds.Contains(elementBounds.TopLeft) || bounds.Contains(elementBounds.BottomRight);
   }
}
