/*
 * A DxCheck whose check mark is aligned to the right.
 */
namespace IxmeFen.XamlControls;

public class DxRCheck : DxCheck
{
  private static readonly System.Type ThisType = typeof(DxRCheck);

  public DxRCheck() : base()
  {
    SetValue(CheckAlignmentProperty
      , System.Windows.HorizontalAlignment.Right);
  } // DxRCheck
}
