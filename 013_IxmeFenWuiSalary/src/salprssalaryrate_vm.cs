using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary;

///------------------------------------------------------------------------------------------
/// <summary>
/// ViewModel class: Edit <paramref name="SalValData"/>
/// </summary>
///------------------------------------------------------------------------------------------
public class SalPrsSalaryRate_VM : ViewModelSalPrsEditView<SalValData, VALAssign_VM, ESalValType>
  {
  ///<inheritdoc/>
  public override async Task<bool> InitVMDataAsync()
    {
    // call base
    bool _needInit = await base.InitVMDataAsync();
    // Presets run only on first initialization, while the base reports the page still needs it;
    // later calls leave sort and filter untouched.
    if (_needInit == true)
      {
      // preset
      IsCheckAdrPrsSource = true;
      IsCheckSalPrsSource = true;
      SrcObjInfo = ObjInfoMgr.Current.GetObjInfo(EObjEnum.SalValData);
      SortPropertyName = "fldSALVALTYPE";
      // Rows are sorted by salary value type; the sort property name and the expression must name
      // the same field.
      SortExpression = (x) => x.EditObj!.fldSALVALTYPE;
      FilterExpression = (x) => x.keyADRPRS;

      // apply all selected employees
      await ApplyPerson();
      }

    return _needInit;
    }

  //------------------------------------------------------------
  ///<inheritdoc/>
  protected override VALAssign_VM CreateAssignVM(SalValData objModel)
    {
    // preset
    objModel.RecVIEW = SalPrsData!.RecVIEW;
    // The model is stamped with the current salary record's year and person before the view model
    // is built, so both must already be set.
    objModel.keyADRPRS = AdrPerson!.RecKEY;
    objModel.FinalizeObjInit();

    // create VM. we have to clone the ObjModel
    // since we may have to discard any changes
    var _assignVM = new VALAssign_VM();
    // The model is passed as-is; the comment above speaks of cloning, but no copy is made in this
    // method.
    _assignVM.Init(objModel, SalPrsData!);

    // reset flag
    objModel.IsDirty = false;

    // The dirty flag was cleared above so that the presets written here do not count as user
    // edits.
    return _assignVM;
    }
  }
