/*
 * Edits one SalKvgData record whose categories are held as grid rows parsed from fldCATEGORIES and
 * written back by StoreArrayData using each row's ToString. The contact and category commands are
 * created in InitVMDataAsync rather than the constructor, and only when the base reports that
 * initialisation is needed. SetEditValue loads the record, links the contact binder and derives
 * the Use flag from whether any category rows were read.
 */
namespace IxmeFen.WuiSalary
{
    using System.Threading.Tasks;

    using IxmeFen.Mvvm;
    using IxmeFen.List;
    using IxmeFen.Model;

    public class SalKvgEdit_VM : ViewModelSalEdit<SalKvgData>
    {
        #region ===== Members ==============================================================

        private NotifyUICollection<KVGCategory> m_listCategories =
            new NotifyUICollection<KVGCategory>();
        private object m_lockListCategories = new object();

        private bool m_useCategories = false;

        #endregion

        #region ===== Contacts =============================================================

        /// <summary>
        /// Stays null until InitVMDataAsync builds it, as do both category commands.
        /// </summary>
        public VMCommand ContactNewCmd { get; private set; }
        #endregion

        #region ===== Init VM-Data =========================================================

        /// <summary>
        /// Builds the commands and configures the contact binder only when the base initialisation
        /// reports it is needed. A call that returns false creates no commands.
        /// </summary>
        public override async Task<bool> InitVMDataAsync()
        {
            // !!! Important !!!
            // --> Init ADR for itself, but not for other object that bind itself.

            bool _needInit = await base.InitVMDataAsync();
            if (_needInit)
            {
                ContactNewCmd = new VMCommand((param) => ExeContactNewCmd(param),
                                                canExec: (param) => CanContactNewCmd(param));

                CategoryNewCmd = new VMCommand((param) => ExeCategoryNewCmd(param),
                                                canExec: (param) => CanCategoryNewCmd(param));
                CategoryDelCmd = new VMCommand((param) => ExeCategoryDelCmd(param),
                                                canExec: (param) => CanCategoryDelCmd(param));

                object[] showFields =
                    [   SalKvgData.EField.vrtADRPRS_NAME,
                        SalKvgData.EField.vrtADRPRS_LOC1];

                object[] displayFields =
                    [   AdrPrsData.EField.vrtDISPLAYNAME,
                        AdrPrsData.EField.vrtADRLOC_CITY];

                await AdrPrsBinder.InitFields(0, displayFields, showFields);
            }

            return _needInit;
        }

        #endregion

        #region ===== SalKvg-Data ==========================================================

        /// <summary>
        /// Empties the category list inside an open update batch before the base loads the record,
        /// so a null record leaves no rows.
        /// </summary>
        public override void SetEditValue(SalKvgData? newValue)
        {
            ListCategories.BeginUpdate();
            ListCategories.Clear();

            base.SetEditValue(newValue);

            if (EditObj != null)
            {
                // Setup ADR-Binder.
                AdrPrsBinder.SetRelationTo(EditObj.keyADRPRS, EditObj);
                // Resets the dirty flag after the binder link, so loading does not read as an
                // edit.
                EditObj.IsDirty = false;

                // Fill Categories.
                if (EditObj.fldCATEGORIES.IsUsed())
                {
                    // Each stored string becomes one KVGCategory row, in stored order.
                    foreach (string txtCategory in EditObj.fldCATEGORIES)
                    {
                        ListCategories.Add(new KVGCategory(txtCategory));
                    };
                };
            };

            // Sets the field rather than the property and raises both notifications by hand. The
            // flag is on when at least one category was read.
            m_useCategories = m_listCategories.Count > 0;
            RaisePropChanged(nameof(UseCategories));
            RaisePropChanged(nameof(AllowCategories));

            ListCategories.EndUpdate();
            StoreArrayEdits(false);
        }

        // --> Save in Array Model.
        public override void StoreArrayData()
        {
            // Categories.
            if (ListCategories.IsUsed())
            {
                // Expects a loaded record. Rows are written as their ToString texts, and an unused
                // list stores null rather than an empty array.
                List<string> lstTxt = new List<string>();

                foreach (KVGCategory item in ListCategories)
                {
                    lstTxt.Add(item.ToString());
                };

                EditObj.fldCATEGORIES = lstTxt.ToArray();
            }
            else
            {
                EditObj.fldCATEGORIES = null;
            };
        }
        #endregion

        #region ===== Categories ===========================================================

        public NotifyUICollection<KVGCategory> ListCategories => m_listCategories;

        public bool UseCategories
        {
            get { return m_useCategories; }
            set { SetPropChanged(ref m_useCategories, value); }
        }

        /// <summary>
        /// True only while no category rows are in use. It is computed, so each change is raised by
        /// hand.
        /// </summary>
        public bool AllowCategories => !m_listCategories.IsUsed();

        public VMCommand CategoryNewCmd { get; private set; }
        public VMCommand CategoryDelCmd { get; private set; }

        void ExeCategoryNewCmd(object? param)
        {
            // Takes the new row's index from GetFirstUnusedIndex over the indices already present.
            int[] arrIdxUsed = ListCategories.Select(itm => itm.Index).ToArray();
            int newIndex = arrIdxUsed.GetFirstUnusedIndex();
            ListCategories.Add(new KVGCategory(newIndex));
            RaisePropChanged(nameof(AllowCategories));
        }

        bool CanCategoryNewCmd(object? param)
        {
            // New rows can be added only while the category flag is on.
            return UseCategories;
        }

        void ExeCategoryDelCmd(object? param)
        {
            // Deletes the CurrentItem of the collection's default WPF view. With no current item,
            // nothing is removed.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListCategories);
            if ((view != null) && (view.CurrentItem != null))
            {
                ListCategories.Remove((KVGCategory)view.CurrentItem);
                RaisePropChanged(nameof(AllowCategories));
            };
        }

        bool CanCategoryDelCmd(object? param)
        {
            // Delete requires the flag and a current item in the default view.
            bool canDelete = UseCategories;
            if (canDelete)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(ListCategories);
                canDelete = (view != null) && (view.CurrentItem != null);
            };

            return canDelete;
        }
        #endregion
    }
}
