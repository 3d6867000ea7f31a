using IxmeFen.Mvvm;
using IxmeFen.Defines;
using IxmeFen.WpfTax;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiTaxation
{
    public partial class FrmViewVM
    {
        /// <summary>
        /// The annex list of a return: one item per annex (each ETaxZHAnnex value once, under its
        /// first declared name), checked by RefreshAnnexList against the annexes the user's documents carry.
        /// </summary>
        void BuildTaxAnnexList()
        {
            foreach (var annexItem in EnumItem.ExtractItems(typeof(ETaxZHAnnex), ignoreZero: true, useLocalization: false, ignoreName: false))
            {
                TaxData.TaxAnnexList.Add(new TaxAnnexItem(TaxData, (ETaxZHAnnex)annexItem.ItemVal, annexItem.ItemName));
            }
        }
    }

    /// <summary>
    /// An annex of the return: listed (ExpViewVM's annex filter) once a user document carries it.
    /// Nothing in the tree marks an annex as required (ETaxZHAnnexRule is assigned nowhere), so
    /// every annex counts as optional and is valid whether listed or not.
    /// </summary>
    public class TaxAnnexItem : PropNotify, ITaxAnnexItem
    {
        private readonly TaxData m_taxData;
        private bool m_annexListed;

        public TaxAnnexItem(TaxData taxData, ETaxZHAnnex annex, string displayName)
        {
            m_taxData = taxData;
            Annex = annex;
            DisplayName = displayName;
        }

        public ETaxZHAnnex Annex { get; }
        public string DisplayName { get; }
        public bool IsValid => true;
        public bool AnnexListed
        {
            get => m_annexListed;
            private set => SetPropChanged(ref m_annexListed, value);
        }

        public void EvalData()
        {
            AnnexListed = m_taxData.UsrAnnexList?.Contains((int)Annex) ?? false;
        }
    }
}
