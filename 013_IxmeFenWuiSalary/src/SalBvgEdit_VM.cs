/*
 * Edits one SalBvgData record through three grids of sub-numbers, categories and age tables, each
 * with a Use flag, a computed Allow flag and new/delete commands. SetEditValue loads the record,
 * links the contact binder and parses each stored string array into list rows. StoreArrayData
 * later turns the lists back into string arrays on the same record. Loading and saving must stay
 * in step, because each row is built from its stored text and written back with ToString.
 * InitVMDataAsync sets up the contact fields, and each delete command acts on the current item of
 * its list's default collection view.
 */
namespace IxmeFen.WuiSalary
{
    using System.Threading.Tasks;

    using IxmeFen.Mvvm;
    using IxmeFen.List;
    using IxmeFen.Model;
    using IxmeFen.Defines;

    public class SalBvgEdit_VM : ViewModelSalEdit<SalBvgData>
    {
        #region ===== Members ==============================================================

        /// <summary>
        /// Sub-number rows. SetEditValue refills them from fldSUBNUMBERS, and StoreArrayData writes
        /// them back there.
        /// </summary>
        private NotifyUICollection<SubNumber> m_listSubNumbers =
            new NotifyUICollection<SubNumber>();
        /// <summary>
        /// Backs UseSubNumbers, which gates both sub-number commands.
        /// </summary>
        private bool m_useSubNumbers = false;

        private NotifyUICollection<BVGCategory> m_listCategories =
            new NotifyUICollection<BVGCategory>();
        /// <summary>
        /// Backs UseCategories, which gates both category commands.
        /// </summary>
        private bool m_useCategories = false;

        private NotifyUICollection<BVGAgeTable> m_listAgeTables =
            new NotifyUICollection<BVGAgeTable>();
        /// <summary>
        /// Backs UseAgeTables. SetEditValue writes this field directly so that the property
        /// setter's reset of the list is not run.
        /// </summary>
        private bool m_useAgeTables = false;

        #endregion

        #region ===== Constructors =========================================================

        public SalBvgEdit_VM()
        {
            // Each command pairs its action with a can-execute check. The delete checks also
            // require a current item in the list's default view.
            ContactNewCmd = new VMCommand((param) => ExeContactNewCmd(param),
                                            canExec: (param) => CanContactNewCmd(param));

            NumberNewCmd = new VMCommand((param) => ExeNumberNewCmd(param),
                                            canExec: (param) => CanNumberNewCmd(param));
            NumberDelCmd = new VMCommand((param) => ExeNumberDelCmd(param),
                                            canExec: (param) => CanNumberDelCmd(param));

            CategoryNewCmd = new VMCommand((param) => ExeCategoryNewCmd(param),
                                            canExec: (param) => CanCategoryNewCmd(param));
            CategoryDelCmd = new VMCommand((param) => ExeCategoryDelCmd(param),
                                            canExec: (param) => CanCategoryDelCmd(param));

            AgeTableNewCmd = new VMCommand((param) => ExeAgeTableNewCmd(param),
                                            canExec: (param) => CanAgeTableNewCmd(param));
            AgeTableDelCmd = new VMCommand((param) => ExeAgeTableDelCmd(param),
                                            canExec: (param) => CanAgeTableDelCmd(param));
        }

        #endregion

        #region ===== Contacts =============================================================

        public VMCommand ContactNewCmd { get; private set; }
        #endregion

        #region ===== Init VM-Data =========================================================

        /// <summary>
        /// Runs the base initialisation first and configures the contact binder only when the base
        /// reports that initialisation was needed. The base result is returned unchanged.
        /// </summary>
        public override async Task<bool> InitVMDataAsync()
        {
            // !!! Important !!!
            // --> Init ADR for itself, but not for other object that bind itself.

            bool _needInit = await base.InitVMDataAsync();
            if (_needInit)
            {
                // Record fields that show the linked contact's name and place.
                object[] showFields =
                    [   SalBvgData.EField.vrtADRPRS_NAME,
                        SalBvgData.EField.vrtADRPRS_LOC1];

                // Contact fields read from the linked AdrPrsData, given in the same order as
                // showFields: display name, then city.
                object[] displayFields =
                    [   AdrPrsData.EField.vrtDISPLAYNAME,
                        AdrPrsData.EField.vrtADRLOC_CITY];

                await AdrPrsBinder.InitFields(0, displayFields, showFields);
            }

            return _needInit;
        }

        #endregion

        #region ===== SalBvg-Data ==========================================================

