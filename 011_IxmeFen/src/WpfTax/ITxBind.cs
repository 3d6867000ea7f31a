/*
 * Declares settable coordinates for a bound value: a person item and column, form data, view, item
 * and column, and table data, view, page, row, column and total.
 */
namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Tax2 Form/Table Binding Interface...
  /// </summary>
  public interface ITxBind
  {
    // Data contest

    object PrsItm { get; set; }
    EPrsCol PrsCol { get; set; }
    object FrmData { get; set; }
    int FrmView { get; set; }
    object FrmItm { get; set; }
    IxmeFen.TaxDefines.EFrmCol FrmCol { get; set; }

    object TblData { get; set; }
    int TblView { get; set; }
    int TblPage { get; set; }
    int TblRow { get; set; }
    object TblCol { get; set; }
    object TblTot { get; set; }
  }
}
