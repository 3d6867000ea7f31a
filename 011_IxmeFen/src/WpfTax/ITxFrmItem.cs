/*
 * Declares a form's link to its TaxData and page, plus resolvers that turn string names into
 * table, form and person objects and then into their view, page, item or column.
 */
using IxmeFen.Value;
using IxmeFen.WpfControls;
namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface: TaxForm ISO-data linkage ...
  /// </summary>
  public interface ITxFrmItem
  {
    object TaxForm { get; }
    TaxData TaxData { get; }
    int PageIndex { get; }

    object ResolveTblData(string tblData);
    int ResolveTblView(object tblData);
    int ResolveTblPage(object tblData, int tblView);

    object ResolveFrmData(string frmData);
    int ResolveFrmView(object frmData);
    object ResolveFrmItm(object frmData, int frmView, string frmItm);

    object ResolvePrsItm(string prsItm);
    EPrsCol ResolvePrsCol(object prsItm);
  }
}
