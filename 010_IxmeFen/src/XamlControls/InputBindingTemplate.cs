/*
 * An empty FrameworkElement whose XAML content fills its inherited InputBindings collection.
 */
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace IxmeFen.XamlControls
{
  [ContentProperty( "InputBindings" )]
  public class InputBindingTemplate : FrameworkElement
  {
  }
}
