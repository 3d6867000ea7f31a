/*
 * Edit view model for a SalUvzData record that mirrors the record's fldCATEGORIES string array as
 * an editable collection of UVZCategory items. InitVMDataAsync registers a lock for cross-thread
 * access to that collection and maps the address fields. SetEditValue refills the collection from
 * the record, and StoreArrayData writes it back as strings, or null. The add and delete commands
 * work only while UseCategories is set, and each change re-raises AllowCategories.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary
  {
  public class SalUvzEdit_VM : ViewModelSalEdit<SalUvzData>
    {
    public VMCommand? ContactNewCmd { get; private set; }
    public VMCommand? CategoryNewCmd { get; private set; }
    public VMCommand? CategoryDelCmd { get; private set; }
    /// <summary>
    /// Lock object handed to BindingOperations.EnableCollectionSynchronization so WPF bindings can
    /// reach ListCategories under it.
    /// </summary>
    private object m_lockListCategories = new object();
    private NotifyUICollection<UVZCategory> m_listCategories = new NotifyUICollection<UVZCategory>(false);
    private bool m_useCategories;

    public SalUvzEdit_VM()
      : base()
      {
      ContactNewCmd = new VMCommand(ExeContactNewCmd, CanContactNewCmd);
      CategoryNewCmd = new VMCommand(ExeCategoryNewCmd, CanCategoryNewCmd);
      CategoryDelCmd = new VMCommand(ExeCategoryDelCmd, CanCategoryDelCmd);
      }

    public override async Task<bool> InitVMDataAsync() {
      bool _needInit = await base.InitVMDataAsync();
      if (_needInit) {
        BindingOperations.EnableCollectionSynchronization(ListCategories, m_lockListCategories);
        object[] _keyADRPRS = new object[] { AdrPrsData.EField.vrtDISPLAYNAME, AdrPrsData.EField.vrtADRLOC_CITY };
        object[] _thisKEYADRPRS = new object[] { SalUvzData.EField.vrtADRPRS_NAME, SalUvzData.EField.vrtADRPRS_LOC1 };
        await AdrPrsBinder.InitFields(idxKeyAdr: 0, newKeyAdr: _keyADRPRS, newThisKeyAdr: _thisKEYADRPRS);
        }
      return _needInit;
      }

    public override void SetEditValue(SalUvzData? newValue) {
      // The batch update runs until EndUpdate below, so the clear and refill reach the UI
      // together.
      ListCategories.BeginUpdate(false);
      ListCategories.Clear();
      base.SetEditValue(newValue);

      if (EditObj != null) {
        AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
        // Reset after SetRelationTo so the loaded record starts out unchanged.
        EditObj.IsDirty = false;
        if (EditObj.fldCATEGORIES.IsUsed( )) {
          // Each stored string goes through the UVZCategory string constructor, the inverse of the
          // ToString used in StoreArrayData.
          foreach (string _item in EditObj.fldCATEGORIES) {
            ListCategories.Add(new UVZCategory(_item));
            }
          }
        }
      // The backing field is written directly and UseCategories is raised by hand, so the
      // notification fires even when the value did not change.
      m_useCategories = ListCategories.IsUsed();
      RaisePropChanged(nameof(UseCategories));
      RaisePropChanged(nameof(AllowCategories));
      ListCategories.EndUpdate();
      StoreArrayEdits(false);
      }

    public override void StoreArrayData()
      {
      // When the collection is not in use, the field becomes null rather than an empty array.
      if (ListCategories.IsUsed()) {
        List<string> _array = new List<string>();
        foreach (UVZCategory _entry in ListCategories) {
          _array.Add(_entry.ToString());
          }
        EditObj.fldCATEGORIES = _array.ToArray();
        }
      else
        EditObj.fldCATEGORIES = null;
      }

    public NotifyUICollection<UVZCategory> ListCategories { get { return m_listCategories; } }

    public bool UseCategories
      {
      get { return m_useCategories; }
      set { SetPropChanged(ref m_useCategories, value); }
      }

    /// <summary>
    /// True only while ListCategories.IsUsed() is false, so it is re-raised after each add or
    /// delete.
    /// </summary>
    public bool AllowCategories { get { return !ListCategories.IsUsed(); } }

    private void ExeCategoryNewCmd(object? param) {
      // Collects the indexes already taken so IntegerExt.GetFirstUnusedIndex can choose the index
      // of the new category.
      int[] _allocated = (from itm in ListCategories select itm.Index).ToArray();
      int _nextIndex = IntegerExt.GetFirstUnusedIndex(_allocated);
      ListCategories.Add(new UVZCategory(_nextIndex));
      RaisePropChanged(nameof(AllowCategories));
      }

    private bool CanCategoryNewCmd(object? param) => UseCategories;

    private void ExeCategoryDelCmd(object? param) {
      // Removes the current item of the shared default view; if nothing is current, the list is
      // left unchanged.
      ICollectionView _list = CollectionViewSource.GetDefaultView(ListCategories);
      if ((_list != null) && (_list.CurrentItem != null)) {
        ListCategories.Remove((UVZCategory)_list.CurrentItem);
        RaisePropChanged(nameof(AllowCategories));
        }
      }

    private bool CanCategoryDelCmd(object? param)
      {
      // Enabled only when categories are in use and the default view has a current item.
      bool _enabled = UseCategories;
      if (_enabled) {
        ICollectionView _list = CollectionViewSource.GetDefaultView(ListCategories);
        _enabled = (_list != null) && (_list.CurrentItem != null);
        }
      return _enabled;
      }
    }
  }
