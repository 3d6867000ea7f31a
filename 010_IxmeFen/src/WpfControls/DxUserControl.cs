/*
 * Builds a row of two buttons in code, Save and then Cancel, whose Command properties follow this
 * control's FormSaveCommand and FormCancelCommand dependency properties. Setting or binding those
 * two commands on the control is therefore enough to wire both buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace IxmeFen.WpfControls
{
  /// <summary>
  /// The save and cancel buttons of a form, bound to its FormSaveCommand and FormCancelCommand.
  /// </summary>
  public class DxUserControl : UserControl
  {
    public static readonly DependencyProperty FormSaveCommandProperty =
      DependencyProperty.Register(nameof(FormSaveCommand), typeof(ICommand), typeof(DxUserControl));
    public static readonly DependencyProperty FormCancelCommandProperty =
      DependencyProperty.Register(nameof(FormCancelCommand), typeof(ICommand), typeof(DxUserControl));

    public DxUserControl()
    {
      var panel = new StackPanel { Orientation = Orientation.Horizontal };
      // Buttons are added in order, so Save sits left of Cancel in the horizontal panel.
      panel.Children.Add(NewButton("Save", FormSaveCommandProperty));
      panel.Children.Add(NewButton("Cancel", FormCancelCommandProperty));
      // The panel becomes the whole Content, so any Content given to the control later, for
      // example in XAML, replaces both buttons.
      Content = panel;
    }

    private Button NewButton(string caption, DependencyProperty commandProperty)
    {
      var button = new Button { Content = caption };
      // The path is taken from the registered property's name and the source is this control, so
      // the button's Command keeps following every later change of that dependency property.
      button.SetBinding(Button.CommandProperty, new Binding(commandProperty.Name) { Source = this });
      return button;
    }

    public ICommand FormSaveCommand
    {
      get => (ICommand)GetValue(FormSaveCommandProperty);
      set => SetValue(FormSaveCommandProperty, value);
    }

    public ICommand FormCancelCommand
    {
      get => (ICommand)GetValue(FormCancelCommandProperty);
      set => SetValue(FormCancelCommandProperty, value);
    }
  }
}
