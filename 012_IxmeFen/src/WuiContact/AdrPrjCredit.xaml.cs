/*
 * Credit assignment tab of the contact editor: AdrPrjCreditVM reads and writes the fldCDTASSIGNS
 * array of the current person through the SourceModels hook of its generic base, and the user
 * control hosts its view. ApplyPerson loads the assignments of the person already set, but only
 * after the base initialisation succeeds.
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
    /// AdrPrjCredit.xaml 的互動邏輯
    /// </summary>
    public partial class AdrPrjCredit : UserControl, IDxMenuBoxCtrl
    {
        public AdrPrjCredit()
        {
            InitializeComponent();
        }
    }

    //---------------------------------------

    public class AdrPrjCreditVM : ViewModelContactAssignVM<PrsTortezaAssign, TORTEZAAssign_VM>
    {
        public override async Task<bool> InitVMDataAsync()
        {
            bool bInit = await base.InitVMDataAsync();
            if (bInit == true)
            {
                await this.ApplyPerson();
            }
            return bInit;
        }

        /// <summary>
        /// With no person the getter yields null and the setter drops the value, so nothing is
        /// stored until a person is set.
        /// </summary>
        protected override PrsTortezaAssign[] SourceModels
        {
            get
            {
                if (AdrPerson == null)
                    return null;
                return AdrPerson.fldCDTASSIGNS;
            }
            set
            {
                if (AdrPerson != null)
                    AdrPerson.fldCDTASSIGNS = value;
            }
        }

        protected override IObjData SourcePersist => AdrPerson;
    }

} //namespace IxmeFen.WuiContact
