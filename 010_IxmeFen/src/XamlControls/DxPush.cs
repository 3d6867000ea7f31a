namespace IxmeFen.XamlControls
{
	using System;


	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	using IxmeFen.Localizer;
	using IxmeFen.Mvvm;
	using IxmeFen.WpfControls;

	using KEY = System.Windows.Input.Key;

	/// <summary>Encapsulates a Push button control.</summary>
	public class DxPush : IxmeFen.WpfControls.DxCtrlEditBase<System.Windows.Controls.Control>
	{
		#region Constants

			static private readonly Type ThisType = typeof(DxPush);

		#endregion Constants
		#region Data members

		private Window m_inputParent;

		#endregion Data members
		#region Construction

		/// <summary>
		/// Bridges a view-model command into Command; changing it replaces Command with the new
		/// value, or with null when cleared.
		/// </summary>
		public static readonly DependencyProperty VMCmdProperty =
			DependencyProperty.Register(
				nameof(VMCmd), typeof(VMCommand), ThisType,
				new PropertyMetadata(null, new PropertyChangedCallback(OnVMCmdChanged))
				);

		/// <summary>
		/// Copied into CommandParameter on every change, so the two stay in step only while VMParam
		/// is the one being set.
		/// </summary>
		public static readonly DependencyProperty VMParamProperty =
			DependencyProperty.Register(
				nameof(VMParam), typeof(Object), ThisType,
				new PropertyMetadata(null, new PropertyChangedCallback(OnVMParamChanged))
				);

		/// <summary>Gets a value indicating whether the command can execute.</summary>
		public static readonly DependencyProperty IsCmdEnabledProperty =
			DependencyProperty.Register(
				nameof(IsCmdEnabled), typeof(Boolean), ThisType,
				new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender)
				);

		/// <summary>Gets/sets the ICommand to invoke when this button is pressed.</summary>
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register(
				nameof(Command), typeof(ICommand), ThisType,
				new UIPropertyMetadata(null, new PropertyChangedCallback(OnCommandChanged))
				);

		/// <summary>Gets/sets the parameter to pass to the ICommand property.</summary>
		public static readonly DependencyProperty CommandParameterProperty =
			DependencyProperty.Register(
				nameof(CommandParameter), typeof(Object), ThisType,
				new UIPropertyMetadata(null)
				);

		/// <summary>Gets/sets the element on which to raise the specified command.</summary>
		public static readonly DependencyProperty CommandTargetProperty =
			DependencyProperty.Register(
				nameof(CommandTarget), typeof(IInputElement), ThisType,
				new UIPropertyMetadata(null)
				);

		/// <summary>
		/// Localized text key; setting it resolves the caption and, when VMCmd is set, the shortcut
		/// key as well.
		/// </summary>
		internal static readonly DependencyProperty ResKeyProperty =
			DependencyProperty.Register(
				nameof(ResKey), typeof(String), ThisType,
				new PropertyMetadata(null, new PropertyChangedCallback(OnResKeyPropertyChanged))
				);

		/// <summary>Gets/sets the text alignment of the content</summary>
		///<remarks>Used when text > 1 line</remarks>
		public static readonly DependencyProperty TextAlignmentProperty =
			DependencyProperty.Register(
				nameof(TextAlignment), typeof(TextAlignment), ThisType,
				new FrameworkPropertyMetadata(TextAlignment.Center, FrameworkPropertyMetadataOptions.AffectsRender)
				);

		/// <summary>Set to true if this is the form's default push button.</summary>
		public static readonly DependencyProperty IsDefaultProperty =
			DependencyProperty.Register(
				nameof(IsDefault), typeof(Boolean), ThisType,
				new UIPropertyMetadata(false, new PropertyChangedCallback(OnIsDefaultingChanged))
				);

		/// <summary>Set to true if this is the form's cancel button.</summary>
		public static readonly DependencyProperty IsCancelProperty =
			DependencyProperty.Register(
				nameof(IsCancel), typeof(Boolean), ThisType,
				new UIPropertyMetadata(false, new PropertyChangedCallback(OnIsDefaultingChanged))
				);

		/// <summary>
		/// Without this override the control would keep the base type's style key and not pick up
		/// its own XAML template.
		/// </summary>
		static DxPush()
		{
			// Tell the framework to take XAML defaults.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
		}

		/// <summary>Initializes a new instance of this type.</summary>
		public DxPush()
		{
			this.AllowDrop = false;
		}

		/// <summary>Gets a bound data. Only use by a non scalar control.</summary>
		public override DependencyProperty DPBoundDataProperty
		{
			get { return null; } // DataProperty parent from BaseContent
		}

		#endregion Construction
		#region IDxCtrl

		/// <summary>Gets a value indicating if the current context is used for printing.</summary>
		public override Boolean IsPrinting { get { return false; } }

		/// <summary>Gets a value indicating if the current context is valid (not null).</summary>
		public override Boolean IsContextValid { get { return true; } }

		/// <summary>Gets a value indicating if this control supports a caption.</summary>
		public override Boolean HasCaptionText { get { return this.Caption.IsUsed(); } }

		/// <summary>Gets the current caption text displayed in the UI.</summary>
		public override String CaptionText { get { return this.Caption; } }

		/// <summary>Gets the caption text alignment (left, right or center).</summary>
		public override TextAlignment CaptionAlignment { get { return TextAlignment; } }

		/// <summary>Gets the enumeration value to display.</summary>
		public override Int32 CaptionEnumVal { get { return 0; } }

		/// <summary>Gets a value indicating if this control supports a watermark text.</summary>
		public override Boolean HasWatermarkText { get { return false; } }

		/// <summary>Gets the watermark text.</summary>
		public override String WaterMarkText { get { return null; } }

		/// <summary>Gets a value indicating if this control has a dropdown menu.</summary>
		public override Boolean HasMenu { get { return false; } }

		/// <summary>Gets a value indicating if this control has a dropdown list.</summary>
		public override Boolean HasDrop { get { return false; } }

		/// <summary>Gets a value indicating if this control has a check.</summary>
		public override Boolean HasCheck { get { return false; } }

		/// <summary>
		/// Exposes IsDefault to the base class so shared key handling can tell which button is the
		/// default.
		/// </summary>
		public override bool IsBtnDefault { get { return IsDefault; } }

		public override bool IsBtnCancel { get { return IsCancel; } }


		/// <summary>Gets the type of this control.</summary>
		public override ECtrlType CtrlType { get { return ECtrlType.Push; } }

		/// <summary>Raised just before a template is replaced (e.g. a style change).</summary>
		public override void ClearTemplate()
		{
			// Base cleanup runs first; the window handler is then detached so the old template
			// does not leave a live window subscription.
			base.ClearTemplate();

			if (m_inputParent != null)
			{
				m_inputParent.KeyDown -= new KeyEventHandler(onParentKeyDown);
			}
		}

		/// <summary>Called when a mouse single-click is detected.</summary>
		/// <param name="eArgs">Mouse Button details bundle.</param>
		/// <returns>True if handled.</returns>
		public override bool ApplyClick(MouseButtonEventArgs eArgs)
		{
			// Only a single click raises the command; the double-click path swallows the second
			// click so the command runs once.
			if (eArgs.ClickCount == 1)
			{
				RaiseCommand();
			}
			return true;
		}

		/// <summary>Called when a mouse double-click is detected.</summary>
		/// <param name="eArgs">Mouse Button details bundle.</param>
		/// <returns>True if handled.</returns>
		public override bool ApplyDblClick(MouseButtonEventArgs eArgs)
		{
			return true;
		}

		/// <summary>Called when a key is pressed.</summary>
		/// <param name="eArgs">Key pressed details bundle.</param>
		/// <returns>True if handled</returns>
		/// <remarks>Subclass this method to implement actions for specific keys.</remarks>
		public override Boolean ApplyKey(KeyEventArgs eArgs)
		{
			// Keys the base class handles take priority over Space and Enter here.
			if (base.ApplyKey(eArgs))
			{ return true; }

			if (eArgs.Key == KEY.Space)			// Space bar
			{
				RaiseCommand();
				return true;
			}

			// Enter triggers the command only on the default button; other buttons leave it to the
			// window.
			if (this.IsDefault			// Current pushButton IsDefault == true
				&& eArgs.Key.IsAnyOf(KEY.Enter, KEY.Enter))
			{
				RaiseCommand();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Does nothing when Command is null.
		/// </summary>
		private void RaiseCommand()
		{
			if (Command != null)
			{
				Command.Execute(CommandParameter);
				// With a VMCmd, disables the button right after execution; it is re-enabled only
				// when the command raises CanExecuteChanged or Command changes.
				IsCmdEnabled = VMCmd == null;
			}
		}
		#endregion IDxCtrl
		#region Properties
		#region VMCmd

		public VMCommand VMCmd
		{
			get { return (VMCommand)GetValue(VMCmdProperty); }
			set { SetValue(VMCmdProperty, value); }
		}

		static void OnVMCmdChanged(
			DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (dpObj is DxPush ctx)
			{
				VMCommand vmCmd = eArgs.NewValue as VMCommand;

				// Skips reassignment when the same command is set again, avoiding a needless
				// Command change.
				if ((eArgs.OldValue as VMCommand) != vmCmd)
				{
					ctx.Command = vmCmd;
				}
			}
		}

		#endregion VMCmd

		#region VMParam

		public object VMParam
		{
			get { return GetValue(VMParamProperty); }
			set { SetValue(VMParamProperty, value); }
		}

		static void OnVMParamChanged(
			DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (dpObj is DxPush ctx)
			{
				ctx.CommandParameter = eArgs.NewValue;
			}
		}

		#endregion VMParam
		#region IsCmdEnabled

		/// <summary>
		/// With no VMCmd the button is always enabled; otherwise it follows CanExecute, and a null
		/// Command counts as disabled.
		/// </summary>
		void OnCanExecuteChanged(object sender, EventArgs eArgs)
		{
			if (VMCmd == null)
			{
				this.IsCmdEnabled = true;
			}
			else
			{
				this.IsCmdEnabled = Command?.CanExecute(CommandParameter) ?? false;
			}
		}

		/// <summary>Gets a value indicating whether the command can execute.</summary>
		public bool IsCmdEnabled
		{
			get { return (Boolean)GetValue(IsCmdEnabledProperty); }
			private set	{ SetValue(IsCmdEnabledProperty, value); }
		}

		#endregion
		#region Command

		/// <summary>Gets/sets the ICommand to invoke when this button is pressed.</summary>
		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		private static void OnCommandChanged(
			DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (dpObj is DxPush ctx)
			{
				ICommand oldCmd = (ICommand)eArgs.OldValue;
				ICommand newCmd = (ICommand)eArgs.NewValue;

				if (oldCmd != newCmd)
				{
					ctx.OnCommandChanged(oldCmd, newCmd);
				}
			}
		}

		/// <summary>
		/// Moves the CanExecuteChanged subscription from the old command to the new one so a
		/// replaced command cannot keep toggling this button.
		/// </summary>
		private void OnCommandChanged(ICommand oldValue, ICommand newValue)
		{
			if (oldValue != null)
			{
				oldValue.CanExecuteChanged -= new EventHandler(OnCanExecuteChanged);
			}

			this.Command = newValue;

			if (newValue != null)
			{
				newValue.CanExecuteChanged +=
					new EventHandler(OnCanExecuteChanged);
			}

			// Resets enablement: true without a VMCmd, false with one until the command reports
			// CanExecute.
			this.IsCmdEnabled = VMCmd == null;
		}

		#endregion Command
		#region CommandParameter

		/// <summary>Gets/sets the parameter to pass to the ICommand property.</summary>
		public Object CommandParameter
		{
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		#endregion CommandParameter
		#region CommandTarget

		/// <summary>Gets/sets the element on which to raise the specified command.</summary>
		public IInputElement CommandTarget
		{
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}

		#endregion CommandTarget
		#region ResKey

		public String ResKey
		{
			get { return (String)GetValue(ResKeyProperty); }
			set { SetValue(ResKeyProperty, value); }
		}

		private static void OnResKeyPropertyChanged(
			DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// A null key leaves the current caption as it is.
			if (d == null || e.NewValue == null)
			{
				return;
			}
			DxPush ctx = (DxPush)d;
			String newResKey = (String)e.NewValue;
			String oldResKey = (String)e.OldValue;
			if (newResKey != oldResKey)
			{
				ctx.OnResKeyPropertyChanged(newResKey);
			}
		}

		private void OnResKeyPropertyChanged(String resKey)
		{
			ApplyActiveCulture();
		}

		/// <summary>
		/// Sets Caption from the localized text for ResKey; when VMCmd is set, a trailing "{Name}"
		/// in the text becomes the shortcut key and is stripped from the caption.
		/// </summary>
		private void ApplyActiveCulture()
		{
			String txtKey = null;
			String resKey = this.ResKey;

			if (ResKey.IsUsed())
			{
				txtKey = ResText.Current.GetTxtKey(resKey);

				if (VMCmd != null)
				{
					#region Logic

					// Both braces must exist with the closing one after the opening one; otherwise
					// the shortcut is cleared to Key.None.
					Int32 bte = txtKey.IndexOf("{");
					Int32 etb = txtKey.IndexOf("}");

					if (txtKey.IsUsed()
						&& bte > -1 && etb > -1 && etb > bte)
					{
						// Example: "Save {S}" gives bte 6, etb 7, keyName "S", and the caption
						// "Save" with the space trimmed.
						bte++;
						Int32 length = etb - bte;
						String keyName = txtKey.Substring(bte, length);

						txtKey =
							txtKey.Left(bte - 1).TrimEnd();

						VMCmd.ShortCtrlKey = keyName.ToEnum<KEY>();
					}
					else
					{
						VMCmd.ShortCtrlKey = KEY.None;
					}

					#endregion Logic
				}

				this.Caption = txtKey;
			}
		}
		#endregion ResKey

		#region TextAlignment

		/// <summary>Gets/sets the text alignment of the content</summary>
		/// <remarks>Used when a > 1 lined string</remarks>
		public TextAlignment TextAlignment
		{
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}

		#endregion TextAlignment
		#region IsDefault

		/// <summary>Set to true if this is the form's default push button.</summary>
		public Boolean IsDefault
		{
			get { return (Boolean)GetValue(IsDefaultProperty); }
			set { SetValue(IsDefaultProperty, value); }
		}

		/// <summary>
		/// Shared by IsDefault and IsCancel, so both changes run the same handler with the new
		/// value of whichever property changed.
		/// </summary>
		private static void OnIsDefaultingChanged(
				DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (obj is DxPush ctx)
			{
				//NOTE: Need to Coerce execution into the correct thread else the context fails miserably!

				ctx.Dispatcher.InvokeForgetOnInput(() =>
				{
					ctx.OnIsDefaultingChanged((Boolean)eArgs.NewValue);
				});
			}
		}

		/// <summary>
		/// Runs deferred through the dispatcher, because the window may not be found while the
		/// property is first being set.
		/// </summary>
		private void OnIsDefaultingChanged(Boolean newValue)
		{
			// A null window means no handler is attached or removed.
			m_inputParent = Window.GetWindow(this);

			if (m_inputParent != null)
			{
				if (newValue)
				{
					m_inputParent.KeyDown += new KeyEventHandler(onParentKeyDown);
				}
				else
				{
					// Removing the handler and clearing the reference stops this button from
					// answering the window's keys after it is no longer the default.
					m_inputParent.KeyDown -= new KeyEventHandler(onParentKeyDown);
					m_inputParent = null;
				}
			}
		}

		/// <summary>
		/// Window-level keys reach the command only while the button is visible, enabled and its
		/// command can run; a handled key also moves focus here.
		/// </summary>
		private void onParentKeyDown(object sender, KeyEventArgs eArgs)
		{
			if (eArgs.Key != KEY.Space && this.IsVisible && IsEnabled && IsCmdEnabled && ApplyKey(eArgs))
			{ this.Focus(); }
		}
		#endregion IsDefault
		#region IsCancel

		/// <summary>Set to true if this is the form's cancel button.</summary>
		public Boolean IsCancel
		{
			get { return (Boolean)GetValue(IsCancelProperty); }
			set { SetValue(IsCancelProperty, value); }
		}

		#endregion 
		#endregion Properties
	}
}
