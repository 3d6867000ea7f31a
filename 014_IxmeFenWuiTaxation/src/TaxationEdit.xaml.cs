using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows;
using IxmeFen.XamlMvvm;
using IxmeFen.Model;
using IxmeFen.Async;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiTaxation {
    public partial class TaxPrsDetail : UserControl, IDxMenuBoxCtrl {
        public TaxPrsDetail() {
            InitializeComponent();
        }
    }
}

namespace IxmeFen.WuiTaxation {
  //==================================================================================================

  public class TaxationEditVM : IxmeFen.Mvvm.ViewModelPage {
    /// <summary>
    /// Adressdaten zur Bearbeitung.
    /// </summary>
    public AdrPrsData AdrPerson { get; private set; }

    /// <summary>
    /// Steuerdaten zur Bearbeitung.
    /// </summary>
    public TaxPrsData TaxPerson { get; private set; }

    /// <summary>
    /// ViewModel: Person - Adresse
    /// </summary>
    public TaxPrsContactVM PrsContactVM { get; } = new TaxPrsContactVM();

    /// <summary>
    /// ViewModel: Person - Details
    /// </summary>
    public TaxPrsDetailVM PrsDetailVM { get; } = new TaxPrsDetailVM();

    //##################################################################################################
    //>>>>>>>>>>>>>>>>>>>>>>>>
    // API für PageView
    //*************************

    /// <summary>
    /// The tabs' view-models are started and shut with the editor, as the contact editor does it;
    /// nothing else starts them.
    /// </summary>
    public override bool InitVMDataSync() {
      bool isInit = base.InitVMDataSync();
      if(isInit) {
        PrsContactVM.InitVMData();
        PrsDetailVM.InitVMData();
      }
      return isInit;
    } // InitVMDataSync

    public override bool ShutVMDataSync() {
      bool isShut = base.ShutVMDataSync();
      if(isShut) {
        PrsContactVM.ShutVMData();
        PrsDetailVM.ShutVMData();
      }
      return isShut;
    } // ShutVMDataSync

    public override bool CanNavigate() {
      // Leaving the page is allowed by default when no person is loaded. With a person, both views
      // must agree, and the detail view is not asked once the contact view refuses.
      bool wOkay = true;
      if(AdrPerson != null) {
        wOkay = wOkay && PrsContactVM.CanNavigate();
        wOkay = wOkay && PrsDetailVM.CanNavigate();
      }
      return wOkay;
    } // CanNavigate

    /// <summary>
    /// Clears the detail view's current assignment only when the address or tax record is a
    /// different object, so re-setting the same person keeps the selection. Both views are updated
    /// only once the view-model data is ready, and the "AdrPerson" change is raised last, after
    /// they are refreshed.
    /// </summary>
    public async Task SetPerson(AdrPrsData adrPrsData, TaxPrsData taxPrsData, bool doOpenTaxForm) {
      // Reference comparison, so equal but distinct instances also count as a change.
      if(AdrPerson != adrPrsData || TaxPerson != taxPrsData)
        PrsDetailVM.TAXAssign_Current = null;
      AdrPerson = adrPrsData;
      TaxPerson = taxPrsData;
      // When the data is not ready yet, only the fields are stored and the views are not
      // refreshed.
      if(IsVMDataReady)
        await UpdateViewModels(doOpenTaxForm);
      RaisePropChanged("AdrPerson");
    } // SetPerson

    //*************************
    // API für PageView
    //<<<<<<<<<<<<<<<<<<<<<<<<
    //##################################################################################################


    //##################################################################################################
    //>>>>>>>>>>>>>>>>>>>>>>>>
    // Funktionen für die ViewMdelle in Pages.TaxView
    //*************************

    internal Task UpdateViewModels(bool doOpenTaxForm) {
      //---
      return TaskList.Until(
        PrsContactVM.SetPerson(AdrPerson, TaxPerson), 
        PrsDetailVM.SetPerson(AdrPerson, TaxPerson, doOpenTaxForm)
      );
    } // UpdateViewModels

    //*************************
    // Funktionen für die ViewMdelle in Pages.TaxView
    //<<<<<<<<<<<<<<<<<<<<<<<<
    //##################################################################################################
  } // TaxationEdit{ViewModel}
} // namespace
