/*
 * List view model for SalQstData records with save and cancel form commands. It also keeps a fixed
 * list of QST code entries and rebuilds the displayed rows from records that are not deleted,
 * ordered by canton.
 */
using System.Linq;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary {
  public class SalQstList_VM : ViewModelSalList<SalQstData, SalQstEdit_VM, Enull> {
    private NotifyUICollection<QSTCodeTable> m_listQSTCode = new NotifyUICollection<QSTCodeTable>(false);

    public SalQstList_VM()
      : base() {
      HasFormSaveCmd = true;
      HasFormCancelCmd = true;

      ListQSTCode.BeginUpdate(false);
      // Filled once in the constructor, in the order of this array.
      foreach (ESalQSTCode _entry in new ESalQSTCode[] { ESalQSTCode.A, ESalQSTCode.B, ESalQSTCode.C, ESalQSTCode.D, ESalQSTCode.E, ESalQSTCode.F, ESalQSTCode.H, ESalQSTCode.L, ESalQSTCode.M, ESalQSTCode.N, ESalQSTCode.O, ESalQSTCode.P })
        ListQSTCode.Add(new QSTCodeTable(_entry));
      ListQSTCode.EndUpdate();
      }

    public override void BuildList() {
      // The current row is captured before the list is cleared and restored after the rebuild.
      CaptureRow();
      ListModel.BeginUpdate(false);
      ListModel.Clear();
      if (ObjList != null) {
        // Records flagged RecDEL are skipped, and the rest are ordered by fldCANTON.
        foreach (SalQstData _item in ObjList.Where(itm => !itm.RecDEL, true).OrderBy(itm => itm.fldCANTON))
          ListModel.Add(_item);
        }
      ListModel.EndUpdate();
      RestoreRow();
      }

    public NotifyUICollection<QSTCodeTable> ListQSTCode { get { return m_listQSTCode; } }
    }
  }
