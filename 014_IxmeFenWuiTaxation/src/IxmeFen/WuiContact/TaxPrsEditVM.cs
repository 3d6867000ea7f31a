/*
 * Person edit view model that also knows which tax persons (TaxPrsData) reference the person's
 * location assignments through keyLOCASSIGN. SetTaxPrsList stores that list and rebuilds
 * TaxLoc_List with the assigned locations that no tax person uses yet. GetLocTaxPrsData is the
 * shared lookup behind the status text and behind blocking the deletion of locations in use.
 */
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiContact
{
    public class TaxPrsEditVM : AdrPrsEditVM
    {
        TaxPrsData[] TaxPrsList { get; set; }

        public TaxPrsEditVM()
        {
            this.vrtHIDE_DETAILS = true;
        }

        public void SetTaxPrsList(TaxPrsData[] taxPrsList)
        {
            // This is a reference comparison, and the refresh runs even when the same array is
            // passed again.
            if (this.TaxPrsList != taxPrsList)
                this.TaxPrsList = taxPrsList;
            this.RefreshTaxLocList();
            // When every location is taken, or none exist, a new location is started so one is
            // available.
            if (this.TaxLoc_List.Count == 0)
                this.ExeItemLOCNewCmd(null);
        }

        NotifyUICollection<AdrLocAssign> m_TaxLoc_List = new NotifyUICollection<AdrLocAssign>(false);
        public NotifyUICollection<AdrLocAssign> TaxLoc_List
        {
            get { return m_TaxLoc_List ??= new NotifyUICollection<AdrLocAssign>(false); }
        }

        // Locations that are assigned and are not in tax person list
        internal void RefreshTaxLocList()
        {
            // BeginUpdate/EndUpdate batch the clear-and-refill into one change notification.
            this.TaxLoc_List.BeginUpdate();
            this.TaxLoc_List.Clear();
            AdrLocAssign locItem = null;
            // When LOCAssign_List is null, the lifted comparison is false and the loop is skipped.
            for (int i = 0; i < this.LOCAssign_List?.Count; i++)
            {
                locItem = this.LOCAssign_List[i].EditObj;
                if (this.GetLocTaxPrsData(locItem) == null)
                    this.TaxLoc_List.Add(locItem);
            }
            this.TaxLoc_List.EndUpdate();
        }

        public TaxPrsData GetLocTaxPrsData(AdrLocAssign adrLocAssign)
        {
            if (this.TaxPrsList?.Length > 0)
            {
                // Keys of zero or less never match, so such locations count as free.
                if (adrLocAssign?.RecKEY > 0)
                {
                    // If several tax persons share a key, only the first is returned.
                    return this.TaxPrsList.Where(x => x.keyLOCASSIGN == adrLocAssign.RecKEY).FirstOrDefault();
                }
            }
            return null;
        }

        public string GetLocUsedText(AdrLocAssign adrLocAssign)
        {
            string strResult = "verfügbar";
            var taxLocVM = this.GetLocTaxPrsData(adrLocAssign); 
            // The status text shows the canton of the tax person using the location, otherwise the
            // free text.
            if (taxLocVM != null && taxLocVM is { })
            {
                strResult = $"STE [{taxLocVM.fldTAXCANTON}]";
            }
            return strResult;
        }

        /// <summary>
        /// Delete Location in list
        /// </summary>
        protected override void ExeItemLOCDelCmd(object param)
        {
            if (param is AdrLocAssign_VM locVM)
            {
                // Only AdrLocAssign_VM parameters are checked. Anything else goes straight to the
                // base deletion.
                var taxLocVM = this.GetLocTaxPrsData(locVM.EditObj); // Check for deletable
                if (taxLocVM != null)
                {
                    DxDialog.ShowInformation($"Entfernen nicht möglich, wird in STE [{taxLocVM.fldTAXCANTON}] verwendet");
                    // Returning here skips the base deletion, so a location in use stays assigned.
                    return;
                }                
            }

            // OK 
            base.ExeItemLOCDelCmd(param);
        }

        protected override bool CanItemLOCDelCmd(object param)
        {
            return base.CanItemLOCDelCmd(param);
        }
    }
}
