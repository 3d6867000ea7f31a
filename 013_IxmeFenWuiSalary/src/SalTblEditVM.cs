/*
 * Edits one salary table record together with the value record its keySALVAL points to, held by a
 * PerValEditVM. Initialisation loads the value list for the current salary year and the system
 * list, waits until both caches are ready, then creates the value editor and subscribes to list
 * and salary changes; ShutVMDataSync removes both handlers. Loading a record, cancelling and a
 * salary year change all feed the value editor through ApplySalValData. Save, cancel and the dirty
 * and changed flags treat the table record and its value record as one unit.
 */
using IxmeFen.Model;
using System;
using System.Threading.Tasks;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Async;
using IxmeFen.Messaging;
using IxmeFen.Defines;
using IxmeFen.Client;
using IxmeFen.Events;

namespace IxmeFen.WuiSalary;

public class SalTblEditVM : ViewModelSalEdit<SalTblData>
{
  public PerValEditVM<SalTblData> ValEditVM { get; private set; }

  private IObjList m_salSysList;
  private IObjList m_salValList;

  //------------------
  public override async Task<bool> InitVMDataAsync()
  {
    bool _needInit = await base.InitVMDataAsync();
    if (_needInit)
    {
      //load cached lists
      m_salValList = AppClient.Current.GetCachedObjList(EObjEnum.SalVal,
                                                        Globals.Salary.SalaryYear);
      m_salSysList = AppClient.Current.GetCachedObjList(EObjEnum.SalSysData, 0);

      //wait for completion
      await TaskList.Until(m_salValList.CacheReady(), m_salSysList.CacheReady());

      // The value editor is bound to the keySALVAL field; IsPerValDisplay accepts every field.
      ValEditVM = new PerValEditVM<SalTblData>(SalTblData.EField.keySALVAL, IsPerValDisplay);

      m_salSysList.ObjChanged.AddHandler(OnSalSysList_ObjChanged);
      Globals.Salary.ValueChanged.AddHandler(OnSalaryValueChanged);
    }

    return _needInit;
  }

  //---
  public override bool ShutVMDataSync()
  {
    bool _doShut = base.ShutVMDataSync();
    if (_doShut)
    {
      m_salSysList?.ObjChanged.DelHandler(OnSalSysList_ObjChanged);
      Globals.Salary.ValueChanged.DelHandler(OnSalaryValueChanged);
    }

    return _doShut;
  }

  //----
  private void OnSalSysList_ObjChanged(object sender, ObjChangedArgs e)
  {
  }

  //----
  private async void OnSalaryValueChanged(object sender, ValueChangedArgs e)
  {
    // Only a change of salary year reloads values, dropping unsaved edits to them. The values
    // are then looked up in the new year's list, once it is loaded.
    if (e.PropertyName.Equals(nameof(Globals.Salary.SalaryYear)))
    {
      m_salValList = AppClient.Current.GetCachedObjList(EObjEnum.SalVal, Globals.Salary.SalaryYear);
      await m_salValList.CacheReady();
      ApplySalValData(true);
    }
  }

  //----
  public override void SetEditValue(SalTblData newValue)
  {
    base.SetEditValue(newValue);
    if (EditObj != null)
    {
      //onload set unchanged
      EditObj.IsDirty = false;
      // Supplies the value record for the loaded key without reverting it.
      ApplySalValData(false);
    }
  }

  //---
  private void ApplySalValData(bool revertChanges)
  {
    // The key falls back to 0 when no record is loaded, but ensureSalValData returns null in that
    // case anyway.
    ValEditVM?.ProvideSalValData(ensureSalValData(revertChanges, EditObj?.keySALVAL ?? 0));
    ValEditVM?.CheckListUsed(EditObj);
  }

  //---
  public override void SaveModel()
  {
    // Saves when either the table record or its value record has changes.
    if (EditObj.IsChanged || ValEditVM.EditObj.IsChanged)
    {
      EditObj.IsDirty = false;  //fix persist .IsChanged flag

      EditObj.InvalidateBags();

      // Both records are written in one request, which is started without waiting for its result.
      IEntityRequest request = EntityRequest.Compose()
                                    .AddEntityWrite(EditObj, false); 

      ValEditVM.PersistSalValData(request, EditObj);

      request.InvokeForget();
    }
  }

  //----
  public override void CancelModel()
  {
    // Both objects are reverted, then the value record is supplied again with revertChanges so the
    // editor shows its stored state.
    if (EditObj.IsDirty || ValEditVM.EditObj.IsDirty)
    {
      EditObj.RevertChanges();
      ValEditVM.EditObj.RevertChanges();

      ApplySalValData(true);
    }
  }

  //-----
  public override bool IsDirty
  {
    get
    {
      // False unless both the table record and the value editor's record exist.
      bool result = false;
      if (EditObj != null)
      {
        if (ValEditVM?.EditObj != null)
        {
          result = EditObj.IsDirty || ValEditVM.EditObj.IsDirty;
        }
      }

      return result;
    }
  }

  //---
  public override bool IsChanged
  {
    get
    {
      bool result = false;
      if (EditObj != null)
      {
        if (ValEditVM?.EditObj != null)
        {
          result = EditObj.IsChanged || ValEditVM.EditObj.IsChanged;
        }
      }

      return result;
    }
  }

  //----
  internal bool IsPerValDisplay(object foreignKeyField)
  {
    return true;
  }


  //---
  private SalValData ensureSalValData(bool revertChanges, int keySalVal)
  {
    SalValData result = null;
    if (EditObj != null)
    {
      // Example: a key missing from the year's list yields a new SalValData carrying the table
      // record's RecSTORE and RecVIEW.
      result = m_salValList.GetObjDataByKey<SalValData>(keySalVal);
      if (result == null)
      {
        result = new SalValData
        {
          RecSTORE = EditObj.RecSTORE,
          RecVIEW = EditObj.RecVIEW,
        };
        result.FinalizeObjInit();
      }
      else if (revertChanges)
      {
        // An existing value record loses its unsaved edits only when a revert is requested.
        result.RevertChanges();
      }
    }

    return result;
  }

} //SalTblEditVM
