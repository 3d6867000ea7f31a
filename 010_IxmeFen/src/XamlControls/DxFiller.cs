/*
 * Bare UIElement subclass whose static constructor only records its own type.
 */
using System;
using System.Windows;

namespace IxmeFen.XamlControls;

public class DxFiller : UIElement
  {
  private static readonly Type ThisType;

  static DxFiller ()
    {
    ThisType = typeof (DxFiller);
    }
  }
