/*
 * Shows the localized text of an enum value taken from the DataContext and lets it be edited in
 * place. A change of DataContext or EnumType rebuilds the DisplayTxt binding from a key, the enum
 * type's name, and the value's integer index. When LngTxtHelper returns no binding, the enum
 * member name is shown instead. IsEditMode swaps the template's TextBlock for its TextBox, a saved
 * EditText is written back through LngTxtHelper under the same key and index, and losing keyboard
 * focus ends edit mode.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.XamlControls
{
	[TemplatePart(Name = "PART_Display", Type = typeof(System.Windows.Controls.TextBlock))]
	[TemplatePart(Name = "PART_TextBox", Type = typeof(System.Windows.Controls.TextBox))]
	public class DxLngText : System.Windows.Controls.Control
	{
		private static readonly Type ThisType = typeof(DxLngText);

		static DxLngText()
		{
			DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
		}

		#region Local Properties
		private System.Windows.Controls.TextBlock PART_Display { get; set; }
		private System.Windows.Controls.TextBox PART_TextBox { get; set; }
		#endregion

		public DxLngText()
		{
			// The control itself takes no focus. IsKeyboardFocusWithin also counts the template's
			// children, so focus leaving the inner text box is what ends edit mode.
			Focusable = false;
			AllowDrop = false;
			DataContextChanged += OnDataContextChanged;
			IsKeyboardFocusWithinChanged += OnIsKeyboardFocusWithinChanged;
		}
		public override void OnApplyTemplate()
		{
			// OnIsEditModeChanged uses both parts directly, so the template must provide a
			// TextBlock and a TextBox under these names before IsEditMode is set.
			PART_Display = GetTemplateChild("PART_Display") as System.Windows.Controls.TextBlock;
			PART_TextBox = GetTemplateChild("PART_TextBox") as System.Windows.Controls.TextBox;
			base.OnApplyTemplate();
		}
		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			this.UpdateBinding();
		}
		private void OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if(!(bool)e.NewValue) IsEditMode = false;
		}
		private void UpdateBinding()
		{
			// The old DisplayTxt binding is cleared on every call, so a null DataContext leaves
			// the text unbound.
			IxmeFen.WpfFunc.BindingHelper.ClearDsxBinding(this, DisplayTxtProperty);
			if(DataContext != null)
			{
				// Only an exact type match counts, and a null EnumType never matches. For example,
				// with EnumType set to an enum Shade and a Shade member of value 3 as DataContext,
				// the key becomes "Shade" and the index 3. On a mismatch the key and index keep
				// their last values, and the text below is rebuilt from them.
				if(this.EnumType == DataContext.GetType())
				{
					m_textKey = this.EnumType.Name;
					m_textIdx = Convert.ToInt32(DataContext);
					// Nothing here sets IsEditEnabled back to false, so it stays true after a
					// later mismatch.
					IsEditEnabled = true;
				}
				if(StringExt.IsUsed(m_textKey))
				{
					var lngTxtBinding = IxmeFen.WpfLocalizer.LngTxtHelper.Current.GetLngTextBinding(null, this.EnumType, m_textKey, m_textIdx);
					if(lngTxtBinding != null)
					{
						BindingOperations.SetBinding(this, DisplayTxtProperty, lngTxtBinding);
					}
					else
					{
						// Enum.GetName gives null when no member has the stored index.
						this.DisplayTxt = Enum.GetName(this.EnumType, m_textIdx);
					}
				}
			}
		}

		private string m_textKey;
		private int m_textIdx;

		#region Dependency Properties
		public Type EnumType
		{
			get { return (Type)GetValue(EnumTypeProperty); }
			set { SetValue(EnumTypeProperty, value); }
		}
		public static readonly DependencyProperty EnumTypeProperty =
			DependencyProperty.Register("EnumType", typeof(Type), ThisType,
				new UIPropertyMetadata(null, OnEnumTypeChanged));
		private static void OnEnumTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DxLngText)d).UpdateBinding();
		}

		internal static readonly DependencyProperty DisplayTxtProperty =
			DependencyProperty.Register( "DisplayTxt", typeof(string), ThisType,
				new PropertyMetadata(null));
		public string DisplayTxt
		{
			get { return (string)GetValue(DisplayTxtProperty); }
			set { SetValue(DisplayTxtProperty, value); }
		}

		internal static readonly DependencyProperty EditTextProperty =
			DependencyProperty.Register( "EditText", typeof(string), ThisType,
				new PropertyMetadata(null, OnEditTextChanged));
		public string EditText
		{
			get { return (string)GetValue(EditTextProperty); }
			set { SetValue(EditTextProperty, value); }
		}
		private static void OnEditTextChanged( DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DxLngText)d).OnEditTextChanged((string)e.OldValue, (string)e.NewValue);
		}
		private void OnEditTextChanged( string oldValue, string newValue)
		{
			// Entering edit mode copies DisplayTxt into EditText, which fires this callback. The
			// DisplayTxt check keeps that copy from being written back. The other checks require
			// text that StringExt.IsUsed accepts and that differs from the previous EditText.
			if(StringExt.IsUsed(newValue) &&
				oldValue != newValue && newValue != DisplayTxt)
			{
				IxmeFen.WpfLocalizer.LngTxtHelper.Current.SetLngTextString(m_textKey, m_textIdx, newValue);
				this.IsEditMode = false;
			}
		}

		public bool IsEditMode
		{
			get { return (bool)GetValue(IsEditModeProperty); }
			set { SetValue(IsEditModeProperty, value); }
		}
		public static readonly DependencyProperty IsEditModeProperty =
			DependencyProperty.Register("IsEditMode", typeof(bool), ThisType,
				new UIPropertyMetadata(false, OnIsEditModeChanged));
		private static void OnIsEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DxLngText)d).OnIsEditModeChanged((bool)e.OldValue, (bool)e.NewValue);
		}
		private void OnIsEditModeChanged(bool oldValue, bool newValue)
		{
			if(newValue)
			{
				EditText = DisplayTxt;
				PART_Display.Visibility = Visibility.Collapsed;
				PART_TextBox.Visibility = Visibility.Visible;
				PART_TextBox.DxSetFocus();
			}
			else
			{
				PART_TextBox.Visibility = Visibility.Collapsed;
				PART_Display.Visibility = Visibility.Visible;
			}
		}

		public bool IsEditEnabled
		{
			get { return (bool)GetValue(IsEditEnabledProperty); }
			set { SetValue(IsEditEnabledProperty, value); }
		}
		public static readonly DependencyProperty IsEditEnabledProperty =
			DependencyProperty.Register("IsEditEnabled", typeof(bool), ThisType,
				new UIPropertyMetadata(false));

		public bool NoFocusMargin
		{
			get { return (bool)GetValue(NoFocusMarginProperty); }
			set { SetValue(NoFocusMarginProperty, value); }
		}
		public static readonly DependencyProperty NoFocusMarginProperty =
			DependencyProperty.Register("NoFocusMargin", typeof(bool), ThisType,
				new PropertyMetadata(false));

		public IxmeFen.WpfControls.RowCol RC
		{
			get { return (IxmeFen.WpfControls.RowCol)GetValue(RCProperty); }
			set { SetValue(RCProperty, value); }
		}
		public static readonly DependencyProperty RCProperty =
			DependencyProperty.Register("RC", typeof(IxmeFen.WpfControls.RowCol), ThisType,
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, DxGrid.OnRCPropertyChanged));
		#endregion
	}
}
