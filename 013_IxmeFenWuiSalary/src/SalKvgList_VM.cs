/*
 * Sets up the SalKvgData list view model with new, save, cancel and clear form commands and a
 * one-record minimum.
 */
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary {
  public class SalKvgList_VM : ViewModelSalList<SalKvgData, SalKvgEdit_VM, Enull> {
    public SalKvgList_VM()
      : base() {
      HasFormNewCmd = true;
      HasFormSaveCmd = true;
      HasFormCancelCmd = true;
      HasFormClearCmd = true;
      MinRecordCount = 1;
      }
    }
  }
