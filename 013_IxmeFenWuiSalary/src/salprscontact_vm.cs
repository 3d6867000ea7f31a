using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Removal;
using IxmeFen.WuiContact;
using IxmeFen.WuiRemoval;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSalary;
///------------------------------------------------------------------------------------------
/// <summary>
/// ViewModel class: <see cref="AdrPrsData"/> Contact Wrapper
/// </summary>
///------------------------------------------------------------------------------------------
public class SalPrsContact_VM : ViewModelPage
  {
  //--------------------------------------------------------
  // person form editor

  /// <summary>
  /// Creation GUID by standard new
  /// </summary>
  public Guid AdrPrsCreationGuid { get; internal set; }

  /// <summary>
  /// Command create new
  /// </summary>
  public VMCommand FormNewCmd { get; private set; }

  /// <summary>
  /// Command clear
  /// </summary>
  public VMCommand FormClearCmd { get; private set; }

  /// <summary>
  /// Command 
  /// </summary>
  public VMCommand FormSaveCmd => PrsEditVM.FormSaveCmd;

  /// <summary>
  /// Command 
  /// </summary>
  public VMCommand FormCancelCmd => PrsEditVM.FormCancelCmd;

  //--------------------------------------------------------
  /// <summary>
  /// Address ViewModel
  /// </summary>
  public AdrPrsEditVM PrsEditVM
    {
    get => m_prsEditVM;
    private set => SetPropChanged(ref m_prsEditVM, value);
    }
  /// <summary>
  /// The contact editor is restricted to persons.
  /// </summary>
  AdrPrsEditVM m_prsEditVM = new() { ContactEditView = EContactView.Person };

  //--------------------------------------------------------

  /// <summary>
  /// Initialize component
  /// </summary>
  public SalPrsContact_VM()
    {
    // New is always allowed; Clear depends on a person being loaded.
    FormNewCmd = new(ExeFormNewCmd, CanFormNewCmd);
    FormClearCmd = new(ExeFormClearCmd, CanFormClearCmd);
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public override bool InitVMDataSync()
    {
    // call base
    bool _needInit = base.InitVMDataSync();
    if (_needInit == true)
      {
      // The inner editor is initialized only when this page itself needs initialization.
      PrsEditVM.InitVMDataSync();
      }
    return _needInit;
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public override bool ShutVMDataSync()
    {
    // call base
    bool _needShut = base.ShutVMDataSync();
    if (_needShut == true)
      {
      // Shutdown is forwarded to the inner editor only under the same condition.
      PrsEditVM.ShutVMDataSync();
      }
    return _needShut;
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public override bool CanNavigate()
    {
    // Navigation is decided entirely by the contact editor.
    return PrsEditVM.CanNavigate();
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public async Task SetPerson(AdrPrsData? adrPrsData)
    {
    // reset creation guid
    AdrPrsCreationGuid = Guid.Empty;

    // set person
    await PrsEditVM.SetPerson(adrPrsData);
    }

  //------------------------------------------------------------

  /// <summary>
  /// Command
  /// </summary>
  public void ExeFormNewCmd(object? param)
    {
    // retrieve create new view model
    var _conTypeVM = new ContactBrowserVM(true,
      EContactView.Person, true,
      EContactView.Person, "Mitarbeiter");
    // The browser may return either a new creation Guid or an existing person; both set
    // AdrPrsCreationGuid, and cancel leaves it unchanged.
    var (_ok, _result, _status) = new ContactBrowser().ShowModal(_conTypeVM);

    // inspect response
    if (_ok == true)
      {
      // fetch creation guid
      if (_result is Guid _newGuid)
        AdrPrsCreationGuid = _newGuid;

      // fetch selected person
      if (_result is AdrPrsData _prsData)
        AdrPrsCreationGuid = _prsData.RecGUID;
      }
    }

  /// <summary>
  /// Command
  /// </summary>
  public bool CanFormNewCmd(object? param)
    {
    // always allowed
    return true;
    }

  /// <summary>
  /// Command
  /// </summary>
  public void ExeFormClearCmd(object? param)
    {
    // create removal query view model
    var _vmRemoval = new RemovalQueryVM<AdrPrsData>(PrsEditVM.AdrPerson);

    // show in modal browser
    new RemovalBrowser().ShowModal(_vmRemoval);
    }

  /// <summary>
  /// Command
  /// </summary>
  public bool CanFormClearCmd(object? param)
    {
    // allow
    return PrsEditVM.AdrPerson != null;
    }

  //------------------------------------------------------------
  }
