/*
 * Edits one SalFakData record, holding its sub-numbers and age tables as grid rows built from the
 * record's string arrays and written back by StoreArrayData. SetEditValue loads the record, links
 * the contact binder and fills both lists. A record with no stored age tables receives the tables
 * looked up for the salary year and its canton. Sub-numbers have a Use flag and new/delete
 * commands, while the age-table list has no commands of its own.
 */
namespace IxmeFen.WuiSalary
{
    using System.Threading.Tasks;

    using IxmeFen.Mvvm;
    using IxmeFen.List;
    using IxmeFen.Model;
    using IxmeFen.Defines;

    public class SalFakEdit_VM : ViewModelSalEdit<SalFakData>
    {
        #region ===== Members ==============================================================

        private NotifyUICollection<SubNumber> m_listSubNumbers =
            new NotifyUICollection<SubNumber>();
        private bool m_useSubNumbers = false;

        /// <summary>
        /// Age-table rows. They have no Use flag, so the list is filled whenever a record is
        /// loaded.
        /// </summary>
        private NotifyUICollection<FAKAgeTable> m_listAgeTables =
            new NotifyUICollection<FAKAgeTable>();

        #endregion

        #region ===== Constructors =========================================================

        /// <summary>
        /// Builds the contact and sub-number commands. The age-table list gets none.
        /// </summary>
        public SalFakEdit_VM()
        {
            ContactNewCmd = new VMCommand((param) => ExeContactNewCmd(param),
                                            canExec: (param) => CanContactNewCmd(param));

            NumberNewCmd = new VMCommand((param) => ExeNumberNewCmd(param),
                                            canExec: (param) => CanNumberNewCmd(param));
            NumberDelCmd = new VMCommand((param) => ExeNumberDelCmd(param),
                                            canExec: (param) => CanNumberDelCmd(param));
        }

        #endregion

        #region ===== Contacts =============================================================

        public VMCommand ContactNewCmd { get; private set; }
        #endregion

        #region ===== Init VM-Data =========================================================

        /// <summary>
        /// Configures the contact binder only when the base initialisation reports it was needed,
        /// and returns that result unchanged.
        /// </summary>
        public override async Task<bool> InitVMDataAsync()
        {
            // !!! Important !!!
            // --> Init ADR for itself, but not for other object that bind itself.

            bool _needInit = await base.InitVMDataAsync();
            if (_needInit)
            {
                object[] showFields =
                    [   SalFakData.EField.vrtADRPRS_NAME,
                        SalFakData.EField.vrtADRPRS_LOC1];

                object[] displayFields =
                    [   AdrPrsData.EField.vrtDISPLAYNAME,
                        AdrPrsData.EField.vrtADRLOC_CITY];

                await AdrPrsBinder.InitFields(0, displayFields, showFields);
            }

            return _needInit;
        }

        #endregion

        #region ===== SalFak-Data ==========================================================

        /// <summary>
        /// Both lists are emptied inside open update batches before the base loads the record, so a
        /// null record leaves them empty.
        /// </summary>
        public override void SetEditValue(SalFakData? newValue)
        {
            ListSubNumbers.BeginUpdate();
            ListSubNumbers.Clear();

            ListAgeTables.BeginUpdate();
            ListAgeTables.Clear();

            base.SetEditValue(newValue);

            if (EditObj != null)
            {
                // Setup ADR-Binder.
                AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
                // Resets the dirty flag after the binder link, so loading does not count as an
                // edit.
                EditObj.IsDirty = false;

                // Fill Sub-Numbers.
                if (EditObj.fldSUBNUMBERS.IsUsed())
                {
                    foreach (string txtNumber in EditObj.fldSUBNUMBERS)
                    {
                        ListSubNumbers.Add(new SubNumber(txtNumber));
                    };
                };

                // Fill AgeTables.
                if (EditObj.fldAGETABLES.IsUsed())
                {
                    // Each stored string is parsed into one FAKAgeTable row, in stored order.
                    foreach (string txtAgeTable in EditObj.fldAGETABLES)
                    {
                        ListAgeTables.Add(new FAKAgeTable(txtAgeTable));
                    };
                }
                else
                {
                    // A record without stored age tables gets the tables for the current salary
                    // year and the record's canton; they go into the record as loaded values (no
                    // change) at the end of this method.
                    foreach (FAKAgeTable item in FAKAgeTable.GetAgeTables(Globals.Salary.SalaryYear, EditObj.fldCANTON))
                    {
                        ListAgeTables.Add(item);
                    };
                };
            };

            // The flag goes through its property so bindings are notified. AllowSubNumbers is
            // computed, so its change is raised by hand.
            UseSubNumbers = ListSubNumbers.IsUsed();
            RaisePropChanged(nameof(AllowSubNumbers));

            ListSubNumbers.EndUpdate();
            ListAgeTables.EndUpdate();
            StoreArrayEdits(false);
        }

