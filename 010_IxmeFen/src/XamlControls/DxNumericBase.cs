/*
 * Keeps a nullable numeric Value and the control's Text in step in both directions. A new Value,
 * or a change of HasGrpSeparator, rewrites Text in the current culture, and a new Text is parsed
 * back into Value. The shared m_isSyncing flag stops each direction from triggering the other.
 * DPBoundDataProperty names Value as the control's bound data property.
 */
using System.Globalization;
using System.Numerics;
using System.Windows;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// Numeric input: a DxText whose Value is the number its text shows, right aligned, with group
	/// separators unless HasGrpSeparator is false. Text that is no number gives a null Value.
	/// </summary>
	public class DxNumeric<T> : DxText where T : struct, INumber<T>
	{
		private static readonly System.Type ThisType = typeof(DxNumeric<T>);

		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(T?), ThisType,
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));
		/// <summary>
		/// Registered with OnValueChanged as well, so switching separators on or off reformats the
		/// current Value at once.
		/// </summary>
		public static readonly DependencyProperty HasGrpSeparatorProperty = DependencyProperty.Register("HasGrpSeparator", typeof(bool), ThisType,
			new PropertyMetadata(true, OnValueChanged));

		static DxNumeric()
		{
			TextAlignmentProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(TextAlignment.Right));
		}

		public T? Value { get => (T?)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
		public bool HasGrpSeparator { get => (bool)GetValue(HasGrpSeparatorProperty); set => SetValue(HasGrpSeparatorProperty, value); }

		public override DependencyProperty DPBoundDataProperty { get => ValueProperty; }

		/// <summary>
		/// True while one side is being written from the other; without it, setting Text here would
		/// parse it back into Value and loop.
		/// </summary>
		private bool m_isSyncing;

		private static void OnValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (dpObj is DxNumeric<T> ctrl && !ctrl.m_isSyncing)
			{
				ctrl.m_isSyncing = true;
				// Without separators "G" is used; with them int gets "N0" and other types "N". In
				// en-US, int 1234567 shows "1,234,567", and double 1234.5 shows "1,234.50", with
				// the culture's default number of decimals.
				string fmt = !ctrl.HasGrpSeparator ? "G" : typeof(T) == typeof(int) ? "N0" : "N";
				ctrl.Text = ctrl.Value is T val ? val.ToString(fmt, CultureInfo.CurrentCulture) : null;
				ctrl.m_isSyncing = false;
			}
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs eArgs)
		{
			base.OnPropertyChanged(eArgs);
			if (eArgs.Property == TextProperty && !m_isSyncing)
			{
				m_isSyncing = true;
				// NumberStyles.Number accepts group separators, so text the control wrote itself
				// parses back; text that fails to parse sets Value to null.
				Value = T.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out T val) ? val : null;
				m_isSyncing = false;
			}
		}
	}
}
