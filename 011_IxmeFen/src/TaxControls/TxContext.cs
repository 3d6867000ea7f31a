/*
 * Declares two inheritable attached properties that carry model references down the element tree:
 * an ITxFrmStore and the current ITxFrmItem. A value set on an ancestor can be read with the Get
 * methods from any descendant that does not set its own. Unlike the view, page and row properties
 * in TxBinding, neither has a change callback, so setting them triggers no rebuild. The browsable
 * attributes on the getters let XAML design tools offer the properties on FrameworkElement types
 * and their descendants.
 */
using System;
using System.Windows;

using IxmeFen.WpfTax;

namespace IxmeFen.TaxControls;
/// <summary>
/// Auxiliary class for model references
/// </summary>
public class TxContext: DependencyObject
{
    #region static fields

    /// <summary>
    /// Owner type passed to both RegisterAttached calls, so the properties are registered as
    /// belonging to TxContext.
    /// </summary>
    private static readonly Type ThisType = typeof(TxContext);

    #endregion

    #region FrmViewVM (FrmViewModel)

    /// <summary>FrmViewVMProperty</summary>
    public static readonly DependencyProperty FrmViewVMProperty = DependencyProperty.RegisterAttached(
            "FrmViewVM", typeof(ITxFrmStore), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetFrmViewVM
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    [System.Windows.AttachedPropertyBrowsableForChildrenAttribute(IncludeDescendants = true)]
    [System.Windows.AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
    public static ITxFrmStore GetFrmViewVM(DependencyObject obj) { return (ITxFrmStore)obj.GetValue(FrmViewVMProperty); }

    /// <summary>
    /// SetFrmViewVM
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetFrmViewVM(DependencyObject obj, ITxFrmStore value) { obj.SetValue(FrmViewVMProperty, value); }
    #endregion

    #region TaxFrmCurrentVM (TaxFormCurrentViewModel)

    /// <summary>TaxFrmCurrentVMProperty</summary>
    public static readonly DependencyProperty TaxFrmCurrentVMProperty = DependencyProperty.RegisterAttached(
            "TaxFrmCurrentVM", typeof(ITxFrmItem), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetTaxFrmCurrentVM
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    [System.Windows.AttachedPropertyBrowsableForChildrenAttribute(IncludeDescendants = true)]
    [System.Windows.AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
    public static ITxFrmItem GetTaxFrmCurrentVM(DependencyObject obj) { return (ITxFrmItem)obj.GetValue(TaxFrmCurrentVMProperty); }

    /// <summary>
    /// SetTaxFrmCurrentVM
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTaxFrmCurrentVM(DependencyObject obj, ITxFrmItem value) { obj.SetValue(TaxFrmCurrentVMProperty, value); }
    #endregion
}
