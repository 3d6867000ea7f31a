/*
 * Shows the members of an enum type as list items and keeps a bound value, SelectedObjValue, in
 * step with the selection in both directions. The enum type comes from EnumType, or is looked up
 * on the DataContext through the binding names of HiddenObjField. CollectEnumData fills
 * EnumCollection and makes it the ItemsSource, EnableEnumData marks items disabled or locked,
 * UpdateCaptions applies captions, UpdateBinding binds SelectedObjValue to the data property, and
 * SetSelection turns the bound value into a selection. Selection changes flow back through
 * SetObjValue, with IsWithinUpdate stopping the two directions from echoing into each other. Work
 * requested before the control is initialized is recorded in pending flags and replayed by
 * OnInitialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using IxmeFen.XamlConverter;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.Mvvm;
using IxmeFen.WpfFunc;

namespace IxmeFen.WpfControls
{
    /// <summary>
    /// Implements IEditorBinding by routing clear, error and binding calls to
    /// SelectedObjValueProperty, so the bound data property sees an enum value (or string or
    /// integer) rather than a list item.
    /// </summary>
    public class EnumListBox : BindableListBox, IEditorBinding
    {
        /// <summary>
        /// Set when CollectEnumData is called before initialization, without a DataContext, or with
        /// no way to find the enum type. While set, SetObjValue and SetSelection do nothing; a
        /// later successful collect clears it.
        /// </summary>
        private bool m_pendingCollect;
        /// <summary>
        /// Set when UpdateBinding is called before the control is initialized, so that
        /// OnInitialized later replays the caption, binding and value steps.
        /// </summary>
        private bool m_pendingUpdate;

        // Enum Members
        protected Type m_enumType;
        /// <summary>
        /// Result of CollectEnumItems. It decides whether multi-select values are OR-ed or summed,
        /// whether Disabled/Locked enums are read as bitmasks or lists, and whether Multiple
        /// selection mode is kept.
        /// </summary>
        private bool m_enumIsFlags;
        /// <summary>
        /// Every item shown by the list; it is assigned as ItemsSource in CollectEnumItems and is
        /// refilled only when empty.
        /// </summary>
        protected NotifyUICollection<IEnumListItem> EnumCollection;
        /// <summary>
        /// In multi-select mode, the items currently selected; GetSelectedValue combines their
        /// values into one enum value.
        /// </summary>
        protected NotifyUICollection<IEnumListItem> ValueCollection;

        #region Helpers

        /// <summary>
        /// Raised around changes the control makes itself, so the selection and value callbacks
        /// they trigger return early instead of writing back.
        /// </summary>
        protected bool IsWithinUpdate { get; set; }
        protected bool IsSingleSelect =>
            SelectionMode == System.Windows.Controls.SelectionMode.Single;
        /// <summary>
        /// The zero value of the current enum type, set in CollectEnumItems; it stands for "nothing
        /// selected" and replaces a null bound value. It stays null until items are first
        /// collected.
        /// </summary>
        protected object EnumNullValue { get; set; }

        /// <summary>
        /// SelectedValuePath "ItemVal" makes SelectedValue the item's ItemVal, so
        /// OnSelectedValueChanged fires when the chosen enum value changes.
        /// </summary>
        public EnumListBox() : base()
        {
            AllowDrop = false;
            EnumCollection = new NotifyUICollection<IEnumListItem>(false);
            ValueCollection = new NotifyUICollection<IEnumListItem>(false);
            SelectedValuePath = "ItemVal";

            // The enum type and the bound property can depend on the DataContext, so a new
            // DataContext reruns the whole collect, caption, binding and selection sequence.
            DataContextChanged += OnDataContextChanged;
        }

        /*= = = = = EnumType DP =============================================*/

        public Type EnumType
        {
            get
            {
                return (Type)GetValue(EnumTypeProperty);
            }
            set
            {
                SetValue(EnumTypeProperty, value);
            }
        }

        /*= = = = = EnumOnly Value DP =========================================*/

        public object EnumOnlyValue
        {
            get
            {
                return GetValue(EnumOnlyValueProperty);
            }
            set
            {
                SetValue(EnumOnlyValueProperty, value);
            }
        }

        /*= = = = = EnumMin Value DP ==========================================*/

        public object EnumMinValue
        {
            get
            {
                return GetValue(EnumMinValueProperty);
            }
            set
            {
                SetValue(EnumMinValueProperty, value);
            }
        }

        /*= = = = = EnumMax Value DP ==========================================*/

        public object EnumMaxValue
        {
            get
            {
                return GetValue(EnumMaxValueProperty);
            }
            set
            {
                SetValue(EnumMaxValueProperty, value);
            }
        }

        /*= = = = = IgnoreZero DP =============================================*/

        public bool IgnoreZero
        {
            get
            {
                return (bool)GetValue(IgnoreZeroProperty);
            }
            set
            {
                SetValue(IgnoreZeroProperty, value);
            }
        }

        /*= = = = = DisabledEnums DP ==========================================*/

        public object DisabledEnums
        {
            get
            {
                return GetValue(DisabledEnumsProperty);
            }
            set
            {
                SetValue(DisabledEnumsProperty, value);
            }
        }

        /*= = = = = LockedEnums DP ============================================*/

        public object LockedEnums
        {
            get
            {
                return GetValue(LockedEnumsProperty);
            }
            set
            {
                SetValue(LockedEnumsProperty, value);
            }
        }

        /// <summary>
        /// Shared change callback for EnumType, EnumOnlyValue, EnumMinValue, EnumMaxValue,
        /// IgnoreZero, DisabledEnums and LockedEnums; any of them rebuilds the list.
        /// </summary>
        private static void OnEnumDisplayChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is EnumListBox theListbox) { theListbox.OnEnumDisplayChanged(); }
        }

        private void OnEnumDisplayChanged()
        {
            // Clearing under IsWithinUpdate keeps the selection changes raised by removing items
            // from writing back to the bound value. An empty EnumCollection is also what lets
            // CollectEnumData refill it.
            IsWithinUpdate = true;
            EnumCollection.Clear();
            IsWithinUpdate = false;

            // EnumType is only adopted while no type is held, so a later change of EnumType does
            // not replace a type that is already set.
            if (m_enumType == null) { m_enumType = EnumType; }
            // A list can only be built when the type is known or can still be resolved through
            // HiddenObjField. Otherwise the selection is cleared and only the binding and label
            // are refreshed.
            if (m_enumType != null || HiddenObjField != null)
            {
                CollectEnumData();
                EnableEnumData();
                UpdateCaptions(true);
                UpdateBinding();
                SetSelection();
                SetTextLabel();
            }
            else
            {
                SelectedItem = null;
                UpdateBinding();
                SetTextLabel();
            }
        }

        /*= = = = = Use Integer DP =============================================*/

        public bool UseInteger
        {
            get
            {
                return (bool)GetValue(UseIntegerProperty);
            }
            set
            {
                SetValue(UseIntegerProperty, value);
            }
        }

        /*= = = = = Show Image DP =============================================*/

        public bool ShowImage
        {
            get
            {
                return (bool)GetValue(ShowImageProperty);
            }
            set
            {
                SetValue(ShowImageProperty, value);
            }
        }

        /*= = = = = Use Caption DP =============================================*/

        public bool UseCaption
        {
            get
            {
                return (bool)GetValue(UseCaptionProperty);
            }
            set
            {
                SetValue(UseCaptionProperty, value);
            }
        }

        /*= = = = = Lng Caption DP =============================================*/

        public bool LngCaption
        {
            get
            {
                return (bool)GetValue(LngCaptionProperty);
            }
            set
            {
                SetValue(LngCaptionProperty, value);
            }
        }

        /*= = = = = IsSorted DP ==============================================*/

        public bool IsSorted
        {
            get
            {
                return (bool)GetValue(IsSortedProperty);
            }
            set
            {
                SetValue(IsSortedProperty, value);
            }
        }

        /*= = = = = Use String DP =============================================*/

        public bool UseString
        {
            get
            {
                return (bool)GetValue(UseStringProperty);
            }
            set
            {
                SetValue(UseStringProperty, value);
            }
        }

        /*= = = Hidden ObjField DP =========================================*/

        public object HiddenObjField
        {
            get { return GetValue(HiddenObjFieldProperty); }
            set { SetValue(HiddenObjFieldProperty, value); }
        }

        /// <summary>
        /// Change callback for HiddenObjField, passing old and new values on to OnObjFieldChanged.
        /// </summary>
        private static void OnHiddenObjFieldChanged(
            DependencyObject dpObj,
            DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is EnumListBox theComboBox)
            {
                theComboBox.OnObjFieldChanged(
                    eArgs.OldValue, eArgs.NewValue);
            }
        }

        /// <summary>
        /// A new non-null field clears and recollects the items before rebinding. A null field
        /// keeps the current items and only rebinds and reselects. Unlike OnEnumDisplayChanged,
        /// this path does not call EnableEnumData.
        /// </summary>
        public void OnObjFieldChanged(object oldValue, object newValue)
        {
            if (newValue != oldValue)
            {
                if (newValue != null)
                {
                    IsWithinUpdate = true;
                    EnumCollection.Clear();
                    IsWithinUpdate = false;
                    CollectEnumData();
                }

                UpdateCaptions(true);
                UpdateBinding();
                SetSelection();
                SetTextLabel();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs the same sequence as OnEnumDisplayChanged but without clearing EnumCollection, so
        /// items are only collected if the list is still empty, for example after an earlier
        /// deferred attempt.
        /// </summary>
        private void OnDataContextChanged(
            object sender, DependencyPropertyChangedEventArgs e)
        {
            CollectEnumData();
            EnableEnumData();
            UpdateCaptions(true);
            UpdateBinding();
            SetSelection();
            SetTextLabel();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// The control sets ItemsSource and SelectedItem itself, so any Dsx bindings on them are
        /// removed first. Then the work deferred by the pending flags is replayed.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            BindingHelper.ClearDsxBinding(this, ItemsSourceProperty);
            BindingHelper.ClearDsxBinding(this, SelectedItemProperty);

            if (m_pendingCollect)
            {
                m_pendingCollect = false;
                CollectEnumData();
            }
            // m_pendingCollect is checked again because CollectEnumData sets it back when the
            // DataContext or type is still missing. In that case the deferred binding update keeps
            // waiting.
            if (!m_pendingCollect && m_pendingUpdate)
            {
                m_pendingUpdate = false;
                UpdateCaptions(true);
                UpdateBinding();
                SetObjValue();
            }

            SetSelection();
            SetTextLabel();
        }

        /// <summary>
        /// Multi-select path only: ValueCollection is kept equal to the selection by applying the
        /// removed and added items of each change. The Contains check keeps an item from being
        /// added twice.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            if (IsWithinUpdate || IsSingleSelect) { return; }

            if (SelectedItems != null)
            {
                ValueCollection.BeginUpdate(false);

                foreach (IEnumListItem remItem in e.RemovedItems)
                {
                    ValueCollection.Remove(remItem);
                }
                foreach (IEnumListItem addItem in e.AddedItems)
                {
                    if (!ValueCollection.Contains(addItem))
                    {
                        ValueCollection.Add(addItem);
                    }
                }

                ValueCollection.EndUpdate();
            }

            SetObjValue();
        }

        /// <summary>
        /// Single-select path only. SelectedValue changes here because SelectedValuePath is
        /// ItemVal.
        /// </summary>
        protected override void OnSelectedValueChanged(object oldValue, object newValue)
        {
            base.OnSelectedValueChanged(oldValue, newValue);
            if (IsWithinUpdate || !IsSingleSelect) { return; }
            SetObjValue();
        }

        /// <summary>
        /// A change of the bound value from outside is pushed into the list selection.
        /// </summary>
        protected override void OnSelectedObjValueChanged(object oldValue, object newValue)
        {
            base.OnSelectedObjValueChanged(oldValue, newValue);
            SetSelection();
            SetTextLabel();
        }

        /// <summary>
        /// Single mode converts the selected item's ItemVal to the enum type. Multi mode folds
        /// ValueCollection: for a flags enum with items 1 and 4 selected the result is 1|4 = 5, and
        /// for a non-flags enum the values are summed. The result is EnumNullValue when no type is
        /// known or nothing is selected.
        /// </summary>
        protected object GetSelectedValue()
        {
            object value = EnumNullValue;

            if (IsSingleSelect)
            {
                if (m_enumType != null)
                {
                    if (SelectedItem is IEnumListItem item)
                    {
                        value = Enum.ToObject(m_enumType, item.ItemVal);
                    }
                }
            }
            else
            {
                if (SelectedItems != null)
                {
                    ulong item;
                    // With an empty ValueCollection the result stays 0, giving the enum's zero
                    // value.
                    ulong result = 0;

                    foreach (IEnumListItem ItemVal in ValueCollection)
                    {
                        item = Convert.ToUInt64(ItemVal.ItemVal);

                        if (m_enumIsFlags) { result |= item; }
                        else { result += item; }
                    }

                    if (m_enumType != null)
                    {
                        value = Enum.ToObject(m_enumType, result);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Writes the selection to SelectedObjValue only when it differs from the current value.
        /// The comparison is by text when UseString is set and by unsigned number otherwise, and
        /// the write happens under IsWithinUpdate so the resulting OnSelectedObjValueChanged does
        /// not reselect.
        /// </summary>
        private void SetObjValue()
        {
            if (IsWithinUpdate || m_enumType == null || m_pendingCollect) { return; }

            object value = GetSelectedValue();
            // A null bound value counts as enum zero, so clearing the selection against a null
            // source makes no write.
            object objValue = (SelectedObjValue ?? EnumNullValue);

            if (UseString)
            {
                string sNewValue = value.ToString();
                string sOldValue = objValue.ToString();

                if (sNewValue != sOldValue)
                {
                    IsWithinUpdate = true;
                    SelectedObjValue = sNewValue;
                    IsWithinUpdate = false;
                }
            }
            else
            {
                var iNewValue = Convert.ToUInt64(value);
                var iOldValue = Convert.ToUInt64(objValue);

                if (iOldValue != iNewValue)
                {
                    IsWithinUpdate = true;
                    SelectedObjValue = value;
                    IsWithinUpdate = false;
                }
            }
        }

        /// <summary>
        /// Reverse of SetObjValue: reads SelectedObjValue and selects the matching items, doing
        /// nothing while an update or collect is pending or while no enum source exists.
        /// </summary>
        private void SetSelection()
        {
            if (IsWithinUpdate || m_pendingCollect || m_enumType == null && HiddenObjField == null) { return; }

            ulong iValue;
            ulong iItem;
            object value = GetSelectedValue();
            object objValue = SelectedObjValue ?? EnumNullValue;

            if (UseString)
            {
                // With UseString the bound text is parsed as an enum name through Enum.Parse. Text
                // that IsUsed does not accept becomes enum zero.
                if ((objValue?.ToString()).IsUsed())
                {
                    objValue = Enum.Parse(m_enumType, objValue.ToString());
                }
                else { objValue = EnumNullValue; }
            }
            iValue = Convert.ToUInt64(value);
            iItem = Convert.ToUInt64(objValue);

            // The list is left alone when an item is selected and its value already equals the
            // bound value, which avoids needless selection events.
            if (SelectedItem == null || iValue != iItem)
            {
                ulong EnumVal = 0;
                IsWithinUpdate = true;

                if (IsSingleSelect)
                {
                    bool retVal = false;

                    // Single mode picks the first item whose numeric value equals the bound value.
                    foreach (IEnumListItem cItem in EnumCollection)
                    {
                        EnumVal = Convert.ToUInt64(cItem.ItemVal);

                        if (EnumVal == iItem)
                        {
                            SelectedItem = cItem;
                            retVal = true;
                            break;
                        }
                    }

                    // When nothing matches, the selection is cleared only if HiddenObjField is
                    // set; otherwise the previous selection stays.
                    if (!retVal && HiddenObjField != null)
                    {
                        SelectedItem = null;
                    }
                }
                else
                {
                    // Multi mode rebuilds ValueCollection. An item is selected when all of its
                    // bits are in the bound value and it is not disabled. With a bound value of 5,
                    // items 1 and 4 are selected and 2 is not; an item with value 0 also passes
                    // the bit test, since 0 & 5 equals 0.
                    ValueCollection.BeginUpdate(false);
                    ValueCollection.Clear();
                    bool isSelected = false;

                    foreach (IEnumListItem eItem in EnumCollection)
                    {
                        try
                        {
                            EnumVal = Convert.ToUInt64(eItem.ItemVal);

                            isSelected = (EnumVal & iItem) == EnumVal;
                            isSelected &= !eItem.IsDisabled;
                        }
                        catch { isSelected = false; }

                        if (isSelected) { ValueCollection.Add(eItem); }
                    }

                    ValueCollection.EndUpdate();
                    // Hands the rebuilt set to the list box's selection while IsWithinUpdate is
                    // still raised, so OnSelectionChanged ignores the resulting events.
                    SetSelectedItems(ValueCollection);
                }

                IsWithinUpdate = false;
            }
        }

        /// <summary>
        /// Hook for derived controls to refresh a text label; it does nothing here.
        /// </summary>
        protected virtual void SetTextLabel() { }
        #endregion

        #region Methods

        // Load the EnumItems from the data object using a specializied class.
        // Call this method when DataContext is set
        public void CollectEnumData()
        {
            // Missing initialization, DataContext or enum source marks the collect as pending
            // instead of failing; OnInitialized or a later change retries it.
            if (!IsInitialized || DataContext == null ||
                m_enumType == null && HiddenObjField == null)
            {
                m_pendingCollect = true;
                return;
            }

            // With no explicit EnumType, the type is resolved from the DataContext using the
            // binding names behind HiddenObjField.
            if (m_enumType == null)
            {
                string[] bindNames = ObjBindHelper.GetObjBindingNames(this, HiddenObjField);
                m_enumType = DxEnumHelper.GetEnumDataType(DataContext, bindNames);
            }

            // Items are only collected into an empty collection; callers that need a rebuild clear
            // EnumCollection first.
            if (EnumCollection.IsEmpty() && m_enumType != null)
            {
                m_enumIsFlags = CollectEnumItems(m_enumType);

                // Only flags enums keep Multiple selection mode; any other enum is switched to
                // Single.
                if (SelectionMode == System.Windows.Controls.SelectionMode.Multiple && !m_enumIsFlags)
                {
                    SelectionMode = System.Windows.Controls.SelectionMode.Single;
                }
            }


            m_pendingCollect = false;
        }

        /// <summary>
        /// Fills EnumCollection through the helper, filtered by EnumOnlyValue, EnumMinValue,
        /// EnumMaxValue and IgnoreZero. Its result is what CollectEnumData stores as m_enumIsFlags.
        /// </summary>
        protected virtual bool CollectEnumItems(Type enumType)
        {
            bool retVal = DxEnumHelper.GetEnumDataCollection<EnumListItem>(
              enumType, EnumOnlyValue,
              EnumMinValue, EnumMaxValue,
              ref EnumCollection, IgnoreZero,
              ShowImage, UseCaption, IsSorted);

            // Setting ItemsSource to null before assigning the same collection again turns the
            // assignment into a real property change, so the list box reloads its items.
            ItemsSource = null;
            EnumNullValue = Enum.ToObject(enumType, 0);
            ItemsSource = EnumCollection;

            return retVal;
        }

        /// <summary>
        /// Every item's disabled and locked state is reset first, so flags from an earlier
        /// DisabledEnums or LockedEnums value do not carry over.
        /// </summary>
        public void EnableEnumData()
        {
            if (EnumCollection.IsEmpty()) { return; }

            foreach (IEnumListItem eItem in EnumCollection)
            {
                eItem.IsDisabled = false;
                eItem.IsLocked = false;
            }

            bool useDisabled = false;
            bool useLocked = false;
            Type disabledType = null;
            Type lockedType = null;

            // DisabledEnums is used in one of two forms: for a flags enum, a value of the enum
            // type itself read as a bitmask; for any other enum, a generic collection whose first
            // type argument is the enum type. Values of any other type are ignored.
            if (DisabledEnums != null)
            {
                disabledType = DisabledEnums.GetType();
                useDisabled = disabledType == m_enumType && m_enumIsFlags;
                useDisabled = useDisabled || disabledType.IsGenericType && disabledType.GenericTypeArguments[0] == m_enumType && !m_enumIsFlags;
            }

            if (LockedEnums != null)
            {
                lockedType = LockedEnums.GetType();
                useLocked = lockedType == m_enumType && m_enumIsFlags;
                useLocked = useLocked || lockedType.IsGenericType && lockedType.GenericTypeArguments[0] == m_enumType && !m_enumIsFlags;
            }

            if (!useDisabled && !useLocked) { return; }

            ulong EnumVal = 0;
            // In flags mode an item is marked when it shares any bit with the mask. With a mask of
            // 6, items 2, 4 and 3 are disabled and item 1 is not, unlike selection, which needs
            // all of an item's bits.
            ulong EnumDisabled = (useDisabled && m_enumIsFlags ? +Convert.ToUInt64(DisabledEnums) : 0);
            ulong EnumLocked = (useLocked && m_enumIsFlags ? +Convert.ToUInt64(LockedEnums) : 0);
            // The list form is read through IList, and each item's ItemVal is checked with
            // Contains.
            IList eDisabled = (!useDisabled || m_enumIsFlags ? null : (IList)DisabledEnums);
            IList eLocked = (!useLocked || m_enumIsFlags ? null : (IList)LockedEnums);

            foreach (IEnumListItem eItem in EnumCollection)
            {
                if (m_enumIsFlags)
                {
                    EnumVal = Convert.ToUInt64(eItem.ItemVal);
                    eItem.IsDisabled = useDisabled && ((EnumVal & EnumDisabled) != 0);
                    eItem.IsLocked = useLocked && ((EnumVal & EnumLocked) != 0);
                }
                else
                {
                    eItem.IsDisabled = (useDisabled && eDisabled.Contains(eItem.ItemVal));
                    eItem.IsLocked = (useLocked && eLocked.Contains(eItem.ItemVal));
                }
            }
        }

        /// <summary>
        /// Unless LngCaption is set, captions are applied to the items from ResText.Current, keyed
        /// by the enum type's Name. Nothing happens before a type and items exist.
        /// </summary>
        protected virtual void UpdateCaptions(bool forceUpdate)
        {
            if (m_enumType == null || EnumCollection.Count == 0) { return; }

            if (!LngCaption)
            {
                ResTextExt.ApplyEnumCaptions(
                  ResText.Current, m_enumType.Name, EnumCollection);
            }

            SetTextLabel();
        }
        #endregion

        #region Other Members

        public string PropertyName { get; private set; }

        /// <summary>
        /// In single mode, clearing SelectedValue passes through OnSelectedValueChanged to
        /// SetObjValue, which writes the enum zero value back.
        /// </summary>
        public void ClearValue()
        {
            SelectedValue = null;
        }

        public void ClearDsxErrors()
        {
            this.ClearDsxErrors(SelectedObjValueProperty);
        }

        public void ClearDsxBindings()
        {
            this.ClearDsxBinding(SelectedObjValueProperty);
        }

        /// <summary>
        /// Binds SelectedObjValue two-way to the named property and updates the source on every
        /// change.
        /// </summary>
        public void CreateDsxBindings(
            object dataContext, object propertyName, string forceCulture)
        {
            this.CreateDsxBinding(
                SelectedObjValueProperty,
                BindingMode.TwoWay, dataContext, propertyName,
                UpdateSourceTrigger.PropertyChanged, 0, true);
        }

        public object GetInnerValue() { return null; }

        /// <summary>
        /// Before initialization this only records m_pendingUpdate. Afterwards it binds
        /// SelectedObjValue to the property named by HiddenObjField, either directly or, with
        /// UseInteger, through an IntegerToEnumConverter cached per enum type in
        /// DictConverter.EnumConverters and created on first use.
        /// </summary>
        public void UpdateBinding()
        {
            if (!IsInitialized)
            {
                m_pendingUpdate = true;
                return;
            }

            if (HiddenObjField != null)
            {
                string propName = ObjBindHelper.GetObjFieldBindingName(this, HiddenObjField);

                if (propName.IsUsed())
                {
                    // The previous binding is cleared before the new one is created; without a
                    // DataContext the control is simply left unbound.
                    ClearDsxBindings();

                    if (DataContext != null)
                    {
                        if (UseInteger && m_enumType != null)
                        {
                            IValueConverter converter = DictConverter.EnumConverters.GetValue(
                              m_enumType, () =>
                              {
                                  return new IntegerToEnumConverter() { EnumType = m_enumType };
                              });
                            this.CreateDsxConvertedBinding(SelectedObjValueProperty,
                                DataContext, propName, converter, null);
                        }
                        else
                        {
                            CreateDsxBindings(DataContext, propName, string.Empty);
                        }
                    }
                }
            }
        }
        #endregion

        #region Dependency Properties

        private static readonly Type ThisType;

        public static readonly DependencyProperty EnumTypeProperty;
        internal static readonly DependencyProperty EnumOnlyValueProperty;
        internal static readonly DependencyProperty EnumMinValueProperty;
        internal static readonly DependencyProperty EnumMaxValueProperty;
        public static readonly DependencyProperty IgnoreZeroProperty;
        internal static readonly DependencyProperty DisabledEnumsProperty;
        internal static readonly DependencyProperty LockedEnumsProperty;
        internal static readonly DependencyProperty UseIntegerProperty;
        internal static readonly DependencyProperty ShowImageProperty;
        public static readonly DependencyProperty UseCaptionProperty;
        public static readonly DependencyProperty LngCaptionProperty;
        internal static readonly DependencyProperty IsSortedProperty;
        internal static readonly DependencyProperty UseStringProperty;
        public static readonly DependencyProperty HiddenObjFieldProperty;
        #endregion

        /// <summary>
        /// Registers the dependency properties. The seven properties that shape the item list share
        /// OnEnumDisplayChanged, and HiddenObjField has its own callback. UseInteger, ShowImage,
        /// UseCaption, LngCaption, IsSorted and UseString have no callback, so a change to them
        /// only takes effect at the next rebuild or rebinding.
        /// </summary>
        static EnumListBox()
        {
            ThisType = typeof(EnumListBox);

            EnumTypeProperty = DependencyProperty.Register(
              "EnumType", typeof(Type), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            EnumOnlyValueProperty = DependencyProperty.Register(
              "EnumOnlyValue", typeof(object), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            EnumMinValueProperty = DependencyProperty.Register(
              "EnumMinValue", typeof(object), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            EnumMaxValueProperty = DependencyProperty.Register(
              "EnumMaxValue", typeof(object), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            IgnoreZeroProperty = DependencyProperty.Register(
              "IgnoreZero", typeof(bool), ThisType,
              new PropertyMetadata(false, OnEnumDisplayChanged));

            DisabledEnumsProperty = DependencyProperty.Register(
              "DisabledEnums", typeof(object), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            LockedEnumsProperty = DependencyProperty.Register(
              "LockedEnums", typeof(object), ThisType,
              new PropertyMetadata(null, OnEnumDisplayChanged));

            UseIntegerProperty = DependencyProperty.Register(
              "UseInteger", typeof(bool), ThisType,
              new PropertyMetadata(false));

            ShowImageProperty = DependencyProperty.Register(
              "ShowImage", typeof(bool), ThisType,
              new PropertyMetadata(false));

            UseCaptionProperty = DependencyProperty.Register(
              "UseCaption", typeof(bool), ThisType,
              new PropertyMetadata(true));

            LngCaptionProperty = DependencyProperty.Register(
              "LngCaption", typeof(bool), ThisType,
              new UIPropertyMetadata(false));

            IsSortedProperty = DependencyProperty.Register(
              "IsSorted", typeof(bool), ThisType,
              new PropertyMetadata(false));

            UseStringProperty = DependencyProperty.Register(
              "UseString", typeof(bool), ThisType,
              new PropertyMetadata(false));

            HiddenObjFieldProperty = DependencyProperty.Register(
              "HiddenObjField", typeof(object), ThisType,
              new PropertyMetadata(null, OnHiddenObjFieldChanged));
        }
    }
}
