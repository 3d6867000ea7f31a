/*
 * Lets a Button click itself through a hot key: on load it hooks the host window's PreviewKeyDown,
 * on unload it unhooks it, and the handler calls OnClick for a matching key.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.WpfControls
{
  /// <summary>
  /// Button that takes the Button styles around it and is also pressed by its HotKey anywhere in
  /// its window.
  /// </summary>
  public class DxButton : Button
  {
    public static readonly DependencyProperty HotKeyProperty =
      DependencyProperty.Register(nameof(HotKey), typeof(Key), typeof(DxButton), new PropertyMetadata(Key.None));

    private Window m_window;

    public DxButton()
    {
      // Implicit styles are keyed by exact type, so this reference makes a Button style apply to
      // this subclass.
      SetResourceReference(StyleProperty, typeof(Button));
      // The window is kept so Unloaded detaches from the same window; without a window, no hot key
      // works.
      Loaded += (s, e) => { m_window = Window.GetWindow(this); if (m_window != null) m_window.PreviewKeyDown += OnWindowKeyDown; };
      Unloaded += (s, e) => { if (m_window != null) m_window.PreviewKeyDown -= OnWindowKeyDown; m_window = null; };
    }

    public Key HotKey
    {
      get => (Key)GetValue(HotKeyProperty);
      set => SetValue(HotKeyProperty, value);
    }

    private void OnWindowKeyDown(object sender, KeyEventArgs e)
    {
      // Key.None turns the hot key off; disabled or hidden buttons ignore it.
      if (HotKey == Key.None || e.Key != HotKey || !IsEnabled || !IsVisible)
        return;
      OnClick();
      // Marking it handled keeps the key from reaching the focused element.
      e.Handled = true;
    }
  }
}
