/*
 * Sets up the SalUvgData list view model with new, save, cancel and clear form commands and a
 * one-record minimum.
 */
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary {
  public class SalUvgList_VM : ViewModelSalList<SalUvgData, SalUvgEdit_VM, Enull> {
    public SalUvgList_VM()
      : base() {
      HasFormNewCmd = true;
      HasFormSaveCmd = true;
      HasFormCancelCmd = true;
      HasFormClearCmd = true;
      MinRecordCount = 1;
      }
    }
  }
