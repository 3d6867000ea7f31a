/*
 * A text-entry combo control that keeps SelectedItem, SelectedValue and the shown Text in step
 * over a list of IEnumItem entries, with type-ahead completion and keyboard or mouse-wheel
 * stepping through the list. Changes to SelectedItem, SelectedValue and ItemsSource all go to
 * SetItem, which sets one property at a time and lets the change callback re-enter SetItem until
 * item and value agree; only then does it write Text and push the bound target. SetList copies
 * ItemsSource into ItemList, which every lookup reads. Typing runs FindInputDisplay, which
 * m_isTextUpdating guards so its own text writes do not restart the search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Baml2006;
using System.Windows.Input;
using IxmeFen.Defines;
using IxmeFen.WpfControls;

namespace IxmeFen.TaxControls
{
    /// <summary>
    /// Class TxCombo.
    /// Implements the <see cref="IxmeFen.TaxControls.TxText" />
    /// Implements the <see cref="IxmeFen.WpfControls.IDxCombo" />
    /// </summary>
    /// <seealso cref="IxmeFen.TaxControls.TxText" />
    /// <seealso cref="IxmeFen.WpfControls.IDxCombo" />
    public class TxCombo : TxText, IDxCombo
    {

        #region Properties

        private static readonly Type ThisType = typeof(TxCombo);

        internal DateTime? InputDateVal { get; set; }

        /// <summary>
        /// Set while FindInputDisplay writes the completed text and selection; it stops the
        /// re-entrant text-changed handler and also stops SetItem from overwriting Text in the
        /// middle of that write.
        /// </summary>
        private bool m_isTextUpdating;
        private bool m_useDisplayPath;
        private bool m_useSelectedPath;

        // Dependency Properties
        public static readonly DependencyProperty MaxDropDownHeightProperty = DependencyProperty.Register("MaxDropDownHeight", typeof(double), ThisType, new FrameworkPropertyMetadata(SystemParameters.PrimaryScreenHeight / 3.0));

        /// <summary>
        /// AffectsRender makes a value change also request a redraw, so the caption drawn from
        /// ResolveDisplay follows the new value.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(object), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnSelectedValueChanged));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), ThisType, new FrameworkPropertyMetadata(null, OnSelectedItemChanged));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), ThisType, new FrameworkPropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), ThisType, new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register("DisplayMemberPath", typeof(string), ThisType, new FrameworkPropertyMetadata(null, OnDisplayMemberPathChanged));

        public static readonly DependencyProperty SelectedValuePathProperty = DependencyProperty.Register("SelectedValuePath", typeof(string), ThisType, new FrameworkPropertyMetadata(null, OnSelectedValuePathChanged));

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="TxCombo"/> class.
        /// </summary>
        static TxCombo()
        {
            // Points the default style lookup at this type so a theme style keyed on TxCombo is
            // applied instead of the TxText one.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
            // The inherited menu alignment defaults to Left for this control only.
            DxCtrlEditBase<TextBox>.MenuAlignmentProperty.OverrideMetadata(ThisType, new UIPropertyMetadata(HorizontalAlignment.Left));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxCombo"/> class.
        /// </summary>
        public TxCombo()
        {
            AllowDrop = false;
        }
        #endregion

        #region UI Value Overrides

        /// <summary>
        /// Gets the binding Dependency Property.
        /// </summary>
        public override DependencyProperty DPBoundDataProperty
        {
            // Data bindings made through the base class target SelectedItem, not Text, so the
            // bound source receives the whole list item.
            get { return SelectedItemProperty; }
        }

        #endregion

        #region CapionControl Overrides

        /// <summary>
        /// Gets a value indicating whether this instance has caption text.
        /// </summary>
        public override bool HasCaptionText
        {
            get
            {
                // A caption is shown only inside a cell with a selected item and while CtrlMode is
                // below a threshold: EntrError for dialog controls, EntrList otherwise.
                return IsCellContext && SelectedItem != null && CtrlMode < (IsDialogCtrl ? ECtrlMode.EntrError : ECtrlMode.EntrList);
            }
        }

        /// <summary>
        /// Gets the caption text.
        /// </summary>
        public override string CaptionText
        {
            get { return ResolveDisplay(SelectedItem, SelectedValue); }
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance has drop-down list.
        /// </summary>
        public override bool HasDrop
        {
            get { return true; }
        }

        #region DxCtrlBase Overrides

        /// <summary>
        /// Gets the type.
        /// </summary>
        public override ECtrlType CtrlType
        {
            get { return ECtrlType.Combo; }
        }

        /// <summary>
        /// Applies the cursor key.
        /// </summary>
        /// <param name="eArgs">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        /// <returns>
        /// The value.
        /// </returns>
        public override bool ApplyCursor(KeyEventArgs eArgs)
        {
            // Cursor keys with no-available pop-up!
            if ((IsDialogCtrl || CtrlMode == ECtrlMode.EntrList) 
                && eArgs.Key.IsAnyOf(Key.Up, Key.Down))
            {
                // Up selects the previous entry and Down the next, with no pop-up open; returning
                // true marks the key as handled.
                SelectListItem(eArgs.Key);
                return true;
            }
            return base.ApplyCursor(eArgs);            // Delegate to base class
        }

        /// <summary>
        /// Applies a control key.
        /// </summary>
        /// <param name="eArgs">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        /// <returns>
        /// The Yes/No.
        /// </returns>
        public override bool ApplyKey(KeyEventArgs eArgs)
        {
            if (base.ApplyKey(eArgs)) return true;          // Delegate to base class
            if (eArgs.Key == Key.Back)              // Allow ControlText  'BACK'
            {
                // Widens the selection one character to the left, so the selected completion tail
                // grows to include the last typed character; Back is always reported as handled,
                // even when there is no text.
                if (PART_InputCtrl?.Text.IsUsed() == true && PART_InputCtrl.SelectionStart > 0)
                {
                    PART_InputCtrl.SelectionStart--;
                    PART_InputCtrl.SelectionLength++;
                }
                return true;
            }
            return false;
        }

        /// <exclude />
        public override bool ApplyMouseWheel(int delta)
        {
            if (!IsPopupOpen && IsKeyboardFocusWithin)
            {
                // A positive delta (wheel pushed away) steps to the previous entry, like Up; wheel
                // input is ignored while the pop-up is open or focus is elsewhere.
                SelectListItem(delta > 0 ? Key.Up : Key.Down);
                return true;
            }
            return false;
        }

        #endregion
        #region ComboBox Code only

        /// <summary>
        /// Opens the pop-up drop-list of the control.
        /// </summary>
        public override Task OpenPopupDrop()
        {
            // A new pop-up is built on every open, sized by MaxDropDownHeight and given the name
            // of IsDropOpenProperty.
            PopupCtrl = new DxComboPopup(this, TxCombo.IsDropOpenProperty.Name, MaxDropDownHeight);
            if (PopupCtrl != null)
            {
                // Adding the pop-up as a logical child lets it share this control's resources and
                // inherited values while open.
                AddLogicalChild(PopupCtrl);
                PopupCtrl.Open();
            }
            // The open runs synchronously, so an already-completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shuts the pop-up drop-list of the control.
        /// </summary>
        public override void ShutPopupDrop()
        {
            if (PopupCtrl != null)
            {
                // Focus comes back to the control before the pop-up closes; the pop-up is then
                // dropped, and ApplySelection runs last so it sees the closed state.
                ApplyFocus();
                PopupCtrl.Shut();
                PopupCtrl.Fire();
                PopupCtrl = null;
                IsDropHoover = false;

                ApplySelection();
            }
        }
        #endregion
        #region Input Methods

        /// <exclude />
        protected override void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
        {
            // Every edit of the inner text box, typed or set in code, goes through the type-ahead
            // search.
            FindInputDisplay(PART_InputCtrl.Text);
        }

        #endregion

        /// <summary>
        /// Snapshot of ItemsSource as IEnumItem entries; it stays null when the source is not an
        /// IEnumerable of IEnumItem, and then search, stepping and value lookup find nothing.
        /// </summary>
        private IList<IEnumItem> ItemList { get; set; }

        private void SetList()
        {
            if (ItemsSource != null)
            {
                // The cast takes a copy with ToList, so items added to the source later are not
                // seen until ItemsSource changes again.
                ItemList = (ItemsSource as IEnumerable<IEnumItem>)?.ToList();
                // Setting these paths fires their change callbacks, which call SetList again; the
                // second call writes the same values, so no further callback runs. Any paths set
                // from outside are replaced whenever ItemsSource is not null.
                DisplayMemberPath = "ItemName";
                SelectedValuePath = "ItemVal";
            }
            else
                ItemList = null;
        }

        /// <summary>
        /// Returns the item list for use with grid column dropdown
        /// </summary>
        public IList ListSource
        {
            // Non-null whenever ItemList is, because a List of IEnumItem also implements the
            // non-generic IList.
            get { return ItemList as IList; }
        }

        #region Dependency Properties

        /// <summary>
        /// Gets or sets the maximum height of the drop down.
        /// </summary>
        /// <value>The maximum height of the drop down.</value>
        public double MaxDropDownHeight
        {
            get { return (double)GetValue(MaxDropDownHeightProperty); }
            set { SetValue(MaxDropDownHeightProperty, value); }
        }

        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }
        private static void OnSelectedValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCombo txCombo)
                txCombo.OnSelectedValueChanged(eArgs.OldValue, eArgs.NewValue);
        }
        protected virtual void OnSelectedValueChanged(object oldValue, object newValue)
        {
            // A new value is matched to a list item by text. For items with ItemVal 1 and 2,
            // setting SelectedValue to 2 finds the second item, sets SelectedItem, and the nested
            // SetItem(item, null) then finds the value already in place and writes Text.
            SetItem(null, newValue);
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
        private static void OnSelectedItemChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCombo txCombo)
                txCombo.OnSelectedItemChanged(eArgs.OldValue, eArgs.NewValue);
        }
        protected void OnSelectedItemChanged(object oldValue, object newValue)
        {
            // An item set directly carries no value; SetItem derives it from the item's ItemVal.
            SetItem(newValue, null);
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        private static void OnItemsSourceChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCombo txCombo)
                txCombo.OnItemsSourceChanged((IEnumerable)eArgs.OldValue, (IEnumerable)eArgs.NewValue);
        }
        protected void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // The list must be rebuilt first, because SetItem resolves against ItemList.
            SetList();
            // Re-finds the current selection in the new list, preferring SelectedValue and
            // otherwise the value of SelectedItem; if no entry matches, the selection is cleared.
            SetItem(null, SelectedValue ?? ResolveValue(SelectedItem));           // reset any existing item
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }
        private static void OnDisplayMemberPathChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCombo txCombo)
                txCombo.OnDisplayMemberPathChanged((string)eArgs.OldValue, (string)eArgs.NewValue);
        }
        protected void OnDisplayMemberPathChanged(string oldValue, string newValue)
        {
            m_useDisplayPath = newValue.IsUsed();
            SetList();
        }

        public string SelectedValuePath
        {
            get { return (string)GetValue(SelectedValuePathProperty); }
            set { SetValue(SelectedValuePathProperty, value); }
        }
        private static void OnSelectedValuePathChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCombo txCombo)
                txCombo.OnSelectedValuePathChanged((string)eArgs.OldValue, (string)eArgs.NewValue);
        }
        protected void OnSelectedValuePathChanged(string oldValue, string newValue)
        {
            m_useSelectedPath = newValue.IsUsed();
            SetList();
        }
        #endregion

        private void SetItem(object itmObject, object itmValue)
        {
            // With no source, the selection is left as it is; SetItem does nothing.
            if (ItemsSource == null) return;            // no-data

            object itmObj = null;
            object itmVal = null;
            if (itmObject != null || itmValue != null)      // one must have a value
            {
                if (itmObject == null)                      // if Value not Object
                {
                    // Only a value was given: the item is looked up by value, and the value is
                    // kept only if a matching item exists, so an unknown value clears both.
                    itmObj = ResolveItem(itmValue);
                    itmVal = (itmObj != null) ? itmValue : null;
                }
                else
                {
                    itmObj = itmObject;
                    itmVal = ResolveValue(itmObject);
                    // This early exit compares references, so a boxed value that is equal but a
                    // different object still goes on through.
                    if (itmVal == itmValue && SelectedItem == itmObject) return;
                }
            }
            // Only one property is set per call. Its change callback re-enters SetItem, which
            // moves on to the next branch, until item and value both match and the last branch
            // updates the display.
            if (SelectedItem != itmObj)
                SelectedItem = itmObj;
            else if (!CompareValues(SelectedValue, itmVal))
                SelectedValue = itmVal;
            else if (!m_isTextUpdating)
            {
                // Reached only when item and value already agree, so the text and the bound source
                // are updated once per change, and not during type-ahead.
                Text = ResolveDisplay(itmObj, itmVal);
                ApplyDataTarget();                             // update only Bound source
            }
        }

        private void SelectListItem(Key key)
        {
            if (ItemsSource != null && ItemList != null)
            {
                int count = ItemList.Count;
                IEnumItem enumItem = SelectedItem as IEnumItem;
                if (count > 0)
                {
                    // Home hands the first entry to SetItem, while End and the other keys set
                    // SelectedItem directly and rely on its callback.
                    if (key == Key.Home)
                        SetItem(ItemList[0], null);                // empty item
                    else if (key == Key.End)
                        SelectedItem = ItemList[count - 1];
                    else if (count == 1 || enumItem == null && key == Key.Down)
                        SelectedItem = ItemList[0];
                    else if (enumItem != null)
                    {
                        // A current item that is not in ItemList, or a step past either end,
                        // leaves the selection unchanged.
                        int i = ItemList.IndexOf(enumItem);
                        if (i > -1)
                            if (key == Key.Up && i > 0)
                            {
                                --i;
                                SelectedItem = ItemList[i];
                            }
                            else if (key == Key.Down && i < count - 1)
                            {
                                ++i;
                                SelectedItem = ItemList[i];
                            }
                    }
                }
            }
        }


        private void FindInputDisplay(string newValue)
        {
            if (m_isTextUpdating) return;
            if (ItemsSource != null)
            {
                // Returns when the new text is the same as Text, ignoring case, so case-only edits
                // or echoes of the current display do not trigger a search.
                if (Text == null && newValue == null) return;
                if (Text?.Equals(newValue, StringComparison.OrdinalIgnoreCase) ?? false) return;
                if (ItemList != null)
                {
                    // A null input becomes an empty prefix, which skips the search and falls
                    // through to selecting the first entry.
                    string prefix = newValue.ToStringOrEmpty();
                    int count = ItemList.Count;
                    object itmObj = null;
                    object itmVal = null;
                    string itmDis = null;
                    // Each pass takes the first entry whose display text starts with the prefix,
                    // ignoring case. If none matches, the prefix is replaced by prefix.Left() and
                    // the pass repeats until the prefix is empty.
                    while (prefix.Length > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            itmObj = ItemList[i];
                            itmVal = ResolveValue(itmObj);
                            itmDis = ResolveDisplay(itmObj, itmVal);
                            if (itmDis.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                            {
                                // For entries Alpha and Beta, typing "be" selects Beta, shows
                                // "Beta", and selects from offset 2 for length 2, so further
                                // typing replaces the suggested tail.
                                m_isTextUpdating = true;
                                SelectedItem = itmObj;
                                PART_InputCtrl.Text = itmDis;
                                PART_InputCtrl.SelectionStart = prefix.Length;
                                PART_InputCtrl.SelectionLength = itmDis.Length - prefix.Length;
                                m_isTextUpdating = false;
                                return;
                            }
                        }
                        prefix = prefix.Left();
                    }
                }
                // No entry matched any prefix, so the selection falls back to the Home behaviour.
                SelectListItem(Key.Home);
            }
        }

        private string ResolveDisplay(object itmObject, object itmValue)
        {
            string display = null;
            // List items show ItemName, formatted with ItemKey unless DisplayFormat is Free; other
            // objects show their value text, or their own text when there is no value, and null
            // when both are null.
            if (itmObject is IEnumItem item)
            {
                if (DisplayFormat != ETxtFmtResult.Free)
                    display = item.ItemName.FormatCustom(DisplayFormat, item.ItemKey);
                else
                    display = item.ItemName;
            }
            else if (itmValue != null)
                display = itmValue.ToString();
            else
                display = itmObject?.ToString();

            // When printing into a boxed-font cell, the text is reshaped: spaced for IsFrmLeg
            // forms, boxed otherwise.
            if (IsPrinting && CellContext != null && CellContext.IsBoxedFont)
            {
                if (CellContext.TaxData.IsFrmLeg)
                    display = display.ToTaxSpaced();
                else
                    display = display.ToTaxBoxed();
            }
            return display;
        }

        private object ResolveValue(object itmObject)
        {
            // Plain objects are their own value; only IEnumItem entries have a separate ItemVal.
            if (itmObject is IEnumItem item)
                return item.ItemVal;
            return itmObject;
        }

        /// <summary>
        /// Linear search in list order; the first entry whose value matches by text wins, and null
        /// is returned when ItemList is null or nothing matches.
        /// </summary>
        private object ResolveItem(object itmValue)
        {
            if (ItemList != null)
            {
                int count = ItemList.Count;
                object itmObj = null;
                object itmVal = null;
                for (int i = 0; i < count; i++)
                {
                    itmObj = ItemList[i];
                    itmVal = ResolveValue(itmObj);
                    if (CompareValues(itmVal, itmValue))
                        return itmObj;
                }
            }
            return null;
        }

        private bool CompareValues(object orgValue, object newValue)
        {
            // Values are compared by their ToStringOrEmpty text, not by type, so an int 2 and the
            // string "2" count as equal.
            return orgValue.ToStringOrEmpty() == newValue.ToStringOrEmpty();
        }
    }
}
