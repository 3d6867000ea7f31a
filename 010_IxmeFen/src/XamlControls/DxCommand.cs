using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// Extended class of standard button to execute command.
	/// </summary>
	public class DxCommand : ButtonBase
	{
		private static readonly Type ThisType = typeof(DxCommand);

		/// <summary>
		/// If set to true, it invokes Command and resets itself to false.
		/// </summary>
		internal static readonly DependencyProperty DoRaiseProperty =
			DependencyProperty.Register("DoRaise", typeof(bool), ThisType, new PropertyMetadata(false, DoRaiseChanged));

		static DxCommand()
		{
		}
		public DxCommand()
		{
		}

		public bool DoRaise
		{
			get { return (bool)GetValue(DoRaiseProperty); }
			set { SetValue(DoRaiseProperty, value); }
		}

		private static void DoRaiseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Only a change to true triggers the command. Resetting to false straight away lets
			// the next true assignment fire again. Command must be set, or Execute throws.
			if ((bool)e.NewValue)
			{
				DxCommand container = d as DxCommand;
				if (container != null)
				{
					container.Command.Execute(container.CommandParameter);
					// SetCurrentValue keeps any binding on DoRaise in place while the value is
					// reset.
					container.SetCurrentValue(DoRaiseProperty, false);
				}
			}
		}
	}
}
