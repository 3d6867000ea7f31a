/*
 * Popup that lists a cell's related cells, using templates and styles loaded once from
 * TxPopup.xaml in the static constructor. The constructor chooses the items source, item style,
 * item template and placement from the menu type (Link, Edit or Calc) and anchors the popup below
 * the host control. Open binds IsOpen two-way to the host property named by bindName and focuses
 * the first item, and Shut removes that binding. In Link mode, a mouse-up or Enter on a cell whose
 * RefType is not ManValue records Result and the selected item and closes the popup. Fire then
 * runs the form store's TaxFormLinkCmd for that cell. Escape closes with Result false.
 */
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace IxmeFen.TaxControls
{
    public class TxPopup : Popup, IDxPopup
    {
        #region Static definition

        private static readonly Type ThisType = typeof(TxPopup);

        private static DataTemplate sPopupTemplate = null;
        private static Style sLinkStyle = null;
        private static Style sEditStyle = null;
        private static DataTemplate sLinkTemplate = null;
        private static DataTemplate sEditTemplate = null;

        static TxPopup()
        {
            ResourceDictionary taxCtrlDict = new() { Source = new Uri($"{PackConstants.LibWpfTax}/Control/TxPopup/TxPopup.xaml", UriKind.RelativeOrAbsolute) };
            // An empty dictionary throws inside the static constructor, so every later use of the
            // type fails with a TypeInitializationException.
            if (taxCtrlDict.Count == 0)
            {
                throw new NotSupportedException();
            }
            // The "as" casts leave a field null when a key maps to an object of another type.
            sPopupTemplate = taxCtrlDict["templPopup"] as DataTemplate;
            sLinkStyle = taxCtrlDict["styleLinkItem"] as Style;
            sEditStyle = taxCtrlDict["styleEditItem"] as Style;
            sLinkTemplate = taxCtrlDict["templLinkItem"] as DataTemplate;
            sEditTemplate = taxCtrlDict["templEditItem"] as DataTemplate;
        }

        #endregion

        #region Private member

        private FrameworkElement m_hostCtrl;
        private WpfTax.EMenuType m_menuType;
        private string m_bindName;
        private ListBox m_listBox;
        private object m_resultVal;

        /// <summary>
        /// 270 is the default width; an Edit menu with any cell that has EditCellF raises it to
        /// 380.
        /// </summary>
        public int TemplateWidth = 270;
        public bool Result { get; private set; }

        public TxPopup(ITxCtrl txCtrl, WpfTax.EMenuType menuType, string bindName) : base()
        {
            m_hostCtrl = txCtrl as FrameworkElement;
            m_menuType = menuType;
            m_bindName = bindName;

            ContentPresenter popupContainer = new() { ContentTemplate = sPopupTemplate };
            Child = popupContainer;
            Placement = PlacementMode.Bottom;
            PlacementTarget = m_hostCtrl;
            // The negative-x placement rectangle and this offset together right-align the popup
            // with the host. For example, with Link and a host 100 wide, the rectangle starts at
            // -270 and the offset adds 100, so the left edge sits at -170 and a 270-wide popup
            // ends at the host's right edge.
            HorizontalOffset = m_hostCtrl.ActualWidth;
            VerticalOffset = 0;
            StaysOpen = false;
            AllowsTransparency = true;
            SnapsToDevicePixels = true;
            PopupAnimation = PopupAnimation.Fade;

            m_listBox = popupContainer.FindVisualChild<ListBox>();

            switch (menuType)
            {
                case WpfTax.EMenuType.Link:
                    m_listBox.ItemsSource = txCtrl.CellContext.RefCells;
                    m_listBox.ItemContainerStyle = sLinkStyle;
                    m_listBox.ItemTemplate = sLinkTemplate;
                    // Link preselects the first item so Space and Enter have a selection before
                    // the user clicks.
                    m_listBox.SelectedIndex = 0;
                    PlacementRectangle = new Rect(-270, 0, 270, 0);
                    break;
                case WpfTax.EMenuType.Edit:
                    m_listBox.ItemsSource = txCtrl.CellContext.EditCells;
                    m_listBox.ItemContainerStyle = sEditStyle;
                    m_listBox.ItemTemplate = sEditTemplate;
                    // When EditCells is null, the lifted comparison is false and the loop never
                    // runs, so the width stays 270.
                    for (int i = 0; i < txCtrl.CellContext.EditCells?.Count; i++)
                    {
                        if (txCtrl.CellContext.EditCells[i].EditCellF != null)
                        {
                            TemplateWidth = 380;
                            break;
                        }
                    }
                    PlacementRectangle = new Rect(-320, 0, 320, 0);
                    break;
                case WpfTax.EMenuType.Calc:
                    m_listBox.ItemsSource = txCtrl.CellContext.CalcCells;
                    m_listBox.ItemContainerStyle = sLinkStyle;
                    m_listBox.ItemTemplate = sEditTemplate;
                    PlacementRectangle = new Rect(-320, 0, 320, 0);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Event handler

        protected override void OnPreviewMouseUp(MouseButtonEventArgs eArgs)
        {
            FrameworkElement origSource = eArgs.OriginalSource as FrameworkElement;
            // A click whose source is a direct child of the popup is swallowed and selects
            // nothing.
            if (origSource != null && origSource.Parent == this)
            {
                eArgs.Handled = true;
                return;
            }
            base.OnPreviewMouseUp(eArgs);

            // Only Link menus close on mouse-up, and only when the selected item passes CheckCmd;
            // Edit and Calc menus stay open.
            if (m_menuType == WpfTax.EMenuType.Link)
            {
                if (CheckCmd())
                {
                    Result = true;
                    m_resultVal = m_listBox.SelectedItem;
                    SetValue(IsOpenProperty, false);
                }
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if (eArgs.Key == Key.Escape)
            {
                // Escape is handled only while focus is inside the popup; otherwise it passes on
                // to the base class.
                if (IsKeyboardFocusWithin)
                {
                    eArgs.Handled = true;
                    Result = false;
                    SetValue(IsOpenProperty, false);
                    return;
                }
            }
            else if (m_menuType == WpfTax.EMenuType.Link)
            {
                if (eArgs.Key == Key.Space)
                {
                    ListBoxItem item = m_listBox.ItemContainerGenerator.ContainerFromItem(m_listBox.SelectedItem) as ListBoxItem;
                    CheckBox check = item.FindVisualChild<CheckBox>();
                    if (check != null && check.IsVisible)
                    {
                        bool? value = check.IsChecked;
                        bool? newValue = true;
                        // The cycle runs null to true. A three-state box goes true to false and
                        // false to null; a two-state box simply inverts.
                        if (value == null)
                        {
                            newValue = true;
                        }
                        else if (check.IsThreeState)
                        {
                            newValue = (value == true) ? false : null;
                        }
                        else
                        {
                            newValue = !value;
                        }
                        check.SetValue(ToggleButton.IsCheckedProperty, newValue);
                        item.DxSetFocus();
                        eArgs.Handled = true;
                    }
                }
                else if (eArgs.Key.IsAnyOf(Key.Return, Key.Enter))
                {
                    // Enter on an item that fails CheckCmd closes the popup and returns focus to
                    // the host, leaving Result unchanged.
                    if (CheckCmd())
                    {
                        Result = true;
                        m_resultVal = m_listBox.SelectedItem;
                        SetValue(IsOpenProperty, false);
                        eArgs.Handled = true;
                    }
                    else
                    {
                        SetValue(IsOpenProperty, false);
                        m_hostCtrl.DxSetFocus();
                        eArgs.Handled = true;
                    }
                }
            }
            base.OnPreviewKeyDown(eArgs);
        }

        #endregion

        #region Interface

        public void Open()
        {
            // With a two-way binding updated on property change, the popup closing itself, for
            // example through StaysOpen false on an outside click, writes false back to the host
            // property.
            Binding binding = new()
            {
                Source = m_hostCtrl,
                Path = new PropertyPath(m_bindName),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ValidatesOnDataErrors = false,
                ValidatesOnExceptions = false
            };
            SetBinding(IsOpenProperty, binding);

            // If the first container has not been generated, the list box itself takes focus.
            if (m_listBox.ItemContainerGenerator.ContainerFromIndex(0) is ListBoxItem item)
            {
                if (m_menuType == WpfTax.EMenuType.Link)
                {
                    item.DxSetFocus();
                }
                else if (item.FindVisualChild<TxEntry>(true, "PART_EntryS") is TxEntry edit)
                {
                    edit.DxSetFocus();
                }
            }
            else
            {
                m_listBox.DxSetFocus();
            }
        }

        public void Shut()
        {
            BindingExpression expr1 = GetBindingExpression(IsOpenProperty);
            // Only an active binding is cleared, so calling Shut before Open or calling it twice
            // does nothing.
            if (expr1 != null && expr1.Status == BindingStatus.Active)
            {
                Validation.ClearInvalid(expr1);
                BindingOperations.ClearBinding(this, IsOpenProperty);
            }
        }

        public void Fire()
        {
            if (m_menuType == WpfTax.EMenuType.Link)
            {
                // Fire acts only after a Link popup closed with Result true, and only if the host
                // supplies a form store through TxContext.FrmViewVMProperty.
                if (Result)
                {
                    if (m_resultVal is WpfTax.RefTaxCell linkCell)
                    {
                        if (linkCell.RefType != TaxDefines.ERefType.ManValue)
                        {
                            if (m_hostCtrl.GetValue(TxContext.FrmViewVMProperty) is WpfTax.ITxFrmStore frmStore)
                            {
                                frmStore.TaxFormLinkCmd.Execute(linkCell.TaxCell);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Private method

        private bool CheckCmd()
        {
            // Items that are not RefTaxCell, or whose RefType is ManValue, never count as
            // commands; the mouse, Enter and Fire paths all apply this same test.
            if (m_listBox?.SelectedItem is WpfTax.RefTaxCell linkCell)
            {
                if (linkCell.RefType != TaxDefines.ERefType.ManValue)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
