using IxmeFen.Defines;

using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;


using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// <para>Interface for TaxTreeItem ...</para>
  /// 
  /// <para>Nesting-access:</para>
  /// 1.Optionally implement ITaxDocItem interface in Model/ViewModel
  /// 2.Override VMDataTree FindDataItem()/FillDataList() methods to
  ///   return views (of TreeItem) instead of (inner) model
  /// 3.Add (create static readonly) TreeItem to VMDataTree.FillDataList()
  /// <para></para>
  /// 
  /// <para>Navigation convention (map/links/sync):</para>
  /// 1.Implement ITaxDocItem in ModelItem/ViewModel
  /// 2.Add (static) TreeItem to DocSubItem via this.FillSubList()
  /// 3.Add TreeDocItem to ViewModel.ItemsSource
  /// 4.Add VMTaxForm/VMDataForm ViewModel.ViewData/Linked
  /// (5. Optionally add MapView to ViewModel.Extern)
  /// (6. Optionally implement IDataTreeItem & add to ViewModel.Project.DataTree)
  /// 7. In View.Xaml: set Title="{Binding Path=.,Converter={StaticResource ProjectTitleInfoConverter},ConverterParameter=ｗｗｗ｝}"
  /// <para></para>
  /// 
  /// </summary>
  public interface ITaxTreeItem : IDxTreeItem
  {
    /// <summary>
    /// Properties follow the UI order given above: DocGroup, DocItem, SubGroup, DisplayName.
    /// </summary>
    ETaxViewType TaxViewInput { get; }
    Action<object> UpdateAction { get; set; }

    // TextBlocks, DocGroup but not SubGroup or DisplayName!
    // Order of properties (and DocItem, see below) is crucial for UI!
    // 1.DocGroup, 2.DocItem, 3.SubGroup(backwards), 4.DisplayName

    string DocGroup { get; }
    string SubGroup { get; }
    string DisplayName { get; }

    // Document visual properties
    bool IsPortrait { get; }

    // Access states: no modify or only print
    // 1.IsFormNoEdit, 2.IsFormPerson, 3.IsFormPartner, 4.IsFormOutput
    Brush BackColor { get; }
    bool IsFormNoEdit { get; }
    bool IsFormPerson { get; }
    bool IsFormPartner { get; }
    bool IsFormOutput { get; }
    bool IsFormPermanent { get; }
    bool IsFormVirtual { get; }
    bool IsAskDataForward { get; set; }

    // Data import and export
    byte[] GetRawTreeData();
    void SetRawTreeData(Byte[] rawData);
    /// <summary>
    /// The keys returned here are meant to be passed back to SetJumpInfo to restore the jump
    /// target.
    /// </summary>
    int[] GetJumpInfo(ITblLine curLine);
    void SetJumpInfo(int[] jumpKeys);

    // Status of tax period data
    bool HasData { get; }
    bool IsPrintEmpty { get; }
    bool IsPrintSkip { get; }
    bool IsFrmData { get; }

    // Document output parameters
    bool OutputListed { get; }
    /// <summary>
    /// Together with OutputType, OutputDate and OutputFormYear this records how and when the
    /// document was output.
    /// </summary>
    bool OutputChecked { get; set; }
    EDocOutput OutputType { get; set; }
    DateTime? OutputDate { get; set; }
    ETaxFormYear OutputFormYear { get; set; }

    // Icon-info
    bool IsIconOutput { get; }
    double IconOpacity { get; }
    string IconOutput { get; }
    bool HasAnnex { get; }
    /// <summary>
    /// Icon state and output properties depend on the year set here.
    /// </summary>
    void SetCurrentDocYear(ETaxFormYear taxFormCurrent);
  }

  // (Philosophisches) Ende von TaxIdents...
}
