/*
 * A DxCheck whose check mark is aligned to the left.
 */
namespace IxmeFen.XamlControls;

public class DxLCheck : DxCheck
{
  private static readonly System.Type ThisType = typeof(DxLCheck);

  public DxLCheck() : base()
  {
    SetValue(CheckAlignmentProperty
      , System.Windows.HorizontalAlignment.Left);
  } // DxLCheck
}