        /// <summary>
        /// Opens an update batch on all three lists and empties them before the base call loads the
        /// new record, so a null record leaves them empty. The batches close only after the rows
        /// and flags are set.
        /// </summary>
        public override void SetEditValue(SalBvgData? newValue)
        {
            ListSubNumbers.BeginUpdate();
            ListSubNumbers.Clear();

            ListCategories.BeginUpdate();
            ListCategories.Clear();

            ListAgeTables.BeginUpdate();
            ListAgeTables.Clear();

            base.SetEditValue(newValue);

            if (EditObj != null)
            {
                // Setup ADR-Binder.
                AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
                // Clears the dirty flag after the binder is linked, so loading a record does not
                // read as an edit.
                EditObj.IsDirty = false;

                // Fill Sub-Numbers.
                if (EditObj.fldSUBNUMBERS.IsUsed())
                {
                    // Each stored string becomes one row. For example, a record with three
                    // sub-number strings yields three SubNumber items in stored order.
                    foreach (string txtNumber in EditObj.fldSUBNUMBERS)
                    {
                        ListSubNumbers.Add(new SubNumber(txtNumber));
                    };
                };

                // Fill Categories.
                if (EditObj.fldCATEGORIES.IsUsed())
                {
                    foreach (string txtCategory in EditObj.fldCATEGORIES)
                    {
                        ListCategories.Add(new BVGCategory(txtCategory));
                    };
                };

                // Fill AgeTables.
                if (EditObj.fldAGETABLES.IsUsed())
                {
                    foreach (string txtAgeTable in EditObj.fldAGETABLES)
                    {
                        // Fills the backing field directly, which is the same collection that
                        // ListAgeTables returns.
                        m_listAgeTables.Add(new BVGAgeTable(txtAgeTable));
                    };
                };
            };

            // The flag follows the loaded data: on when at least one row was read, off otherwise.
            // AllowSubNumbers is computed, so its change is announced by hand.
            UseSubNumbers = ListSubNumbers.Count > 0;
            RaisePropChanged(nameof(AllowSubNumbers));

            UseCategories = ListCategories.IsUsed();
            RaisePropChanged(nameof(UseCategories));
            RaisePropChanged(nameof(AllowCategories));

            // Writes the field instead of calling UseAgeTables, whose setter would clear the rows
            // just loaded and replace them with the default table. Both notifications are
            // therefore raised by hand.
            m_useAgeTables = m_listAgeTables.Count > 0;
            RaisePropChanged(nameof(UseAgeTables));
            RaisePropChanged(nameof(AllowAgeTables));

            ListSubNumbers.EndUpdate();
            ListCategories.EndUpdate();
            ListAgeTables.EndUpdate();
            StoreArrayEdits(false);
        }

        // --> Save in Array Model.
        public override void StoreArrayData()
        {
            // Sub-Numbers.
            if (ListSubNumbers.IsUsed())
            {
                // Expects an edit record to be loaded, since EditObj is used without a check. Each
                // row's ToString text is collected in list order.
                List<string> lstTxt = new List<string>();

                foreach (SubNumber item in ListSubNumbers)
                {
                    lstTxt.Add(item.ToString());
                };

                EditObj.fldSUBNUMBERS = lstTxt.ToArray();
            }
            else
            {
                // A list that is not in use stores null rather than an empty array, and
                // SetEditValue loads no rows from such a field.
                EditObj.fldSUBNUMBERS = null;
            };

            // Categories.
            if (ListCategories.IsUsed())
            {
                // Same conversion as for sub-numbers, written to fldCATEGORIES.
                List<string> lstTxt = new List<string>();

                foreach (BVGCategory item in ListCategories)
                {
                    lstTxt.Add(item.ToString());
                };

                EditObj.fldCATEGORIES = lstTxt.ToArray();
            }
            else
            {
                EditObj.fldCATEGORIES = null;
            };

            // AgeTables.
            if (ListAgeTables.IsUsed())
            {
                // Same conversion again, written to fldAGETABLES.
                List<string> lstTxt = new List<string>();

                foreach (BVGAgeTable item in ListAgeTables)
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
            // SetPropChanged raises the change for bindings. Setting the flag leaves the list
            // itself untouched.
            set { SetPropChanged(ref m_useSubNumbers, value); }
        }

        /// <summary>
        /// True only while the list is not in use. Because it is computed rather than stored, each
        /// add, remove and reload raises its change explicitly.
        /// </summary>
        public bool AllowSubNumbers => !m_listSubNumbers.IsUsed();

        public VMCommand NumberNewCmd { get; private set; }
        public VMCommand NumberDelCmd { get; private set; }

        void ExeNumberNewCmd(object? param)
        {
            // Collects the indices of all current rows and passes them to GetFirstUnusedIndex. The
            // new row takes the index it returns, and then AllowSubNumbers is announced because
            // the list has changed.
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
            // The row to delete is the CurrentItem of the collection's default WPF view, which is
            // the position shared by bindings to this same collection. With no current item,
            // nothing is removed.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListSubNumbers);
            if ((view != null) && (view.CurrentItem != null))
            {
                ListSubNumbers.Remove((SubNumber)view.CurrentItem);
                RaisePropChanged(nameof(AllowSubNumbers));
            };
        }

        bool CanNumberDelCmd(object? param)
        {
            // Delete requires both the flag to be on and a current item in the default view.
            bool canDelete = UseSubNumbers;
            if (canDelete)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListSubNumbers);
                canDelete = (view != null) && (view.CurrentItem != null);
            };

            return canDelete;
        }
        #endregion

        #region ===== Categories ===========================================================

        public NotifyUICollection<BVGCategory> ListCategories => m_listCategories;

