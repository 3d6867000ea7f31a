using IxmeFen.Objects;
using IxmeFen.Defines;
using IxmeFen.WpfControls;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using System.Windows;

namespace IxmeFen.WuiSalary;

/// <summary>
/// MVVM mode for <see cref="SalPayAssign"/>
/// </summary>
public class SalPrsDocumentVM : ViewModelSalPrsEditView<SalPayAssign, PAYAssign_VM, int>
  {
  //----------------------------------------------------------

  ///<inheritdoc/>
  public override async Task<bool> InitVMDataAsync()
    {
    // call base
    bool _needInit = await base.InitVMDataAsync();
    // Presets and loading run only on first initialization.
    if (_needInit == true)
      {
      // preset
      IsCheckAdrPrsSource = true;
      IsCheckSalPrsSource = true;

      // apply all selected employees
      await ApplyPerson();
      }

    return _needInit;
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  protected override PAYAssign_VM CreateAssignVM(SalPayAssign objModel)
    {
    // create VM. we have to clone the ObjModel
    // since we may have to discard any changes
    var _assignVM = new PAYAssign_VM();
    // Unlike the other pages, no record data is stamped onto the model before Init.
    _assignVM.Init(objModel);

    // reset flag
    objModel.IsDirty = false;

    // The dirty flag was cleared above so that the view model's setup does not count as a user
    // edit.
    return _assignVM;
    }
  //--------------------------------------------------------
  }
