/*
 * Sets up the SalUvzData list view model with new, save, cancel and clear form commands and a
 * one-record minimum.
 */
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary {
  public class SalUvzList_VM : ViewModelSalList<SalUvzData, SalUvzEdit_VM, Enull> {
    public SalUvzList_VM()
      : base() {
      HasFormNewCmd = true;
      HasFormSaveCmd = true;
      HasFormCancelCmd = true;
      HasFormClearCmd = true;
      MinRecordCount = 1;
      }
    }
  }
