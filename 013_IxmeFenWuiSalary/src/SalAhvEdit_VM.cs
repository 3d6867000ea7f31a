/*
 * Edit view model for SalAhvData records that links each record to an address person and edits its
 * sub-numbers as a list. SetEditValue clears ListSubNumbers and refills it from fldSUBNUMBERS, and
 * StoreArrayData writes the list back as strings, or null when the list is not used. The add and
 * delete commands are enabled only while UseSubNumbers is set, and every change to the list raises
 * the AllowSubNumbers change notice, since that property is derived from the list.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using IxmeFen.List;

namespace IxmeFen.WuiSalary
{
    public partial class SalAhvEdit_VM : ViewModelSalEdit<SalAhvData>
    {
        public VMCommand     ContactNewCmd { get; private set; }
        public VMCommand      NumberNewCmd { get; private set; }
        public VMCommand      NumberDelCmd { get; private set; }
        private NotifyUICollection<SubNumber> m_listSubNumbers = null;
        /// <summary>
        /// Created on first read, so callers never see null.
        /// </summary>
        public NotifyUICollection<SubNumber> ListSubNumbers { get { return m_listSubNumbers ?? (m_listSubNumbers = new NotifyUICollection<SubNumber>(false)); } }
        public bool AllowSubNumbers { get { return !ListSubNumbers.IsUsed(); } }
        private bool m_useSubNumbers = false;
        public bool UseSubNumbers { get { return m_useSubNumbers;  } set { SetPropChanged(ref m_useSubNumbers, value); } }

        // --------------------------------------------------------------------
        // Constructor and commands
        // --------------------------------------------------------------------

        public SalAhvEdit_VM()
        {
            ContactNewCmd = new VMCommand(ExeContactNewCmd, CanContactNewCmd);
            NumberNewCmd = new VMCommand(ExeNumberNewCmd, CanNumberNewCmd);
            NumberDelCmd = new VMCommand(ExeNumberDelCmd, CanNumberDelCmd);
        }

        public override async Task<bool> InitVMDataAsync()
        {
            // The binder fields are set up only when the base reports that initialization is
            // needed, and that result is passed on unchanged.
            bool needInit = await base.InitVMDataAsync();
            if (needInit)
            {
                object[] newFields =
                {
                    AdrPrsData.EField.vrtDISPLAYNAME, AdrPrsData.EField.vrtADRLOC_CITY,
                };
                object[] addFields =
                {
                    SalAhvData.EField.vrtADRPRS_NAME, SalAhvData.EField.vrtADRPRS_LOC1
                };
                await AdrPrsBinder.InitFields(0, newFields, addFields);
            }
            return needInit;
        }

        public override void SetEditValue(SalAhvData newValue)
        {
            // The old entries are cleared before the base takes the new value, so entries from the
            // previous record never mix with the new one.
            ListSubNumbers.BeginUpdate();
            ListSubNumbers.Clear();

            base.SetEditValue(newValue);

            if (EditObj != null)
            {
                // IsDirty is reset after the relation is set, so linking the address person does
                // not count as a user edit.
                AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
                EditObj.IsDirty = false;

                if (EditObj.fldSUBNUMBERS.IsUsed())
                {
                    foreach (string part in EditObj.fldSUBNUMBERS)
                    {
                        ListSubNumbers.Add(new SubNumber(part));
                    }
                }
            }
            // The check box follows the loaded data; a record whose fldSUBNUMBERS holds three
            // parts yields three entries, and UseSubNumbers becomes true.
            UseSubNumbers = ListSubNumbers.Count > 0;
            RaisePropChanged(@"AllowSubNumbers");
            ListSubNumbers.EndUpdate();
            StoreArrayEdits(false);
        }//endmethod

        public override void StoreArrayData()
        {
            if (ListSubNumbers.IsUsed())
            {
                List<string> parts = new List<string>();
                // Each entry is stored through its ToString, the same string form that
                // SubNumber(string) reads back in SetEditValue.
                foreach (SubNumber number in ListSubNumbers)
                {
                    parts.Add(number.ToString());
                }
                EditObj.fldSUBNUMBERS = parts.ToArray();
            }
            else
            {
                EditObj.fldSUBNUMBERS = null;
            }
        }

        private void ExeNumberNewCmd(object param)
        {
            // The new entry takes the first index not used by the existing entries, so indices
            // freed by deletions can be reused.
            int newIndex = ListSubNumbers
                .Select(itm => itm.Index)
                .ToArray()
                .GetFirstUnusedIndex();
            ListSubNumbers.Add(new SubNumber(newIndex));
            RaisePropChanged(@"AllowSubNumbers");
        }
        private bool CanNumberNewCmd(object param)
        {
            return UseSubNumbers;
        }

        private void ExeNumberDelCmd(object param)
        {
            // Deletion acts on the current item of the default collection view, which is the same
            // item the enable check reads.
            var lstView = CollectionViewSource.GetDefaultView(ListSubNumbers);
            if (lstView != null && lstView.CurrentItem != null)
            {
                ListSubNumbers.Remove((SubNumber)lstView.CurrentItem);
                RaisePropChanged(@"AllowSubNumbers");
            }
        }
        private bool CanNumberDelCmd(object param)
        {
            // Deletion is allowed only when sub-numbers are in use and the view has a current
            // item.
            bool isValid = UseSubNumbers;
            if (isValid)
            {
                var lstView = CollectionViewSource.GetDefaultView(ListSubNumbers);
                isValid = lstView != null && lstView.CurrentItem != null;
            }
            return isValid;
        }
    }//endclass
}//endnamespace
