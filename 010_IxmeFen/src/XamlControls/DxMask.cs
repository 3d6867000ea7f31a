/*
 * Turns the DxText input into a masked editor backed by a MaskedTextProvider that is created on
 * first use. Space, backspace, delete, typed text and pastes are applied to the provider at
 * editable positions. RefreshText then writes the provider's display string to Text and its
 * content, without prompts or literals, to the two-way UnmaskedText. Changes to UnmaskedText,
 * InputMask or the input control's text go through UpdateTextHandler, which parses Text back into
 * the provider.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
	public class DxMask : DxText
	{
		static DxMask()
		{
			// The properties are registered in the static constructor because all static field
			// initializers run before it, so ThisType, declared last, is already set here. An
			// initializer placed above ThisType would still read null.
			UnmaskedTextProperty =
				DependencyProperty.Register("UnmaskedText", typeof(string), ThisType,
					new FrameworkPropertyMetadata(null,
						FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnUnmaskedTextChanged));
			InputMaskProperty =
				DependencyProperty.Register("InputMask", typeof(string), ThisType,
					new FrameworkPropertyMetadata(null,
						FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnInputMaskChanged));
			PromptCharProperty =
				DependencyProperty.Register("PromptChar", typeof(char), ThisType,
					new PropertyMetadata('_'));
		}


		public DxMask()
		{
			AllowDrop = false;
		}


		public override DependencyProperty DPBoundDataProperty { get { return UnmaskedTextProperty; } }

		#region 入力エデットパーツ
		///<summary>
		///イベント 下位レベルキーダウン
		///</summary>
		protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
		{
			if(PART_InputCtrl != null)
			{
				if(eArgs.Key == Key.Space)
				{
					RemoveSelectedText();

					int nextPosition = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
					if(Provider.InsertAt(" ", nextPosition))
					{
						RefreshText(nextPosition);
					}
					eArgs.Handled = true;
				}
				if(eArgs.Key == Key.Back)
				{
					RemoveSelectedText();

					// With the caret at 0 the position is -1: nothing is removed, and RefreshText
					// leaves the caret where it is.
					int position = PART_InputCtrl.SelectionStart - 1;
					if(PART_InputCtrl.SelectionStart > 0 && Provider.RemoveAt(position))
					{
						position = GetNextCharacterPosition(position, false);
					}

					RefreshText(position);
					eArgs.Handled = true;
				}
				if(eArgs.Key == Key.Delete)
				{
					int position;
					// Delete removes the selection if there is one, otherwise the character at the
					// caret. If neither succeeds nothing is refreshed, but the key is still
					// consumed.
					if(RemoveSelectedText())
					{
						position = PART_InputCtrl.SelectionStart;
						RefreshText(position);
					}
					else if(Provider.RemoveAt(PART_InputCtrl.SelectionStart))
					{
						position = PART_InputCtrl.SelectionStart;
						RefreshText(position);
					}
					eArgs.Handled = true;
				}
			}
			base.OnPreviewKeyDown(eArgs);
		}
		protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
		{
			if(PART_InputCtrl != null)
			{
				RemoveSelectedText();
				int index = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
				// With Insert toggled on, the character at the position is overwritten instead of
				// the rest shifting right. The index then moves past it and on to the next
				// editable slot, skipping literals.
				if(Keyboard.IsKeyToggled(Key.Insert))
				{
					if(Provider.Replace(eArgs.Text, index))
					{
						index++;
					}
				}
				else if(Provider.InsertAt(eArgs.Text, index))
				{
					index++;
				}
				index = GetNextCharacterPosition(index, true);

				RefreshText(index);
			}
			eArgs.Handled = true;
		}
		#endregion

		protected override void OnInputTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs eArgs)
		{
			UpdateTextHandler();
		}


		#region Local Event Handler
		private void PastingHandler(object sender, DataObjectPastingEventArgs e)
		{
			if(PART_InputCtrl != null)
			{
				if(e.DataObject.GetDataPresent(typeof(string)))
				{
					var pasteText = (string)e.DataObject.GetData(typeof(string));

					RemoveSelectedText();
					int index = GetNextCharacterPosition(PART_InputCtrl.SelectionStart, true);
					if(Provider.InsertAt(pasteText, index))
					{
						RefreshText(index);
					}
				}
			}
			// The paste command is always cancelled, so the text box's own paste never runs. Data
			// that is not a string is dropped, and a paste the mask rejects changes nothing.
			e.CancelCommand();
		}
		private void UpdateTextHandler()
		{
			if(StringExt.IsUsed(InputMask))
			{
				var displayStr = Provider.ToDisplayString();
				// Text that the provider itself produced is not parsed again.
				if(displayStr.Equals(this.Text)) return;

				bool isSetted = Provider.Set(this.Text ?? string.Empty);
				this.SetText(isSetted ? Provider.ToDisplayString() : this.Text, Provider.ToString(false, false));
			}
		}
		#endregion

		#region Local Method
		private bool RemoveSelectedText()
		{
			// RemoveAt takes an inclusive end, hence the -1: start 1 with length 3 removes
			// positions 1 through 3. With no selection the result is false.
			return (PART_InputCtrl != null && PART_InputCtrl.SelectionLength > 0 &&
				Provider.RemoveAt(PART_InputCtrl.SelectionStart,
					PART_InputCtrl.SelectionStart + PART_InputCtrl.SelectionLength - 1));
		}
		private void RefreshText(int position)
		{
			if(Provider != null)
			{
				if(PART_InputCtrl != null)
				{
					var displayString = Provider.ToDisplayString();
					var unmaskedText = Provider.ToString(false, false);
					SetText(displayString, unmaskedText);

					// When nothing is selected, the selection runs from the position to the end of
					// the display string: a display length of 8 and position 2 select six
					// characters. A negative position leaves the selection alone.
					if(position > -1)
					{
						PART_InputCtrl.SelectionStart = position;
						if(PART_InputCtrl.SelectionLength == 0)
						{
							PART_InputCtrl.SelectionLength = displayString.Length - PART_InputCtrl.SelectionStart;
						}
					}
				}
			}
		}
		private void SetText(string text, string unmaskedText)
		{
			// Whitespace-only results become null. UnmaskedText is set first because its change
			// callback may put the unmasked value into Text and re-parse it; setting Text last
			// leaves the display string in place.
			this.UnmaskedText = string.IsNullOrWhiteSpace(unmaskedText) ? null : unmaskedText;
			this.Text = string.IsNullOrWhiteSpace(text) ? null : text;
		}
		private int GetNextCharacterPosition(int startPosition, bool goForward)
		{
			// A result of -1 means there is no editable slot in that direction, so the start is
			// kept. With mask "00-00", searching forward from 2, the literal, gives 3.
			int nextPosition = Provider.FindEditPositionFrom(startPosition, goForward);
			if(nextPosition == -1) return startPosition;

			return nextPosition;
		}
		#endregion

		#region Local Properties
		private MaskedTextProvider Provider
		{
			get
			{
				if(m_provider == null)
				{
					m_provider = new MaskedTextProvider(InputMask, System.Globalization.CultureInfo.CurrentCulture);

					//インスタンス化優先未設定時は空文字を設定
					if(string.IsNullOrWhiteSpace(UnmaskedText))
					{
						m_provider.Set(string.Empty);
					}
					//インスタンス化優先有の場合は、その設定を参照
					else
					{
						m_provider.Set(UnmaskedText);
					}

					// PromptChar is read only here, since it has no change callback. The paste
					// handler is attached along with the provider, so it is registered once.
					m_provider.PromptChar = PromptChar;
					Text = m_provider.ToDisplayString();

					DataObject.AddPastingHandler(this, PastingHandler);
				}
				return m_provider;
			}
		}
		private MaskedTextProvider m_provider;
		#endregion

		#region Dependency Properties
		public string UnmaskedText
		{
			get { return (string)GetValue(UnmaskedTextProperty); }
			set { SetValue(UnmaskedTextProperty, value); }
		}
		public static readonly DependencyProperty UnmaskedTextProperty;
		private static void OnUnmaskedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var maskBox = d as DxMask;
			if(maskBox != null)
			{
				var val = e.NewValue?.ToString();
				if(maskBox.Text != val)
				{
					maskBox.Text = val;
					maskBox.UpdateTextHandler();
				}
			}
		}

		public string InputMask
		{
			get { return (string)GetValue(InputMaskProperty); }
			set { SetValue(InputMaskProperty, value); }
		}
		public static readonly DependencyProperty InputMaskProperty;
		private static void OnInputMaskChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			var maskBox = dpObj as DxMask;
			if(maskBox != null)
			{
				maskBox.UpdateTextHandler();
			}
		}

		public char PromptChar
		{
			get { return (char)GetValue(PromptCharProperty); }
			set { SetValue(PromptCharProperty, value); }
		}
		public static readonly DependencyProperty PromptCharProperty;
		#endregion

		private static readonly Type ThisType = typeof(DxMask);
	}
}