        public bool UseCategories
        {
            get { return m_useCategories; }
            set { SetPropChanged(ref m_useCategories, value); }
        }

        public bool AllowCategories => !m_listCategories.IsUsed();

        public VMCommand CategoryNewCmd { get; private set; }
        public VMCommand CategoryDelCmd { get; private set; }

        void ExeCategoryNewCmd(object? param)
        {
            // Same index scheme as for sub-numbers, applied to categories.
            int[] arrIdxUsed = ListCategories.Select(itm => itm.Index).ToArray();
            int newIndex = arrIdxUsed.GetFirstUnusedIndex();
            ListCategories.Add(new BVGCategory(newIndex));
            RaisePropChanged(nameof(AllowCategories));
        }

        bool CanCategoryNewCmd(object? param)
        {
            return UseCategories;
        }

        void ExeCategoryDelCmd(object? param)
        {
            // Removes the default view's current category, as for sub-numbers.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListCategories);
            if ((view != null) && (view.CurrentItem != null))
            {
                ListCategories.Remove((BVGCategory)view.CurrentItem);
                RaisePropChanged(nameof(AllowCategories));
            };
        }

        bool CanCategoryDelCmd(object? param)
        {
            // Delete requires the category flag and a current item.
            bool canDelete = UseCategories;
            if (canDelete)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListCategories);
                canDelete = (view != null) && (view.CurrentItem != null);
            };

            return canDelete;
        }
        #endregion

        #region ===== AgeTables ===========================================================

        public NotifyUICollection<BVGAgeTable> ListAgeTables => m_listAgeTables;

        public bool UseAgeTables
        {
            get { return m_useAgeTables; }
            set
            {
                // Every assignment, even of an unchanged value, clears the rows. Turning the flag
                // on replaces any edited rows with eight defaults, for example indices 0 and 1 for
                // male and female aged 25 to 34 with Val 7. Turning it off leaves the list empty.
                SetPropChanged(ref m_useAgeTables, value);

                ListAgeTables.BeginUpdate();
                ListAgeTables.Clear();

                if (m_useAgeTables)
                {
                    // Just some default values //
                    ListAgeTables.Add(new BVGAgeTable(0) { Sex = EPrsSex.Male, Age1 = 25, Age2 = 34, Val = 7 });
                    ListAgeTables.Add(new BVGAgeTable(1) { Sex = EPrsSex.Female, Age1 = 25, Age2 = 34, Val = 7 });

                    ListAgeTables.Add(new BVGAgeTable(2) { Sex = EPrsSex.Male, Age1 = 35, Age2 = 44, Val = 10 });
                    ListAgeTables.Add(new BVGAgeTable(3) { Sex = EPrsSex.Female, Age1 = 35, Age2 = 44, Val = 10 });

                    ListAgeTables.Add(new BVGAgeTable(4) { Sex = EPrsSex.Male, Age1 = 45, Age2 = 54, Val = 15 });
                    ListAgeTables.Add(new BVGAgeTable(5) { Sex = EPrsSex.Female, Age1 = 45, Age2 = 54, Val = 15 });

                    ListAgeTables.Add(new BVGAgeTable(6) { Sex = EPrsSex.Male, Age1 = 55, Age2 = 64, Val = 18 });
                    ListAgeTables.Add(new BVGAgeTable(7) { Sex = EPrsSex.Female, Age1 = 55, Age2 = 65, Val = 18 });
                };

                ListAgeTables.EndUpdate();
            }
        }

        /// <summary>
        /// As for the other lists, true only while no age-table rows are in use.
        /// </summary>
        public bool AllowAgeTables => !m_listAgeTables.IsUsed();

        public VMCommand AgeTableNewCmd { get; private set; }
        public VMCommand AgeTableDelCmd { get; private set; }

        void ExeAgeTableNewCmd(object? param)
        {
            // Adds one blank row with the index from GetFirstUnusedIndex. Unlike the UseAgeTables
            // setter, it keeps the existing rows.
            int[] arrIdxUsed = ListAgeTables.Select(itm => itm.Index).ToArray();
            int newIndex = arrIdxUsed.GetFirstUnusedIndex();
            ListAgeTables.Add(new BVGAgeTable(newIndex));
            RaisePropChanged(nameof(AllowAgeTables));
        }

        bool CanAgeTableNewCmd(object? param)
        {
            return UseAgeTables;
        }

        void ExeAgeTableDelCmd(object? param)
        {
            // Removes the default view's current age-table row, if there is one.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListAgeTables);
            if ((view != null) && (view.CurrentItem != null))
            {
                ListAgeTables.Remove((BVGAgeTable)view.CurrentItem);
                RaisePropChanged(nameof(AllowAgeTables));
            };
        }

        bool CanAgeTableDelCmd(object? param)
        {
            // Delete requires the age-table flag and a current item.
            bool canDelete = UseAgeTables;
            if (canDelete)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListAgeTables);
                canDelete = (view != null) && (view.CurrentItem != null);
            };

            return canDelete;
        }
        #endregion
    }
}