        // --> Save in Array Model.
        public override void StoreArrayData()
        {
            // Sub-Numbers.
            if (ListSubNumbers.IsUsed())
            {
                // Expects a loaded edit record. Rows are written as their ToString texts in list
                // order, and an unused list stores null instead of an empty array.
                List<string> lstTxt = new List<string>();

                foreach (SubNumber item in ListSubNumbers)
                {
                    lstTxt.Add(item.ToString());
                };

                EditObj.fldSUBNUMBERS = lstTxt.ToArray();
            }
            else
            {
                EditObj.fldSUBNUMBERS = null;
            };

            // AgeTables.
            if (ListAgeTables.IsUsed())
            {
                // Age-table rows are written the same way, including any defaults added on load. A
                // record that had no tables therefore stores the looked-up ones here.
                List<string> lstTxt = new List<string>();

                foreach (FAKAgeTable item in ListAgeTables)
                {
                    lstTxt.Add(item.ToString());
                };

                EditObj.fldAGETABLES = lstTxt.ToArray();
            }
            else
            {
                EditObj.fldAGETABLES = null;
            };
        }
        #endregion

        #region ===== Sub-Numbers ==========================================================

        public NotifyUICollection<SubNumber> ListSubNumbers => m_listSubNumbers;

        public bool UseSubNumbers
        {
            get { return m_useSubNumbers; }
            set { SetPropChanged(ref m_useSubNumbers, value); }
        }

        /// <summary>
        /// True only while the list is not in use. It is raised by hand after each change.
        /// </summary>
        public bool AllowSubNumbers => !m_listSubNumbers.IsUsed();

        public VMCommand NumberNewCmd { get; private set; }
        public VMCommand NumberDelCmd { get; private set; }

        void ExeNumberNewCmd(object? param)
        {
            // Takes the new row's index from GetFirstUnusedIndex over the indices already present,
            // then announces AllowSubNumbers.
            int[] arrIdxUsed = ListSubNumbers.Select(itm => itm.Index).ToArray();
            int newIndex = arrIdxUsed.GetFirstUnusedIndex();
            ListSubNumbers.Add(new SubNumber(newIndex));
            RaisePropChanged(nameof(AllowSubNumbers));
        }

        bool CanNumberNewCmd(object? param)
        {
            // New rows can be added only while the sub-number flag is on.
            return UseSubNumbers;
        }

        void ExeNumberDelCmd(object? param)
        {
            // Deletes the CurrentItem of the collection's default WPF view. With no current item,
            // nothing happens.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListSubNumbers);
            if ((view != null) && (view.CurrentItem != null))
            {
                ListSubNumbers.Remove((SubNumber)view.CurrentItem);
                RaisePropChanged(nameof(AllowSubNumbers));
            };
        }

        bool CanNumberDelCmd(object? param)
        {
            // Delete requires the flag and a current item in the default view.
            bool canDelete = UseSubNumbers;
            if (canDelete)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListSubNumbers);
                canDelete = (view != null) && (view.CurrentItem != null);
            };

            return canDelete;
        }
        #endregion

        #region ===== AgeTables ============================================================

        /// <summary>
        /// Exposes the age-table rows for binding. No command here adds or removes rows.
        /// </summary>
        public NotifyUICollection<FAKAgeTable> ListAgeTables => m_listAgeTables;
        #endregion
    }
}
