/*
 * Creates, clears and resets WPF bindings on controls in code. CreateTaxBinding and
 * CreateTaxConvertedBinding build a Binding through InternalCreateTaxBinding and attach it,
 * returning whether an expression resulted. ClearTaxBinding and Disconnect remove a binding only
 * while it is active, and ClearTaxErrors and ClearTaxBinding also drop validation errors. Connect
 * binds any source property by name and ignores failures.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxmeFen.WpfTax;

public static class BindingHelper
{
    public static void ClearTaxErrors(FrameworkElement uiControl, DependencyProperty dp)
    {
        BindingExpression be = uiControl.GetBindingExpression(dp);
        if (be != null)
        {
            // Errors are cleared for an active binding and for the error states, which in
            // BindingStatus are PathError and the values after it: UpdateTargetError and
            // UpdateSourceError.
            if (be.Status == BindingStatus.Active || be.Status.ToInt32() >= BindingStatus.PathError.ToInt32())
            {
                Validation.ClearInvalid(be);
            }
        }
    }

    public static void ClearTaxBinding(FrameworkElement? uiControl, DependencyProperty dp)
    {
        if (uiControl is not null)
        {
            BindingExpression be = uiControl.GetBindingExpression(dp);
            // A missing or inactive binding is left alone; an active one loses its validation
            // errors first, then the binding itself.
            if (be is not null && be.Status == BindingStatus.Active)
            {
                Validation.ClearInvalid(be);
                BindingOperations.ClearBinding(uiControl, dp);
            }
        }
    }

    public static bool CreateTaxConvertedBinding(FrameworkElement uiControl, DependencyProperty dp, object? dataContext, object? propertyName, IValueConverter converter, object? converterParameter)
    {
        // The converted variant is always two-way, updates the source on each property change and
        // has no delay.
        Binding? newBinding = InternalCreateTaxBinding(uiControl, dp, BindingMode.TwoWay, dataContext, propertyName, UpdateSourceTrigger.PropertyChanged, 0);
        if (newBinding is null)
            return false;
        newBinding.Converter = converter;
        newBinding.ConverterParameter = converterParameter;
        return uiControl.SetBinding(dp, newBinding) is not null;
    }

    public static bool CreateTaxBinding(FrameworkElement uiControl, DependencyProperty dp, BindingMode bindingMode, object? dataContext, object? propertyName, UpdateSourceTrigger updateMode = UpdateSourceTrigger.PropertyChanged, int bindingDelay = 0, bool notifyOnValidationErrors = true)
    {
        Binding? newBinding = InternalCreateTaxBinding(uiControl, dp, bindingMode, dataContext, propertyName, updateMode, bindingDelay, notifyOnValidationErrors);
        if (newBinding is null)
            return false;
        return uiControl.SetBinding(dp, newBinding) is not null;
    }

    private static Binding? InternalCreateTaxBinding(FrameworkElement uiControl, DependencyProperty dp, BindingMode bindingMode, object? dataContext, object? propertyName, UpdateSourceTrigger updateMode, int bindingDelay, bool notifyOnValidationErrors = true)
    {
        Binding? result = null;
        // Without a source object or a property name no binding is built, and both public callers
        // return false.
        if (dataContext != null && propertyName != null)
        {
            string? propName = propertyName.ToString();

            // Validation through IDataErrorInfo and through exceptions is switched off, so this
            // binding raises no such errors itself.
            result = new Binding
            {
                Source = dataContext,
                Path = new PropertyPath(propName),
                Mode = bindingMode,
                UpdateSourceTrigger = updateMode,
                ValidatesOnDataErrors = false,
                ValidatesOnExceptions = false,
            };

            // A delay of zero or less keeps the binding's default, so source updates are not
            // postponed.
            if (bindingDelay > 0)
                result.Delay = bindingDelay;

            result.NotifyOnValidationError = notifyOnValidationErrors;
        }

        return result;
    }

    #region OneWay Binding

    /// <summary>
    /// One Way bindet die targetClass auf eine Eigenschaft des Sourceobjektes
    /// if link does not exist it is created
    /// </summary>
    public static void ConnectOneWay(object sourceClass, string sourceProperty, DependencyObject targetClass, DependencyProperty targetProperty) => Connect(sourceClass, sourceProperty, targetClass, targetProperty, BindingMode.OneWay);

    #endregion

    #region Bind

    /// <summary>
    /// Binds the Dependency property of target to the property of the source
    /// using a bindingmode
    /// </summary>
    public static void Connect(object sourceClass, string sourceProperty, DependencyObject targetClass, DependencyProperty targetProperty, BindingMode bindingMode)
    {
        Binding b = new()
        {
            Source = sourceClass,
            Path = new PropertyPath(sourceProperty),
            Mode = bindingMode,
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
        };
        // Any exception from SetBinding is swallowed, so a failed connection leaves the target
        // unchanged and the caller gets no signal.
        try
        {
            BindingOperations.SetBinding(targetClass, targetProperty, b);
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// loesche das Binding auf der gegebenen DepencencyProperty
    /// wenn ein aktives Binding existiert wird es geloescht
    /// </summary>
    public static void Disconnect(DependencyObject targetClass, DependencyProperty targetProperty)
    {
        BindingExpression be = BindingOperations.GetBindingExpression(targetClass, targetProperty);
        // A binding in any state other than active stays on the property.
        if (be is not null && be.Status == BindingStatus.Active)
        {
            BindingOperations.ClearBinding(targetClass, targetProperty);
        }
    }

    #endregion
}
