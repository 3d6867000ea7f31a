/*
 * Edit view model for a SalQstData record that mirrors the record's fldSUBNUMBERS string array as
 * an editable collection of SubNumber items. SetEditValue refills that collection from the loaded
 * record and binds the address relation, and StoreArrayData writes the collection back as strings.
 * The add and delete commands change the collection only while UseSubNumbers is set.
 * AllowSubNumbers is re-raised after every change because it depends on the collection's contents.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary
  {
  public class SalQstEdit_VM : ViewModelSalEdit<SalQstData>
    {
    public VMCommand? ContactNewCmd { get; private set; }
    public VMCommand? NumberNewCmd { get; private set; }
    public VMCommand? NumberDelCmd { get; private set; }
    /// <summary>
    /// Working copy of the sub numbers; it is rebuilt on each SetEditValue and copied back to the
    /// record only by StoreArrayData.
    /// </summary>
    private NotifyUICollection<SubNumber> m_listSubNumbers = new NotifyUICollection<SubNumber>(false);
    private bool m_useSubNumbers;

    public SalQstEdit_VM()
      : base()
      {
      ContactNewCmd = new VMCommand(ExeContactNewCmd, CanContactNewCmd);
      NumberNewCmd = new VMCommand(ExeNumberNewCmd, CanNumberNewCmd);
      NumberDelCmd = new VMCommand(ExeNumberDelCmd, CanNumberDelCmd);
      }

    /// <summary>
    /// Runs only when the base reports initialization is needed; it maps the address display name
    /// and city onto this record's address name and location fields.
    /// </summary>
    public override async Task<bool> InitVMDataAsync() {
      bool _needInit = await base.InitVMDataAsync();
      if (_needInit) {
        object[] _keyADRPRS = new object[] { AdrPrsData.EField.vrtDISPLAYNAME, AdrPrsData.EField.vrtADRLOC_CITY };
        object[] _thisKEYADRPRS = new object[] { SalQstData.EField.vrtADRPRS_NAME, SalQstData.EField.vrtADRPRS_LOC1 };
        await AdrPrsBinder.InitFields(idxKeyAdr: 0, newKeyAdr: _keyADRPRS, newThisKeyAdr: _thisKEYADRPRS);
        }
      return _needInit;
      }

    public override void SetEditValue(SalQstData? newValue) {
      // The batch update runs until EndUpdate below, so the clear and refill reach the UI
      // together.
      ListSubNumbers.BeginUpdate(false);
      ListSubNumbers.Clear();
      base.SetEditValue(newValue);

      if (EditObj != null) {
        AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
        // Reset after SetRelationTo so a freshly loaded record starts out unchanged.
        EditObj.IsDirty = false;
        if (EditObj.fldSUBNUMBERS.IsUsed( )) {
          // Each stored string is parsed back by the SubNumber string constructor, matching the
          // ToString output written in StoreArrayData.
          foreach (string _item in EditObj.fldSUBNUMBERS) {
            ListSubNumbers.Add(new SubNumber(_item));
            }
          }
        }
      // Set through the property so listeners are notified; with no record the list stays empty
      // and the flag comes from that empty list.
      UseSubNumbers = ListSubNumbers.IsUsed();
      RaisePropChanged(nameof(AllowSubNumbers));
      ListSubNumbers.EndUpdate();
      StoreArrayEdits(false);
      }

    public override void StoreArrayData()
      {
      // When the collection is not in use, the field is written as null rather than as an empty
      // array.
      if (ListSubNumbers.IsUsed()) {
        List<string> _array = new List<string>();
        foreach (SubNumber _entry in ListSubNumbers) {
          _array.Add(_entry.ToString());
          }
        EditObj.fldSUBNUMBERS = _array.ToArray();
        }
      else
        EditObj.fldSUBNUMBERS = null;
      }

    public NotifyUICollection<SubNumber> ListSubNumbers { get { return m_listSubNumbers; } }

    public bool UseSubNumbers
      {
      get { return m_useSubNumbers; }
      set { SetPropChanged(ref m_useSubNumbers, value); }
      }

    /// <summary>
    /// True only while ListSubNumbers.IsUsed() is false, so it flips as entries are added or
    /// removed.
    /// </summary>
    public bool AllowSubNumbers { get { return !ListSubNumbers.IsUsed(); } }

    private void ExeNumberNewCmd(object? param) {
      // Collects the indexes already taken so IntegerExt.GetFirstUnusedIndex can choose the index
      // of the new entry.
      int[] _allocated = (from itm in ListSubNumbers select itm.Index).ToArray();
      int _nextIndex = IntegerExt.GetFirstUnusedIndex(_allocated);
      ListSubNumbers.Add(new SubNumber(_nextIndex));
      RaisePropChanged(nameof(AllowSubNumbers));
      }

    private bool CanNumberNewCmd(object? param) => UseSubNumbers;

    private void ExeNumberDelCmd(object? param) {
      // Deletes the current item of the default view that bound controls share; if nothing is
      // current, nothing happens.
      ICollectionView _list = CollectionViewSource.GetDefaultView(ListSubNumbers);
      if ((_list != null) && (_list.CurrentItem != null)) {
        ListSubNumbers.Remove((SubNumber)_list.CurrentItem);
        RaisePropChanged(nameof(AllowSubNumbers));
        }
      }

    private bool CanNumberDelCmd(object? param)
      {
      // Enabled only when sub numbers are in use and the default view has a current item to
      // delete.
      bool _enabled = UseSubNumbers;
      if (_enabled) {
        ICollectionView _list = CollectionViewSource.GetDefaultView(ListSubNumbers);
        _enabled = (_list != null) && (_list.CurrentItem != null);
        }
      return _enabled;
      }
    }
  }
