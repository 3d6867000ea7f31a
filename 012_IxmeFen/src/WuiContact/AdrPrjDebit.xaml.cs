/*
 * Debit assignment tab of the contact editor: AdrPrjDebitVM works on the person's fldDBTASSIGNS
 * array through the same base hooks as the credit tab. It also hands the cached SysOrg list to
 * each DBTAssign_VM it creates, so every row can react to changes of organisation records.
 */
using System.Windows.Controls;
using IxmeFen.WpfControls;

using System.Threading.Tasks;

using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using System;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// AdrPrjDebit.xaml 的互動邏輯
    /// </summary>
    public partial class AdrPrjDebit : UserControl, IDxMenuBoxCtrl
    {
        public AdrPrjDebit()
        {
            InitializeComponent();
        }
    }

    //---------------------------------------

    public class AdrPrjDebitVM : ViewModelContactAssignVM<PrsDbtAssign, DBTAssign_VM>
    {
        private IObjList m_sysOrgList;

        public override async Task<bool> InitVMDataAsync()
        {
            bool bNeed = await base.InitVMDataAsync();
            if (bNeed == true)
            {
                // The list is fetched before ApplyPerson so that row view models built from this
                // point on receive it; until then the field is null and DBTAssign_VM.Init skips
                // its subscription.
                m_sysOrgList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SysOrg);
                await this.ApplyPerson();
            }
            return bNeed;
        }

        protected override PrsDbtAssign[] SourceModels
        {
            get
            {
                if (AdrPerson == null)
                    return null;
                return AdrPerson.fldDBTASSIGNS;
            }
            set
            {
                if (AdrPerson != null)
                    AdrPerson.fldDBTASSIGNS = value;
            }
        }

        protected override IObjData SourcePersist => AdrPerson;

        /// <summary>
        /// Builds one DBTAssign_VM per assignment model and passes it the shared organisation list.
        /// </summary>
        protected override DBTAssign_VM CreateAssignVM(PrsDbtAssign objModel)
        {
            var assignVM = new DBTAssign_VM();
            assignVM.Init(objModel, m_sysOrgList);
            return assignVM;
        }

    }

} //namespace IxmeFen.WuiContact
