/*
 * Edit view model for SalUvgData that exposes the record's fldWORKUNITS string array as a
 * collection of UVGWorkUnit items. InitVMDataAsync registers a lock for cross-thread access to
 * that collection and sets up the address binder. SetEditValue refills the collection from the
 * record, or seeds a default set when the record has none. StoreArrayData writes the items back as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary {
  public class SalUvgEdit_VM : ViewModelSalEdit<SalUvgData> {
    public VMCommand? ContactNewCmd { get; private set; }
    /// <summary>
    /// Lock object handed to BindingOperations.EnableCollectionSynchronization for ListWorkUnits.
    /// </summary>
    private object m_lockListWorkUnits = new object();
    private NotifyUICollection<UVGWorkUnit> m_listWorkUnits = new NotifyUICollection<UVGWorkUnit>(false);

    public SalUvgEdit_VM() : base() {
      ContactNewCmd = new VMCommand(ExeContactNewCmd, CanContactNewCmd);
      }

    public override async Task<bool> InitVMDataAsync() {
      bool _needInit = await base.InitVMDataAsync();
      if (_needInit) {
        BindingOperations.EnableCollectionSynchronization(ListWorkUnits, m_lockListWorkUnits);
        object[] _keyADRPRS = new object[] { AdrPrsData.EField.vrtDISPLAYNAME, AdrPrsData.EField.vrtADRLOC_CITY };
        object[] _thisKEYADRPRS = new object[] { SalUvgData.EField.vrtADRPRS_NAME, SalUvgData.EField.vrtADRPRS_LOC1 };
        await AdrPrsBinder.InitFields(idxKeyAdr: 0, newKeyAdr: _keyADRPRS, newThisKeyAdr: _thisKEYADRPRS);
        }
      return _needInit;
      }

    public override void SetEditValue(SalUvgData? newValue) {
      ListWorkUnits.BeginUpdate(false);
      ListWorkUnits.Clear();
      base.SetEditValue(newValue);

      if (EditObj != null) {
        AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
        // Reset after SetRelationTo so the loaded record starts out unchanged.
        EditObj.IsDirty = false;
        if (EditObj.fldWORKUNITS.IsUsed( )) {
          foreach (string _item in EditObj.fldWORKUNITS) {
            ListWorkUnits.Add(new UVGWorkUnit(_item));
            }
          }
        else {
          // Initialize with some.
          ListWorkUnits.Add(new UVGWorkUnit(part: 'A') { IsUsed = true });
          // i runs from 1 to 25, so (char)(i + 65) gives 'B' (66) through 'Z' (90); together with
          // 'A' that makes 26 units, and only 'A' is marked used.
          for (int i = 1; i < 26; ++i) {
            ListWorkUnits.Add(new UVGWorkUnit(part: (char)(i + 65)));
            }
          }
        }
      ListWorkUnits.EndUpdate();
      StoreArrayEdits(false);
      }

    public override void StoreArrayData()
      {
      // A seeded list is written back in full, so saving stores all 26 entries; otherwise the
      // field is set to null.
      if (ListWorkUnits.IsUsed()) {
        List<string> _array = new List<string>();
        foreach (UVGWorkUnit _entry in ListWorkUnits) {
          _array.Add(_entry.ToString());
          }
        EditObj.fldWORKUNITS = _array.ToArray();
        }
      else
        EditObj.fldWORKUNITS = null;
      }

    public NotifyUICollection<UVGWorkUnit> ListWorkUnits { get { return m_listWorkUnits; } }
    }
  }
