/*
 * A combo-box control layered on the DxText input box, keeping SelectedItem, SelectedValue and the
 * shown Text in step with one another. ItemsSource is copied into a private object list, and the
 * SelectedItem and SelectedValue change callbacks both funnel into SetItem. SetItem changes one
 * property per call and lets the resulting callback re-enter it until item and value agree, then
 * writes Text. Typing runs a prefix search over the display strings and autocompletes, while
 * Up/Down keys and the mouse wheel step through the list. Display and value members are read by
 * reflection, with the getters cached until the source or a path changes.
 */
using IxmeFen.WpfControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.XamlControls;

public class DxCombo : DxText, IDxCombo
{
    private static readonly Type ThisType;

    /// <summary>
    /// Set while FindInputDisplay writes autocompleted text. While it is set, FindInputDisplay
    /// returns at once and SetItem skips writing Text, so the text change does not start a second
    /// search.
    /// </summary>
    private bool m_isTextUpdating;

    /// <summary>
    /// Set from whether the matching path is used; they decide whether ResolveDisplay and
    /// ResolveValue go through reflection.
    /// </summary>
    private bool m_useDisplayPath;
    private bool m_useSelectedPath;

    /// <summary>
    /// Getters cached from the first item's runtime type; cleared whenever ItemsSource or the
    /// matching path changes.
    /// </summary>
    private MethodInfo? m_methodDisplay = default;
    private MethodInfo? m_methodSelected = default;

    public static readonly DependencyProperty MaxDropDownHeightProperty;

    internal DateTime? InputDateVal { get; set; }

    #region Item Dependency Properties ------------------------------------------

    public static readonly DependencyProperty SelectedValueProperty;
    public static readonly DependencyProperty SelectedItemProperty;
    public static readonly DependencyProperty ItemsSourceProperty;
    public static readonly DependencyProperty ItemTemplateProperty;
    public static readonly DependencyProperty DisplayMemberPathProperty;
    public static readonly DependencyProperty SelectedValuePathProperty;

    static DxCombo()
    {
        ThisType = typeof(DxCombo);

        // The default is evaluated once at type initialisation: a 1080-pixel-high primary screen
        // gives 360.
        MaxDropDownHeightProperty = DependencyProperty.Register("MaxDropDownHeight", typeof(double), ThisType, new FrameworkPropertyMetadata(SystemParameters.PrimaryScreenHeight / 3));

        // Two-way by default, so a bound source receives the value that is resolved when an item
        // is picked.
        SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(object), ThisType, new FrameworkPropertyMetadata(null,
            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedValueChanged));

        SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), ThisType, new FrameworkPropertyMetadata(null, OnSelectedItemChanged));

        ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), ThisType, new FrameworkPropertyMetadata(null, OnItemsSourceChanged));

        ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), ThisType, new FrameworkPropertyMetadata(null));

        DisplayMemberPathProperty = DependencyProperty.Register("DisplayMemberPath", typeof(string), ThisType, new FrameworkPropertyMetadata(null, OnDisplayMemberPathChanged));

        SelectedValuePathProperty = DependencyProperty.Register("SelectedValuePath", typeof(string), ThisType, new FrameworkPropertyMetadata(null, OnSelectedValuePathChanged));
    }

    #endregion ------------------------------------------------------------------

    #region CtrlInfo ------------------------------------------------------------
    /// <summary>
    /// The control's bound data is the selected value, not the text or the item.
    /// </summary>
    public override DependencyProperty DPBoundDataProperty { get => SelectedValueProperty; }

    public override bool HasCaptionText { get => CtrlMode < ECtrlMode.TableRecord && Text.IsUsed(); }
    #endregion ------------------------------------------------------------------

    public DxCombo() : base()
    {
        AllowDrop = false;
    }

    #region DxCtrl Overrides ----------------------------------------------------

    public override bool HasDrop { get => true; }

    public override ECtrlType CtrlType { get => ECtrlType.Combo; }

    /// <summary>
    /// Only Up and Down are handled here, each stepping one item through the list. Every other key
    /// is reported as unhandled.
    /// </summary>
    public override bool ApplyCursor(KeyEventArgs eArgs)
    {
        if (eArgs.Key.IsAnyOf(Key.Up, Key.Down))
        {
            SelectListItem(eArgs.Key);
            return true;
        }

        return false;
    }

    /// <summary>
    /// The base class gets the first chance at the key. Backspace is always consumed here and
    /// deletes nothing: it widens the selection one character to the left. For example, "Apple"
    /// with start 2 and length 3 ("ple") becomes start 1 and length 4 ("pple").
    /// </summary>
    public override bool ApplyKey(KeyEventArgs eArgs)
    {
        if (base.ApplyKey(eArgs))
            return true;

        if (eArgs.Key == Key.Back)
        {
            if (PART_InputCtrl?.Text.IsUsed() == true)
            {
                if (PART_InputCtrl.SelectionStart > 0)
                {
                    PART_InputCtrl.SelectionStart--;
                    PART_InputCtrl.SelectionLength++;
                }
            }

            return true;
        }

        return false;
    }

    public override bool ApplyMouseWheel(int delta)
    {
        // The wheel is ignored while the drop-down is open or when focus is outside the control.
        if (IsPopupOpen == true || IsKeyboardFocusWithin == false)
            return false;

        // A positive delta moves to the previous item; zero or a negative delta moves to the next.
        SelectListItem(delta > 0 ? Key.Up : Key.Down);
        return true;
    }
    #endregion ------------------------------------------------------------------

    #region Popup --------------------------------------------------------------

    public override Task OpenPopupDrop()
    {
        // A new popup is built on each open, given the IsDropOpen property name and the current
        // maximum height.
        PopupCtrl = new DxComboPopup(this, IsDropOpenProperty.Name, MaxDropDownHeight);

        if (PopupCtrl != null)
        {
            // The popup is added as a logical child before it is opened.
            AddLogicalChild(PopupCtrl);
            PopupCtrl.Open();
        }

        return Task.CompletedTask;
    }

    public override void ShutPopupDrop()
    {
        // Acts only when a popup is open. Focus returns to the control first, then the popup is
        // shut, released and the hover flag cleared.
        if(PopupCtrl != null)
        {
            ApplyFocus();
            PopupCtrl.Shut();
            PopupCtrl.Fire();
            PopupCtrl = null;
            IsDropHoover = false;
            ApplySelection(default);
        }
    }
    #endregion ------------------------------------------------------------------

    #region Input Changed -------------------------------------------------------
    protected override void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
    {
        // Every text change in the input box runs the autocomplete search.
        FindInputDisplay(PART_InputCtrl.Text);
    }

    #endregion ------------------------------------------------------------------

    #region Data Item Properties ------------------------------------------------
    /// <summary>
    /// A copy of ItemsSource, rebuilt only by SetList. Changes made later inside the source
    /// collection are not seen until ItemsSource or a path changes.
    /// </summary>
    private IList<object>? ItemList { get; set; }
    private void SetList()
    {
        if (ItemsSource != default)
        {
            // Covariance lets reference-type generic sequences match here. Value-type sequences
            // such as List<int> fall to the non-generic branch, which boxes each element.
            if (ItemsSource is IEnumerable<object> items)
            {
                ItemList = items.ToList();
                return;
            }

            if (ItemsSource is IEnumerable list)
            {
                ItemList = list.Cast<object>().ToList();
                return;
            }

            if (ItemsSource is ArrayList arrayList)
            {
                ItemList = arrayList.ArrayToList<object>();
                return;
            }

            ItemList = default;
        }
        else
            ItemList = default;
    }

    public IList? ListSource { get => ItemList as IList; }

    public double MaxDropDownHeight
    {
        get => (double)GetValue(MaxDropDownHeightProperty);
        set => SetValue(MaxDropDownHeightProperty, value);
    }

    public object? SelectedValue
    {
        get => GetValue(SelectedValueProperty);
        set => SetValue(SelectedValueProperty, value);
    }

    private static void OnSelectedValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxCombo combo)
            combo.OnSelectedValueChanged(eArgs.OldValue, eArgs.NewValue);
    }

    protected void OnSelectedValueChanged(object? oldValue, object? newValue)
    {
        // Only the value is passed, so SetItem looks the item up from it.
        SetItem(default, newValue);
    }
    public object? SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    private static void OnSelectedItemChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxCombo combo)
            combo.OnSelectedItemChanged(eArgs.OldValue, eArgs.NewValue);
    }

    protected void OnSelectedItemChanged(object? oldValue, object? newValue)
    {
        // Only the item is passed, so SetItem derives the value from it.
        SetItem(newValue, default);
    }

    /// <summary>
    /// General Properties
    /// </summary>
    public IEnumerable? ItemsSource
    {
        get => (IEnumerable?)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }
    private static void OnItemsSourceChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxCombo combo)
            combo.OnItemsSourceChanged((IEnumerable?)eArgs.OldValue, (IEnumerable?)eArgs.NewValue);
    }

    protected void OnItemsSourceChanged(IEnumerable? oldValue, IEnumerable? newValue)
    {
        // The new items may be of another type, so the cached getters are dropped. SetItem then
        // re-derives the value and Text from the current selection.
        m_methodDisplay = default;
        m_methodSelected = default;
        SetList();
        SetItem(SelectedItem, SelectedValue);
    }

    public DataTemplate? ItemTemplate
    {
        get => (DataTemplate?)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    public string? DisplayMemberPath
    {
        get => (string?)GetValue(DisplayMemberPathProperty);
        set => SetValue(DisplayMemberPathProperty, value);

    }

    private static void OnDisplayMemberPathChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxCombo combo)
            combo.OnDisplayMemberPathChanged((string?)eArgs.OldValue, (string?)eArgs.NewValue);
    }

    protected void OnDisplayMemberPathChanged(string? oldValue, string? newValue)
    {
        // SetItem is not called here, so Text keeps its old display until the selection next
        // changes.
        m_useDisplayPath = newValue.IsUsed();
        m_methodDisplay = default;
        SetList();
    }

    public string? SelectedValuePath
    {
        get => (string?)GetValue(SelectedValuePathProperty);
        set => SetValue(SelectedValuePathProperty, value);
    }
    private static void OnSelectedValuePathChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxCombo combo)
            combo.OnSelectedValuePathChanged((string?)eArgs.OldValue, (string?)eArgs.NewValue);
    }

    protected void OnSelectedValuePathChanged(string? oldValue, string? newValue)
    {
        m_useSelectedPath = newValue.IsUsed();
        m_methodSelected = default;
        SetList();
    }
    #endregion ------------------------------------------------------------------

    #region Update --------------------------------------------------------------

    /// <summary>
    /// Apply data item if it exists (from Combo Popup)
    /// </summary>
    /// <param name="itmObject"></param>
    /// <param name="itmValue"></param>
    public virtual void SetItem(object? itmObject, object? itmValue)
    {
        // With no source the text is cleared, but SelectedItem and SelectedValue are left as they
        // are.
        if (ItemsSource == default)
        {
            Text = string.Empty;
            return;
        }

        object? selectedItm = default;
        object? selectedVal = default;

        // When both arguments are null the selection is cleared. When both are given, the item
        // wins. When only a value is given and no item matches it, the value is dropped as well.
        if (itmObject != default || itmValue != default)
        {
            if (itmObject == default)
            {
                selectedItm = ResolveItem(itmValue);
                selectedVal = selectedItm != default ? itmValue : default;
            }
            else
            {
                selectedItm = itmObject;
                selectedVal = ResolveValue(itmObject);

                // The object == operator compares references, so this shortcut only applies when
                // the value is the same instance, for example when there is no value path and the
                // value is the item itself.
                if (selectedVal == itmValue && SelectedItem == itmObject)
                    return;
            }
        }

        // Each step changes one property and returns; its change callback re-enters SetItem. For
        // example, setting SelectedItem = X with SelectedValuePath "Id" leads to SetItem(X, null),
        // which assigns X.Id to SelectedValue. That triggers SetItem(null, X.Id), which finds X
        // (the first item whose Id string matches), and only then are Text and ApplyDataTarget
        // reached.
        if (SelectedItem != selectedItm)
        {
            SelectedItem = selectedItm;
            return;
        }

        // Values are compared by their ToString, so a boxed 5 and the string "5" count as equal.
        if (CompareValues(SelectedValue, selectedVal) == false)
        {
            SelectedValue = selectedVal;
            return;
        }

        if (m_isTextUpdating == false)
        {
            Text = ResolveDisplay(selectedItm, selectedVal);

            ApplyDataTarget(true);
        }
    }

    /// <summary>
    /// Dropdown (data i.e. ItemsSource) has been opened and the Key (normally Up/Down) has been pressed
    /// </summary>
    /// <param name="key"></param>
    private void SelectListItem(Key key)
    {
        // Home selects the first item through SetItem, and End selects the last. With a single
        // item, or with no selection and Down, the first item is taken. With no selection and Up,
        // or with a selection not found in the list, nothing changes.
        if (ItemsSource != default && ItemList != default)
        {
            var count = ItemList.Count;
            var selectedItm = SelectedItem;

            if (count > 0)
            {
                if (key == Key.Home)
                {
                    SetItem(ItemList[0], default);
                    return;
                }

                if (key == Key.End)
                {
                    SelectedItem = ItemList[count - 1];
                    return;
                }

                if (count == 1 || (selectedItm == default && key == Key.Down))
                {
                    SelectedItem = ItemList[0];
                    return;
                }

                if (selectedItm != default)
                {
                    var indexOf = ItemList.IndexOf(selectedItm);

                    // At either end of the list the selection stays put. With five items and index
                    // 4 selected, Down does nothing and Up moves to index 3.
                    if (indexOf > -1)
                    {
                        if (key == Key.Up && indexOf > 0)
                        {
                            indexOf--;

                            SelectedItem = ItemList[indexOf];
                            return;
                        }

                        if (key == Key.Down && indexOf < count - 1)
                        {
                            indexOf++;

                            SelectedItem = ItemList[indexOf];
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Text input has changed and therefore find list display value
    /// </summary>
    /// <param name="newValue"></param>
    private void FindInputDisplay(string? newValue)
    {
        if (m_isTextUpdating == true)
            return;

        if (ItemsSource != default)
        {
            // No search runs when both strings are null, or when the input matches the current
            // Text ignoring case, for instance right after SetItem wrote Text.
            if (Text == default && newValue == default)
                return;

            if (Text?.Equals(newValue, StringComparison.OrdinalIgnoreCase) == true)
                return;

            if (ItemList != default)
            {
                string inputText = newValue.ToStringOrEmpty();
                var count = ItemList.Count;

                object? itmObject;
                object? itmValue;
                string itmString;

                // Each round scans the items in order for a display string starting with the
                // input, ignoring case. Without a match the input is replaced by
                // inputText.Left(-1) and the scan is retried.
                while (inputText.Length > 0)
                {
                    for (int index = 0; index < count; index++)
                    {
                        itmObject = ItemList[index];
                        itmValue = ResolveValue(itmObject);
                        itmString = ResolveDisplay(itmObject, itmValue);

                        if (itmString.StartsWith(inputText, StringComparison.OrdinalIgnoreCase) == true)
                        {
                            m_isTextUpdating = true;
                            SelectedItem = itmObject;

                            // The item's own casing replaces the typed text, and the completed
                            // tail is selected. Input "ap" against "Apple" gives start 2 and
                            // length 3, so the next keystroke overwrites "ple".
                            PART_InputCtrl.Text = itmString;
                            PART_InputCtrl.SelectionStart = inputText.Length;
                            PART_InputCtrl.SelectionLength = itmString.Length - inputText.Length;

                            m_isTextUpdating = false;
                            return;
                        }
                    }

                    inputText = inputText.Left(-1);
                }
            }

            // Reached when nothing matched or the input was empty; it selects the first item. It
            // does nothing if there is no list.
            SelectListItem(Key.Home);
        }
    }

    /// <summary>
    /// Get the correct text display value for the item
    /// </summary>
    /// <param name="itmObject"></param>
    /// <param name="itmValue"></param>
    /// <returns></returns>
    private string ResolveDisplay(object? itmObject, object? itmValue)
    {
        // The order is the display-path getter, then the item's ToString, then the value's
        // ToString. When the path is used but no getter is found, the result is empty rather than
        // falling back to ToString.
        if (itmObject != default && m_useDisplayPath)
            return GetMethodDisplay(itmObject)?.Invoke(itmObject, default)?.ToString() ?? string.Empty;

        if (itmObject != default)
            return itmObject.ToString() ?? string.Empty;

        if (itmValue != default)
            return itmValue.ToString() ?? string.Empty;

        return string.Empty;
    }

    /// <summary>
    /// Get the correct value for the item
    /// </summary>
    /// <param name="itmObject"></param>
    /// <returns></returns>
    private object? ResolveValue(object? itmObject)
    {
        // Without a value path, the item is its own value. With one, a missing getter yields null.
        if (m_useSelectedPath)
            return GetMethodValue(itmObject)?.Invoke(itmObject, default);
        else
            return itmObject;
    }

    /// <summary>
    /// Get the correct item from the list based on a value (i.e. SelectedValue property has been changed) 
    /// </summary>
    /// <param name="itmValue"></param>
    /// <returns></returns>
    private object? ResolveItem(object? itmValue)
    {
        // A linear search where the first match wins, so items with equal value strings always
        // resolve to the earliest of them.
        if (ItemList != default)
        {
            var count = ItemList.Count;
            object? itmObject;
            object? itmData;

            for (int index = 0; index < count; index++)
            {
                itmObject = ItemList[index];
                itmData = ResolveValue(itmObject);

                if (CompareValues(itmData, itmValue) == true)
                    return itmObject;
            }
        }

        return default;
    }

    private bool CompareValues(object? orgValue, object? newValue)
    {
        // Two nulls compare equal; null against any object whose ToString is non-null does not.
        return orgValue?.ToString() == newValue?.ToString();
    }
    #endregion ------------------------------------------------------------------

    #region GetMethod -----------------------------------------------------------
    private MethodInfo? GetMethodDisplay(object? itmObject)
    {
        // The getter is looked up from the runtime type of the first item passed in, and then
        // reused for all items until ItemsSource or the path changes. All items are expected to
        // share that property.
        if (m_methodDisplay == default && itmObject != default)
        {
            // NonPublic lets private properties serve as paths. The path is taken as a single
            // property name, so a dotted path such as "A.B" finds nothing.
            var prpInfo = itmObject.GetType().GetProperty(DisplayMemberPath!,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            // Stops only when a debugger is attached. Otherwise the getter stays null, the lookup
            // is retried on each call, and the display comes out empty.
            if (prpInfo == default && System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();

            m_methodDisplay = prpInfo?.GetGetMethod(true);
        }

        return m_methodDisplay;

    }

    private MethodInfo? GetMethodValue(object? itmObject)
    {
        // Works the same way as GetMethodDisplay but for SelectedValuePath. The getter comes from
        // the first item's type and is then used for every item.
        if (m_methodSelected == default && itmObject != default)
        {
            var prpInfo = itmObject.GetType().GetProperty(SelectedValuePath!,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            if (prpInfo == default && System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();

            m_methodSelected = prpInfo?.GetGetMethod(true);
        }

        return m_methodSelected;
    }
    #endregion ------------------------------------------------------------------

}
