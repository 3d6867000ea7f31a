/*
 * Declares the interfaces through which shared code reaches Dx controls and their popups without
 * knowing their classes. IDxCtrl is the broad one: settable identity, layout and flag values that
 * callers write and read back, read-only values the implementer works out, and methods that hand
 * it input events, data transfer and popup opening. The smaller interfaces give a combo's list and
 * selection, a popup's open, shut and fire steps, a date's range, an enum list item's setup and a
 * chart's choice of brush.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxmeFen.Defines;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfControls
{
    /// <summary>
    /// A Dx control as the shared handlers in DxCtrlExtension and the drawing in DxTint see it;
    /// DxCtrlEditBase and DxCtrlListBase implement it.
    /// </summary>
    public interface IDxCtrl
    {
        /// <summary>
        /// HostWindow can be set from outside; HostControl is read-only and gives holders of the
        /// interface a Control to work with.
        /// </summary>
        DxWindow HostWindow { get; set; }
        Control HostControl { get; }

        /// <summary>
        /// CtrlType has no setter, while mode, state, menu and check signs, display format and text
        /// colour can all be changed by callers.
        /// </summary>
        ECtrlType CtrlType { get; }
        ECtrlMode CtrlMode { get; set; }
        ECtrlState CtrlState { get; set; }
        ESignMenu SignMenu { get; set; }
        ESignCheck SignCheck { get; set; }
        ETxtFmtResult DisplayFormat { get; set; }
        Brush TextColor { get; set; }

        /// <summary>
        /// These layout members all have setters, so one piece of shared code can store margins,
        /// paddings, rectangles and the bounds size on the control, and another can read them back.
        /// </summary>
        bool IsLayoutReady { get; set; }
        bool IsBoundsReady { get; set; }
        Thickness InnerMargin { get; set; }
        Thickness InnerPadding { get; set; }
        Thickness ContentPadding { get; set; }
        double[] InnerAreas { get; set; }
        Rect RectMenuHoover { get; set; }
        Rect RectDropHoover { get; set; }
        Rect RectCheckHoover { get; set; }
        Rect RectCtrlBorder { get; set; }
        Rect RectCtrlContent { get; set; }
        Size SizeCtrlBounds { get; set; }
        HorizontalAlignment MenuAlignment { get; set; }
        HorizontalAlignment DropAlignment { get; set; }
        HorizontalAlignment CheckAlignment { get; set; }

        /// <summary>
        /// The four template flags are separate bools, so the interface itself does not keep them
        /// exclusive of one another.
        /// </summary>
        bool IsTemplateVoid { get; set; }
        bool IsTemplateDisplay { get; set; }
        bool IsTemplateInput { get; set; }
        bool IsTemplatePrint { get; set; }
        bool IsMenuHoover { get; set; }
        bool IsDropHoover { get; set; }
        bool IsCheckHoover { get; set; }
        bool IsBackHoover { get; set; }
        bool IsMenuOpen { get; set; }
        bool IsDropOpen { get; set; }
        /// <summary>
        /// IsPopupOpen has no setter and is reported by the implementer, unlike IsMenuOpen and
        /// IsDropOpen above.
        /// </summary>
        bool IsPopupOpen { get; }
        /// <summary>
        /// Nullable, so a check can hold a third value, null, besides true and false.
        /// </summary>
        bool? IsChecked { get; set; }
        bool IsReadOnly { get; set; }
        bool IsInverse { get; set; }
        bool NoBorder { get; set; }
        bool NoBackground { get; set; }

        /// <summary>
        /// From here on the properties are get-only: callers can test them but only the implementer
        /// decides their values.
        /// </summary>
        bool IsErrorState { get; }
        bool IsPrinting { get; }
        bool NoPrinting { get; }
        bool HideNullCtx { get; }
        bool IsContextValid { get; }
        double EdgeDisplay { get; }
        double EdgeFocused { get; }
        bool HasCaptionText { get; }
        string CaptionText { get; }
        TextAlignment CaptionAlignment { get; }
        int CaptionEnumVal { get; }
        bool HasWatermarkText { get; }
        string WaterMarkText { get; }
        bool IsMultiLineText { get; }
        bool HasBorder { get; }
        bool HasBackground { get; }
        bool HasMenu { get; }
        bool HasDrop { get; }
        bool HasCheck { get; }
        bool HasSubAreas { get; }
        bool IsTxFrmCtrl { get; }
        bool IsTxDlgCtrl { get; }
        bool IsTxForward { get; }
        bool IsTxTaskItem { get; }
        bool IsTxBoxedFont { get; }
        bool IsTxChecking { get; }

        void ClearTemplate();
        void CheckTemplate();
        Thickness GetInnerMargin();
        Thickness GetInnerPadding();
        void ApplyMargin();
        /// <summary>
        /// Each input handler returns a bool to its caller; ApplyMouseWheel receives only the wheel
        /// delta, not event arguments.
        /// </summary>
        bool ApplyClick(MouseButtonEventArgs eArgs);
        bool ApplyDblClick(MouseButtonEventArgs eArgs);
        bool ApplyCursor(KeyEventArgs eArgs);
        bool ApplyKey(KeyEventArgs eArgs);
        bool ApplyMouseWheel(int delta);
        void ApplyFocus();
        void ApplySelection(string inputText);
        /// <summary>
        /// These defaults belong to the interface, so calls made through IDxCtrl can leave out
        /// selectAll, isCancel and isFinal, which then are false.
        /// </summary>
        void ApplyDataTarget(bool selectAll = false);
        void ApplyDataSource(bool isCancel = false, bool isFinal = false);
        void OpenPopupMenu();
        void ShutPopupMenu();
        /// <summary>
        /// Only the drop popup opens asynchronously and can be awaited; opening the menu and
        /// shutting either popup are synchronous.
        /// </summary>
        Task OpenPopupDrop();
        void ShutPopupDrop();
    }

    /// <summary>A combo control as its drop-down popup reads it.</summary>
    public interface IDxCombo
    {
        /// <summary>
        /// SelectedItem is the only settable member; the value, paths, item template and ListSource
        /// are read-only.
        /// </summary>
        object SelectedValue { get; }
        object SelectedItem { get; set; }
        string DisplayMemberPath { get; }
        string SelectedValuePath { get; }
        DataTemplate ItemTemplate { get; }
        IList ListSource { get; }
    }

    /// <summary>The drop-down popup of a control: opened, shut, then its result handed on.</summary>
    public interface IDxPopup
    {
        void Open();
        void Shut();
        void Fire();
    }

    /// <summary>A date control as its calendar popup reads and sets it.</summary>
    public interface IDxDate
    {
        /// <summary>
        /// Input, minimum and maximum dates are each nullable, and SetDate also takes a nullable
        /// date.
        /// </summary>
        DateOnly? InputDateVal { get; }
        DateOnly? MinDate { get; }
        DateOnly? MaxDate { get; }
        bool IsMaxDateNow { get; }
        void SetDate(DateOnly? newDate);
    }

    /// <summary>An enum item of a list control, with its shown caption.</summary>
    public interface IEnumListItem : IEnumItem
    {
        /// <summary>
        /// Caption, IsDisabled and IsLocked stay settable after Init; Init's imageFolder argument
        /// may be left out.
        /// </summary>
        string Caption { get; set; }
        bool IsDisabled { get; set; }
        bool IsLocked { get; set; }
        void Init(object enumValue, string enumName, Type enumType, bool useImage, bool useCaption, string imageFolder = "");
    }

    /// <summary>Picks the brush of a chart item.</summary>
    public interface IColorSelector
    {
        /// <summary>
        /// The item's index is passed with the item, so a selector can choose a brush by position
        /// as well as by item.
        /// </summary>
        Brush SelectBrush(object item, int index);
    }

    /// <summary>An item of a document tree.</summary>
    public interface IDxTreeItem
    {
    }
}
