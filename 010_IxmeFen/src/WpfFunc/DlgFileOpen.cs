using System;
using System.ComponentModel;
using Microsoft.Win32;
using IxmeFen.Mvvm;
using IxmeFen.Localizer;

namespace IxmeFen.WpfFunc
{
  /// <summary>
  /// A popup dialogue helper class around the standard 'OpenFileDialog' class found 
  /// in the Microsoft.Win32 namespace.
  /// Opens a Windows file dialog in response to a command or as delegate function.
  /// </summary>
  public class DlgFileOpen
  {

    public VMCommand BrowseCmd { get; private set; }
    public string DefaultExt { get; set; }
    public string DlgFilter { get; set; } = "All files (*.*)|*.*";
    public bool Multiselect { get; set; }

    public string FileName { get; private set; }
    public string[] FileNames { get; private set; }

    public bool? IsResult { get; private set; }

    public Action SuccessCallback { get; private set; }
    public Action FailureCallback { get; private set; }

    private int m_lenSuffix;
    private string[] m_arrExtension;

    /// <summary>
    /// A restriction applies only when both a positive suffix length and at least one extension are
    /// given; otherwise any file is accepted.
    /// </summary>
    private bool HasRestriction => m_lenSuffix > 0 && m_arrExtension?.Length > 0;

    /// <summary>
    /// Shows the C# Open-File dialogue.
    /// This function is usually not needed when the VMCommand property is used.
    /// </summary>
    public bool? ShowDialog()
    {

      string txtTitle = Multiselect 
        ? ResText.Current.txtFilesOpen
        : ResText.Current.txtFileOpen;

      var dlgOpen = new OpenFileDialog() { 
        Multiselect = Multiselect,
        DefaultExt = DefaultExt,
        Filter = DlgFilter,
        Title = txtTitle
      };
      
      // The FileOk handler is attached only while the dialog is shown and detached afterwards, so
      // each call validates against the restriction current at that call.
      if (HasRestriction) dlgOpen.FileOk += OnValidateFileExtension;
      // ShowDialog blocks until the user closes the dialog; IsResult is null only if the dialog
      // could not be shown.
      this.IsResult = dlgOpen.ShowDialog();
      
      if (this.IsResult == true) {
        // Only the property matching the Multiselect mode is refreshed; the other one keeps
        // whatever an earlier call stored.
        if (Multiselect) FileNames = dlgOpen.FileNames;
        else FileName = dlgOpen.FileName;
        // Callbacks run before the handler is detached, so a callback that throws leaves the
        // FileOk handler attached to this dialog instance.
        SuccessCallback?.Invoke();
      }
      else FailureCallback?.Invoke();

      if (HasRestriction) dlgOpen.FileOk -= OnValidateFileExtension;
      return this.IsResult;

    } // ShowDialog

    /// <summary>
    /// Specifies an optional restriction of the file extension of files to be selected.
    /// </summary>
    /// <param name="lenSuffix">The suffix length of the extension (e.g. 4 if ".xml")</param>
    /// <param name="arrExtension">List of file extensions e.g. EXT("one", "two", "three")</param>
    /// <returns>This instance of DlgFileOpen for convenient O-O syntax</returns>
    public DlgFileOpen RestrictExt(int lenSuffix, params string[] arrExtension)
    {
      // The suffix length must match the extension strings exactly, e.g. 4 for ".xml", because the
      // comparison takes the last lenSuffix characters of the file name.
      m_lenSuffix = lenSuffix;
      m_arrExtension = arrExtension;
      // return DlgFileOpen instance for convenient OO syntax ...
      return this;
    }

    /// <summary>
    /// Specifies an entry for 'DefaultExt' - as the name says this is used if the user does not make a choice
    /// </summary>
    /// <param name="defaultExt">The file extension, including the period (e.g. "".xml"")</param>
    /// <returns>This instance of DlgFileOpen for convenient O-O syntax</returns>
    public DlgFileOpen SetDefaultExt(string defaultExt)
    {
      DefaultExt = defaultExt;
      // return DlgFileOpen instance for convenient OO syntax ...
      return this;
    }

    /// <summary>
    /// Specifies an optional entry for 'DlgFilter'
    /// Format: "&lt;descr1&gt;|&lt;filter1&gt;|&lt;descr2&gt;|&lt;filter2&gt;|. .. &lt;descrn&gt;|&lt;filtern&gt;
    /// </summary>
    /// <param name="dlgFilters">The filter string</param>
    /// <returns>This instance of DlgFileOpen for convenient O-O syntax</returns>
    public DlgFileOpen SetFilters(string dlgFilters) { 
      DlgFilter = dlgFilters; 
      return this; 
    }

    // Validation done when the OK button is clicked
    private void OnValidateFileExtension(object sender, CancelEventArgs e)
    {
      var dlg = sender as FileDialog;
      if (dlg != null) {
        // Names no longer than the suffix are never cancelled, so "xml" with length 4 passes
        // unchecked.
        if (dlg.FileName?.Length > m_lenSuffix) {
          // Cancelling keeps the dialog open so the user must pick a file whose ending is in the
          // list.
          e.Cancel = dlg.FileName.Right(m_lenSuffix).NotAnyOf(m_arrExtension);
        }
      }
    }

    public void SetCommand(
      Action<object> funcExecute, 
      Predicate<object> funcEnable, 
      Action funcSuccess, 
      Action funcFailure)
    {
      // Null delegates fall back to the built-in browse and always-enabled handlers, so the
      // command is always usable.
      if (funcExecute == null) funcExecute = this.ExeBrowseCmd;
      if (funcEnable == null) funcEnable = this.CanBrowseCmd;
      // BrowseCmd stays null until SetCommand is called; bindings to it see nothing before then.
      BrowseCmd = new VMCommand(funcExecute, funcEnable, null);
      SuccessCallback = funcSuccess;
      FailureCallback = funcFailure;
    }

    public void ExeBrowseCmd(object param)
    {
      this.ShowDialog();
    }

    public bool CanBrowseCmd(object param)
    {
      return true;
    }

  } // DlgFileOpen
} // end ns
