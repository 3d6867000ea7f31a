/*
 * Declares read-only jump-target coordinates: a form tree, data, view, item and column, plus an
 * area row, column and tab.
 */
using IxmeFen.TaxDefines;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface for TaxForm-TaxDoc-Jump ...
  /// </summary>
  public interface ITxJump
  {
    object FrmTree { get; }
    object FrmData { get; }
    int FrmView { get; }
    object FrmItm { get; }
    EFrmCol FrmCol { get; }

    int AreaRow { get; }
    int AreaCol { get; }
    object AreaTab { get; }
  }
}
