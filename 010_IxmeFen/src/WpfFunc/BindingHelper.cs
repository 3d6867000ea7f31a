/*
 * Builds and removes WPF bindings from code. CreateDsxBinding and CreateDsxConvertedBinding both
 * get a Binding from InternalCreateDsxBinding that points at an explicit source object and
 * property path. With a PropertyChanged trigger, that binding reports source updates.
 * CreateDsxBinding then attaches a SourceUpdated handler that makes WPF re-query command
 * CanExecute states, and ClearDsxBinding detaches that handler again. Connect, ConnectOneWay and
 * Disconnect are plainer helpers that attach or remove a binding on any DependencyObject.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;


namespace IxmeFen.WpfFunc
{
  public static class BindingHelper
  {
    //
    public static void ClearDsxErrors(this FrameworkElement uiControl, DependencyProperty dp)
    {
      var bindingExpr = uiControl.GetBindingExpression(dp);
      if (bindingExpr != null)
      {
        // Covers an active binding and the error states PathError, UpdateTargetError and
        // UpdateSourceError, which are the BindingStatus values from PathError upward.
        if ((bindingExpr.Status == BindingStatus.Active) || (bindingExpr.Status >= BindingStatus.PathError))
        {
          Validation.ClearInvalid(bindingExpr);
        }
      }
    }

    //
    public static void ClearDsxBinding(this FrameworkElement uiControl, DependencyProperty dp)
    {
      if (uiControl != null)
      {
        var bindingExpr = uiControl.GetBindingExpression(dp);
        if (bindingExpr != null)
        {
          // Validation errors are cleared before the binding is removed, so no error marker stays
          // on the control.
          if (bindingExpr.Status == BindingStatus.Active)
          {
            Validation.ClearInvalid(bindingExpr);
            BindingOperations.ClearBinding(uiControl, dp);
          }
          // Mirrors CreateDsxBinding, which attaches the handler only when NotifyOnSourceUpdated
          // is set.
          if (bindingExpr.ParentBinding.NotifyOnSourceUpdated)
          {
            Binding.RemoveSourceUpdatedHandler(uiControl, InvalidateRequerySuggested);
          }
        }
      }
    }

    //
    public static bool CreateDsxConvertedBinding(this FrameworkElement uiControl, DependencyProperty dp, object dataContext, object propertyName, IValueConverter converter, object converterParameter)
    {
      var bindingExpr = InternalCreateDsxBinding(uiControl, dp, BindingMode.TwoWay, dataContext, propertyName, UpdateSourceTrigger.PropertyChanged, 0);
      bindingExpr.Converter = converter;                    // hook a value converter if needed
      bindingExpr.ConverterParameter = converterParameter;  // pass parameter to converter
      // SetBinding returns the resulting expression; a non-null result is reported as success.
      return uiControl.SetBinding(dp, bindingExpr) != null;
    }

    //
    public static bool CreateDsxBinding(this FrameworkElement uiControl, DependencyProperty dp, BindingMode bindingMode, object dataContext, object propertyName, UpdateSourceTrigger updateMode = UpdateSourceTrigger.PropertyChanged, int bindingDelay = 0, bool notifyOnValidationErrors = true)
    {
      var bindingExpr = InternalCreateDsxBinding(uiControl, dp, bindingMode, dataContext, propertyName, updateMode, bindingDelay, notifyOnValidationErrors);
      var bindingExprBase = uiControl.SetBinding(dp, bindingExpr);
      if (bindingExpr.NotifyOnSourceUpdated)
      {
        // Each source update then triggers a command re-query, so buttons bound to commands
        // refresh their enabled state after user input.
        Binding.AddSourceUpdatedHandler(uiControl, InvalidateRequerySuggested);
      }
      return bindingExprBase != null;
    }
    static Binding InternalCreateDsxBinding(FrameworkElement uiControl, DependencyProperty dp, BindingMode bindingMode, object dataContext, object propertyName, UpdateSourceTrigger updateMode, int bindingDelay, bool notifyOnValidationErrors = true)
    {
      Binding bindingExpr = null;
      // Both dataContext and propertyName must be non-null; otherwise the method returns null and
      // builds no binding.
      if ((dataContext != null) && (propertyName != null))
      {
        var pName = propertyName.ToString();
        bindingExpr = new Binding();
        bindingExpr.Source = dataContext;
        bindingExpr.Path = new PropertyPath(pName);
        bindingExpr.Mode = bindingMode;
        bindingExpr.UpdateSourceTrigger = updateMode;
        // Data-error and exception validation are turned off; the ClearDsx methods reset any
        // validation state through Validation.ClearInvalid.
        bindingExpr.ValidatesOnDataErrors = false;
        bindingExpr.ValidatesOnExceptions = false;
        // Only a PropertyChanged trigger turns on source-update notification, and that decides
        // whether CreateDsxBinding adds its handler.
        bindingExpr.NotifyOnSourceUpdated = updateMode == UpdateSourceTrigger.PropertyChanged;
        if (bindingDelay > 0)
        {
          // Delay is in milliseconds and is set only for positive values; with 0 each change is
          // pushed at once.
          bindingExpr.Delay = bindingDelay;
        }
        bindingExpr.NotifyOnValidationError = notifyOnValidationErrors;
      }
      return bindingExpr;
    }

    //
    public static void ConnectOneWay(object sourceClass, string sourceProperty, DependencyObject targetClass, DependencyProperty targetProperty)
    {
      Connect(sourceClass, sourceProperty, targetClass, targetProperty, BindingMode.OneWay);
    }
    public static void Connect(object sourceClass, string sourceProperty, DependencyObject targetClass, DependencyProperty targetProperty, BindingMode bindingMode)
    {
      Binding binding = new Binding();
      binding.Source = sourceClass;
      binding.Path = new PropertyPath(sourceProperty);
      binding.Mode = bindingMode;
      binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
      // A failing SetBinding is swallowed, and the target property keeps whatever value or binding
      // it had before.
      try
      {
        BindingOperations.SetBinding(targetClass, targetProperty, binding);
      }
      catch { }
    }
    public static void Disconnect(DependencyObject targetClass, DependencyProperty targetProperty)
    {
      var bindingExpr = BindingOperations.GetBindingExpression(targetClass, targetProperty);
      // Only an active binding is cleared; inactive or failed bindings are left in place.
      if ((bindingExpr != null) && (bindingExpr.Status == BindingStatus.Active))
      {
        BindingOperations.ClearBinding(targetClass, targetProperty);
      }
    }

    static void InvalidateRequerySuggested(object sender, DataTransferEventArgs eArgs)
    {
      if (sender is DependencyObject d)
      {
        // Invoke runs synchronously on the element's dispatcher thread, where CommandManager makes
        // commands re-query CanExecute.
        d.Dispatcher.Invoke(new Action(() => CommandManager.InvalidateRequerySuggested()));
      }
    }
  }
}
