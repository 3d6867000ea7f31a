/*
 * An editable combo built on EnumListBox, in which a TextBox taken from the template holds the
 * typed text. Each edit runs a case-insensitive prefix search over ItemList, selects the first
 * match and fills in the rest of its display text as a selection. SetItem keeps SelectedItem,
 * SelectedValue and Text consistent whenever the source, value or item changes. The
 * m_isTextUpdating flag blocks re-entry while the search writes to the TextBox. CheckTemplate must
 * run before the input handlers are attached, and ClearTemplate detaches them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// A ComboBox implementation
	/// </summary>
	public class DxECombo : EnumListBox, IDxCombo
	{
		private static readonly Type ThisType = typeof(DxECombo);

		/// <summary>
		/// Max Height of the drop content.
		/// </summary>
		public static readonly DependencyProperty MaxDropDownHeightProperty =
			DependencyProperty.Register("MaxDropDownHeight", typeof(double), ThisType, new FrameworkPropertyMetadata(SystemParameters.PrimaryScreenHeight / 3));

		/// <summary>
		/// Identifies the <see cref="IsEditableProperty"/> property.
		/// </summary>
		public static readonly DependencyProperty IsEditableProperty =
			DependencyProperty.Register("IsEditable", typeof(bool), ThisType, new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="TextProperty"/> property.
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnTextChanged));

		#region Fields
		/// <summary>
		/// Set by CheckTemplate only when the template yields exactly one visual child that is a
		/// TextBox; otherwise it stays null, which is why most members test it first.
		/// </summary>
		private TextBox PART_InputCtrl { get; set; }
		private FrameworkElement PART_ContentHost { get; set; }
		#endregion

		/// <summary>
		/// Neither property has a setter, and the constructors don't assign them, so they always
		/// read false and TextAlignment.Left.
		/// </summary>
		public bool IsMultiLine { get; }

		public TextAlignment TextAlignment { get; }

		#region Constructor
		static DxECombo()
		{
			DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
		}

		public DxECombo() : base()
		{
			AllowDrop = false;
		}
		#endregion

		#region Definition
		public override DependencyProperty DPBoundDataProperty
		{
			get
			{
				// Bound data goes through BindableListBox's SelectedObjValueProperty rather than
				// any property declared here.
				return IxmeFen.WpfControls.BindableListBox.SelectedObjValueProperty;
			}
		}

		public override bool IsPrinting
		{
			get
			{
				return false;
			}
		}

		public override bool IsContextValid
		{
			get
			{
				return true;
			}
		}

		public override bool HasCaptionText
		{
			get
			{
				// A caption exists only in modes ranked below Print and when Text passes IsUsed.
				return (CtrlMode < ECtrlMode.Print && Text.IsUsed());
			}
		}

		public override string CaptionText
		{
			get
			{
				return Text;
			}
		}

		public override TextAlignment CaptionAlignment
		{
			get
			{
				return TextAlignment.Left;
			}
		}

		public override int CaptionEnumVal
		{
			get
			{
				return (int)TextAlignment.Left;
			}
		}

		public override bool HasWatermarkText
		{
			get
			{
				return false;
			}
		}

		public override string WaterMarkText
		{
			get
			{
				return null;
			}
		}

		public override bool HasBorder
		{
			get
			{
				return true;
			}
		}

		public override bool HasBackground
		{
			get
			{
				// The background is drawn only while the combo is editable.
				return IsEditable;
			}
		}

		public override bool HasMenu
		{
			get
			{
				return false;
			}
		}

		public override bool HasDrop
		{
			get
			{
				return true;
			}
		}

		public override bool HasCheck
		{
			get
			{
				return false;
			}
		}

		public override ECtrlType CtrlType
		{
			get
			{
				return ECtrlType.Combo;
			}
		}

		public override void ClearTemplate()
		{
			// Handlers are removed before the references are dropped, so an old TextBox no longer
			// feeds this control.
			if (PART_InputCtrl != null)
			{
				PART_InputCtrl.SelectionChanged -= OnInputSelectionChanged;
				PART_InputCtrl.TextChanged -= OnInputTextChanged;
			}
			PART_ContentHost = null;
			PART_InputCtrl = null;
			base.ClearTemplate();
		}

		public override void CheckTemplate()
		{
			base.CheckTemplate();

			if (VisualChildrenCount == 1)
			{
				PART_InputCtrl = GetVisualChild(0) as TextBox;
			}
			if (PART_InputCtrl != null)
			{
				PART_ContentHost = PART_InputCtrl.FindVisualChild<FrameworkElement>(false, "PART_ContentHost");
				PART_InputCtrl.SelectionChanged += OnInputSelectionChanged;
				PART_InputCtrl.TextChanged += OnInputTextChanged;
			}
		}

		public override Thickness GetInnerMargin()
		{
			// An unset Height is NaN, and every comparison with NaN is false, so only an explicit
			// Height under 20 picks a tighter margin; for example, Height 17 gives vertical
			// margins of 0.0.
			Thickness margin = new Thickness(DxTint.InnerMargin + 0.5, DxTint.InnerMargin, DxTint.InnerMargin + 0.5, DxTint.InnerMargin);

			if (Height < 20)
			{
				if (Height < 16)
				{
					// For heights under 16, this also shrinks the font to 10.5 as a side effect.
					SetValue(Control.FontSizeProperty, 10.5);
					margin = new Thickness(DxTint.InnerMargin + 0.5, -0.5, DxTint.InnerMargin + 0.5, -0.5);
				}
				else if (Height < 18)
				{
					margin = new Thickness(DxTint.InnerMargin + 0.5, 0.0, DxTint.InnerMargin + 0.5, 0.0);
				}
				else
				{
					margin = new Thickness(DxTint.InnerMargin + 0.5, 1.0, DxTint.InnerMargin + 0.5, 1.0);
				}
			}
			return margin;
		}

		public override Thickness GetInnerPadding()
		{
			// Same height bands as the margin: under 18 removes all padding, 18 up to 20 keeps 1.0
			// above and below, and NaN or 20 or more keeps the base padding.
			Thickness padding = base.GetInnerPadding();

			if (Height < 20)
			{
				if (Height < 18)
				{
					padding = new Thickness(0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					padding = new Thickness(0.0, 1.0, 0.0, 1.0);
				}
			}
			return padding;
		}

		public override void ApplyMargin()
		{
			Thickness inMargin = InnerMargin;
			Thickness inPadding = InnerPadding;

			ScrollViewer contentHost = PART_ContentHost as ScrollViewer;
			if (contentHost != null)
			{
				// These fixed trims, and the margin and padding, apply only when the content host
				// found in the TextBox is a ScrollViewer.
				inPadding.Left -= 1.6;
				inPadding.Right -= 3.2;
				inPadding.Bottom -= 1.4;
				contentHost.Margin = inMargin;
				contentHost.Padding = inPadding;
			}
			ApplyTemplate();
		}

		public override bool ApplyCursor(KeyEventArgs eArgs)
		{
			// Only Up and Down move the selection; returning false leaves every other key to the
			// caller.
			if (eArgs.Key.IsAnyOf(Key.Up, Key.Down))
			{
				SelectListItem(eArgs.Key);
				return true;
			}
			return false;
		}

		public override bool ApplyKey(KeyEventArgs eArgs)
		{
			if (base.ApplyKey(eArgs))
			{
				return true;
			}

			// With any selection mode other than Single, every remaining key is reported as
			// handled.
			if (base.SelectionMode != SelectionMode.Single)
			{
				return true;
			}

			// Backspace widens the selection one character to the left instead of deleting. For
			// example, after completion shows "Ap|ple" (start 2, length 3), it becomes start 1,
			// length 4. It returns true even when nothing moved.
			if (eArgs.Key == Key.Back)
			{
				if (PART_InputCtrl?.Text.IsUsed() ?? false)
				{
					if (PART_InputCtrl.SelectionStart > 0)
					{
						PART_InputCtrl.SelectionStart--;
						PART_InputCtrl.SelectionLength++;
					}
				}
				return true;
			}
			return false;
		}

		public override bool ApplyMouseWheel(int delta)
		{
			// The wheel is ignored while the drop is open or focus is outside the control; a
			// positive delta moves up and a negative one moves down.
			if (IsPopupOpen || !IsKeyboardFocusWithin)
			{
				return false;
			}
			SelectListItem((delta > 0) ? Key.Up : Key.Down);
			return true;
		}

		public override void ApplyFocus()
		{
			if (IsPrinting)
			{
				return;
			}

			// Focus goes to the control first and then to the inner TextBox.
			Keyboard.Focus(this);
			Keyboard.Focus(PART_InputCtrl);
		}

		public override void ApplySelection(string inputText)
		{
			PART_InputCtrl?.SelectFull(DispatcherPriority.Input);
		}

		public override void ApplyDataTarget(bool selectAll)
		{
			if (PART_InputCtrl != null)
			{
				// Pushes Text into the TextBox, optionally selecting all of it, before the base
				// class applies its own target handling.
				PART_InputCtrl.Text = Text;
				if (selectAll)
				{
					PART_InputCtrl.SelectAll();
				}
			}
			base.ApplyDataTarget(selectAll);
		}

		public override void ApplyDataSource(bool isCancel, bool isFinal)
		{
			if (PART_InputCtrl != null && !isCancel)
			{
				// Invalid input is wiped before it is committed, so Text becomes null. On cancel,
				// Text keeps its old value.
				if (IsInputInvalid)
				{
					PART_InputCtrl.Text = null;
				}
				Text = PART_InputCtrl.Text;
			}
			base.ApplyDataSource(isCancel, isFinal);

			if (PART_InputCtrl != null)
			{
				// A cancel that is not final puts focus back in the box with its text selected,
				// ready to be retyped.
				if (isCancel && !isFinal)
				{
					Keyboard.Focus(PART_InputCtrl);
					PART_InputCtrl.SelectFull(DispatcherPriority.Input);
				}
			}
		}

		public override Task OpenPopupDrop()
		{
			// A new popup is created on every open and made a logical child, so it can take part
			// in the logical tree.
			PopupCtrl = new DxComboPopup(this, IsDropOpenProperty.Name, MaxDropDownHeight);
			if (PopupCtrl != null)
			{
				AddLogicalChild(PopupCtrl);
				PopupCtrl.Open();
			}

			return Task.CompletedTask;
		}

		public override void ShutPopupDrop()
		{
			if (PopupCtrl != null)
			{
				// Focus returns before the popup shuts. The reference is then dropped, the hover
				// state reset, and the text reselected.
				ApplyFocus();
				PopupCtrl.Shut();
				PopupCtrl.Fire();
				PopupCtrl = null;
				IsDropHoover = false;
				ApplySelection(null);
			}
		}
		#endregion

		#region Input Control
		protected void OnInputSelectionChanged(object sender, RoutedEventArgs eArgs)
		{
			if (PART_InputCtrl != null && Text != null)
			{
				if (PART_InputCtrl.SelectionLength > 0)
				{
					// When the whole text is selected, as after completion of a full match or
					// SelectAll, the box scrolls back to its start. The length compared is that of
					// Text, not the box's own text.
					if (PART_InputCtrl.SelectionStart == 0 && PART_InputCtrl.SelectionLength == Text.Length)
					{
						PART_InputCtrl.ScrollToHome();
					}
				}
			}
		}

		protected void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
		{
			// Every edit in the box runs the prefix search.
			FindInputDisplay(PART_InputCtrl.Text);
		}
		#endregion

		#region Protected: Properties
		private IList<IEnumListItem> ItemList { get; set; }

		private void SetList()
		{
			if (ItemsSource != null)
			{
				// ItemList is a list copied from the source at this moment, and only when the
				// source holds IEnumListItem entries; any other source leaves it null, which turns
				// off keyboard navigation and the prefix search.
				ItemList = (ItemsSource as IEnumerable<IEnumListItem>)?.ToList();
				// Items show their Caption or their ItemName, depending on UseCaption.
				DisplayMemberPath = (UseCaption ? nameof(EnumListItem.Caption) : nameof(EnumListItem.ItemName));
			}
			else
			{
				ItemList = null;
			}
		}

		/// <summary>
		/// ItemList comes from ToList, whose List implements IList, so this is non-null whenever
		/// ItemList is.
		/// </summary>
		public IList ListSource
		{
			get
			{
				return ItemList as IList;
			}
		}

		/// <summary>
		/// Max height of the drop content.
		/// </summary>
		public double MaxDropDownHeight
		{
			get { return (double)GetValue(MaxDropDownHeightProperty); }
			set { SetValue(MaxDropDownHeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets value indicating whether input is alowed.
		/// </summary>
		[Category("Common")]
		public bool IsEditable
		{
			get { return (bool)GetValue(IsEditableProperty); }
			set { SetValue(IsEditableProperty, value); }
		}
		#endregion

		#region Base
		/// <summary>
		/// Assures that SelectedValue and the displayed content is the same.
		/// </summary>
		protected override void SetTextLabel()
		{
			// A selection that is not an IEnumListItem leaves Text unchanged.
			if (SelectedItem is IEnumListItem item)
			{
				Text = item.Caption;
			}
		}
		#endregion

		#region Text Property
		/// <summary>
		/// Gets or sets text content (InputCtrl.Text).
		/// </summary>
		/// <remarks>
		/// Notes not to bind it directly. Because it conflicts inner binding triggered when lost focused from KeyDown event.
		/// </remarks>
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private static void OnTextChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
		{
			// Text is pushed into the box only while the control reports IsTemplateInput.
			IDxCtrl ctrl = dpObj as IDxCtrl;
			if (ctrl != null && ctrl.IsTemplateInput)
			{
				ctrl.ApplyDataTarget(false);
			}
		}
		#endregion

		#region Item Host control
		protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
		{
			base.OnItemsSourceChanged(oldValue, newValue);

			// The list is rebuilt first, so the current item and value are resolved against the
			// new items.
			SetList();
			SetItem(SelectedItem, SelectedValue);
		}

		protected override void OnSelectedValueChanged(object oldValue, object newValue)
		{
			base.OnSelectedValueChanged(oldValue, newValue);

			// A new value is resolved to its item, since the item is passed as null.
			SetItem(null, newValue);
		}

		/// <summary>
		/// Sets item by selective item or value.
		/// Invoked when item or value is changed or ItemsSource is changed.
		/// </summary>
		/// <param name="itmObject">To specify object of item.</param>
		/// <param name="itmValue">To specify value of item</param>
		public virtual void SetItem(object itmObject, object itmValue)
		{
			if (ItemsSource == null)
			{
				// Without a source, the text is cleared and selection is left alone.
				Text = null;
				return;
			}

			object selObj = null;
			object selVal = null;

			// When both arguments are null, selObj and selVal stay null, so the steps below clear
			// the selection.
			if (itmObject != null || itmValue != null)
			{
				if (itmObject == null)
				{
					// Takes the first item whose value matches by string form; with no match, both
					// item and value stay null.
					selObj = ResolveItem(itmValue);
					selVal = (selObj != null) ? itmValue : null;
				}
				else
				{
					selObj = itmObject;
					selVal = ResolveValue(itmObject);
					// Stops early when this item is already selected and its resolved value is the
					// same object that was passed in.
					if (selVal == itmValue && SelectedItem == itmObject)
					{
						return;
					}
				}
			}

			// Only one step runs per call: change the item, else change the value, else refresh
			// the text. The text refresh is skipped while the prefix search is writing.
			if (SelectedItem != selObj)
			{
				SelectedItem = selObj;
			}
			else if (!CompareValues(SelectedValue, selVal))
			{
				SelectedValue = selVal;
			}
			else if (!m_isTextUpdating)
			{
				Text = ResolveDisplay(selObj, selVal);
				ApplyDataTarget(true);
			}
		}

		private void SelectListItem(Key key)
		{
			if (ItemsSource != null && ItemList != null)
			{
				int count = ItemList.Count;
				IEnumListItem curItem = (SelectedItem as IEnumListItem);

				if (count > 0)
				{
					// Home goes through SetItem, which may also refresh the text, while End only
					// assigns SelectedItem.
					if (key == Key.Home)
					{
						SetItem(ItemList[0], null);
						return;
					}
					else if (key == Key.End)
					{
						SelectedItem = ItemList[count - 1];
						return;
					}

					// With one item, or with no selection and Down, the first item is chosen; Up
					// with no selection does nothing.
					if (count == 1 || (curItem == null && key == Key.Down))
					{
						SelectedItem = ItemList[0];
						return;
					}
					else if (curItem != null)
					{
						// A selected item missing from ItemList gives -1 and nothing moves.
						// Movement stops at either end rather than wrapping, so Up on index 0
						// stays put.
						int index = ItemList.IndexOf(curItem);
						if (index > -1)
						{
							if (key == Key.Up && index > 0)
							{
								index--;
								SelectedItem = ItemList[index];
							}
							else if (key == Key.Down && index < count - 1)
							{
								index++;
								SelectedItem = ItemList[index];
							}
						}
					}
				}
			}
		}

		private void FindInputDisplay(string newValue)
		{
			// Set while the search itself writes the box below; the resulting TextChanged returns
			// here at once.
			if (m_isTextUpdating)
			{
				return;
			}

			if (ItemsSource != null)
			{
				if (Text == null && newValue == null)
				{
					return;
				}
				// Text that equals the current Text apart from case starts no search.
				if (Text?.Equals(newValue, StringComparison.OrdinalIgnoreCase) ?? false)
				{
					return;
				}

				if (ItemList != null)
				{
					// For example, typing "ap" against Apple then Apricot matches Apple first. The
					// box then shows "Apple" with start 2 and length 3, so "ple" is selected and
					// the next keystroke replaces it.
					string text = newValue.ToStringOrEmpty();
					int count = ItemList.Count;
					object itmObj = null;
					object itmVal = null;
					string display = null;
					while (text.Length > 0)
					{
						for (int index = 0; index < count; index++)
						{
							itmObj = ItemList[index];
							itmVal = ResolveValue(itmObj);
							display = ResolveDisplay(itmObj, itmVal);
							if (display.StartsWith(text, StringComparison.OrdinalIgnoreCase))
							{
								m_isTextUpdating = true;
								SelectedItem = itmObj;
								PART_InputCtrl.Text = display;
								PART_InputCtrl.SelectionStart = text.Length;
								PART_InputCtrl.SelectionLength = (display.Length - text.Length);
								m_isTextUpdating = false;
								return;
							}
						}
						// No item matched, so the search retries with the shorter text from
						// StringExt.Left.
						text = StringExt.Left(text, -1);
					}
				}
				// Empty input, or a search that found nothing, falls back to selecting the first
				// item.
				SelectListItem(Key.Home);
			}
		}

		/// <summary>
		/// Display text comes from an EnumListItem's Caption or ItemName, else from the value's
		/// text, else from the object's text, else null.
		/// </summary>
		private string ResolveDisplay(object itmObject, object itmValue)
		{
			if (itmObject is EnumListItem item)
			{
				return (UseCaption ? item.Caption : item.ItemName);
			}
			else if (itmValue != null)
			{
				return itmValue.ToString();
			}
			else if (itmObject != null)
			{
				return itmObject.ToString();
			}
			return null;
		}

		private object ResolveValue(object itmObject)
		{
			// An EnumListItem's value is its ItemVal; any other object serves as its own value.
			if (itmObject is EnumListItem item)
			{
				return item.ItemVal;
			}
			return itmObject;
		}

		private object ResolveItem(object itmValue)
		{
			if (ItemList != null)
			{
				int count = ItemList.Count;
				object itmObj = null;
				object itmVal = null;
				for (int index = 0; index < count; index++)
				{
					itmObj = ItemList[index];
					itmVal = ResolveValue(itmObj);
					if (CompareValues(itmVal, itmValue))
					{
						return itmObj;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Values are compared by their ToStringOrEmpty strings, not as objects, so values of
		/// different types match whenever those strings are equal.
		/// </summary>
		private bool CompareValues(object orgValue, object newValue)
		{
			string orgVal = orgValue.ToStringOrEmpty();
			string newVal = newValue.ToStringOrEmpty();
			return (orgVal == newVal);
		}
		#endregion

		#region Private: Fields
		private bool m_isTextUpdating;
		#endregion

		#region IDxCombo Implementation
		/// <summary>
		/// These explicit members expose the base selection members through IDxCombo, and
		/// SelectedItem is the only one that can be set this way.
		/// </summary>
		object IDxCombo.SelectedValue
		{
			get
			{
				return base.SelectedValue;
			}
		}

		object IDxCombo.SelectedItem
		{
			get
			{
				return base.SelectedItem;
			}
			set
			{
				base.SelectedItem = value;
			}
		}

		string IDxCombo.DisplayMemberPath
		{
			get
			{
				return base.DisplayMemberPath;
			}
		}

		string IDxCombo.SelectedValuePath
		{
			get
			{
				return base.SelectedValuePath;
			}
		}

		DataTemplate IDxCombo.ItemTemplate
		{
			get
			{
				return base.ItemTemplate;
			}
		}
		#endregion
	}
}
