/*
 * Keeps a bindable SelectedValues property in step with the list's selected items, in both
 * directions. When SelectedValuePath is set, each item's value is read through a getter compiled
 * for that property, built from the ItemsSource's generic element type and cached; without a path
 * the items themselves are used. The m_withinUpdate flag stops each direction's write from
 * triggering the other.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Func;

namespace IxmeFen.WpfControls
{
	public class MultiSelectBox : DxCtrlListBase
	{
		private static readonly Type ThisType = typeof(MultiSelectBox);

		/// <summary>
		/// Defaults to typeof(Array), so values come back as a typed array unless a type
		/// implementing IList is set.
		/// </summary>
		internal static readonly DependencyProperty SelectedValuesListTypeProperty = DependencyProperty.Register(nameof(SelectedValuesListType), typeof(Type), ThisType, new PropertyMetadata(typeof(Array)));
		internal static readonly DependencyProperty SelectedValuesProperty = DependencyProperty.Register(nameof(SelectedValues), typeof(object), ThisType,
			new FrameworkPropertyMetadata(default,
			FrameworkPropertyMetadataOptions.AffectsRender,
			OnSelectedValuesChanged));

		private IxmeFen.Func.GetHandler m_getValueHandler;
		private Type m_itmSourceType;
		private Type m_selValueType;
		/// <summary>
		/// True while one side is being written from the other, so the matching change handler
		/// returns early.
		/// </summary>
		private bool m_withinUpdate;

		public MultiSelectBox()
		{

		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			// Skips selection changes raised by SyncSelectedItems, so incoming SelectedValues are
			// not overwritten.
			if (m_withinUpdate)
				return;
			m_withinUpdate = true;
			this.SelectedValues = this.GetSelectedValues();
			m_withinUpdate = false;
		}

		public Type SelectedValuesListType
		{
			get => (Type)GetValue(SelectedValuesListTypeProperty); 	// Array or IList-Type
			set => SetValue(SelectedValuesListTypeProperty, value);
		}

		public object SelectedValues
		{
			get => GetValue(SelectedValuesProperty);
			set => SetValue(SelectedValuesProperty, value);
		}

		private static void OnSelectedValuesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			// Both values are cast to IList, so SelectedValues must hold null, an array or a list;
			// other objects throw InvalidCastException.
			if (sender == null)
				return;
			((MultiSelectBox)sender).OnSelectedValuesChanged((IList)args.OldValue, (IList)args.NewValue);
		}

		protected virtual void OnSelectedValuesChanged(IList oldValue, IList newValue)
		{
			if (m_withinUpdate)
				return;
			this.SyncSelectedItems(newValue);
		}

		private void SyncSelectedItems(IList newValue)
		{
			// Without a path the values are the items themselves and are passed on unchanged, as
			// is null.
			if (newValue == null || string.IsNullOrEmpty(this.SelectedValuePath))
			{
				this.SetSelectedItems(newValue);
				return;
			}
			if (this.SelectedValuePath == null || this.ItemsSource == null)
				return;
			this.EnsureSyncProps();
			// get selected items
			var selItms = (IList)IxmeFen.Func.Factory.GetInstancer(typeof(List<>), m_itmSourceType).CreateNew();
			// For each value, the first source item whose getter result Equals it is taken;
			// unmatched values are dropped. Example: values [2, 5] over items with Id 1..3 select
			// only the item with Id 2.
			foreach (var itm in newValue)
			{
				foreach (var objx in this.ItemsSource)
				{
					if (Equals(m_getValueHandler.Invoke(objx), itm))
					{
						selItms.Add(objx);
						break;
					}
				}
			}
			m_withinUpdate = true;
			this.SetSelectedItems(selItms);
			m_withinUpdate = false;
		}

		private object GetSelectedValues()
		{
			IList selItms = null;
			if (!string.IsNullOrEmpty(this.SelectedValuePath))
			{
				// With nothing selected, selItms stays null and null is returned.
				var cnt = this.SelectedItems.Count;
				if (cnt > 0)
				{
					this.EnsureSyncProps();
					// get selected member values
					if (this.SelectedValuesListType == typeof(Array))
					{
						// Element type is the property's type, so an int Id yields int[].
						var valsX = Array.CreateInstance(m_selValueType, this.SelectedItems.Count);
						for (int i = 0; i < cnt; i++)
							valsX.SetValue(m_getValueHandler.Invoke(this.SelectedItems[i]), i);
						return valsX;
					}
					else if (typeof(IList).IsAssignableFrom(this.SelectedValuesListType))
					{
						var valsX = (IList)IxmeFen.Func.Factory.GetInstancer(typeof(List<>), m_selValueType).CreateNew();
						for (int i = 0; i < cnt; i++)
							valsX.Add(m_getValueHandler.Invoke(this.SelectedItems[i]));
						return valsX;
					}
					else
						throw new NotImplementedException();
				}
			}
			else
				selItms = this.SelectedItems;
			// Without a path, the SelectedItems collection itself is returned.
			return ListExt.IsUsed(selItms) ? selItms : null;
		}

		private void EnsureSyncProps()
		{
			if (this.ItemsSource == null || string.IsNullOrEmpty(this.SelectedValuePath))
			{
				m_itmSourceType = null;
				m_selValueType = null;
				m_getValueHandler = null;
				return;
			}
			// Getter and types are built once and reused until a null ItemsSource or empty path
			// clears them.
			if (m_getValueHandler == null)
			{
				var itmSrcType = this.ItemsSource.GetType();
				// ObservableCollection<Person> gives Person; a non-generic source throws
				// NotImplementedException.
				if (itmSrcType.IsGenericType)
					m_itmSourceType = itmSrcType.GenericTypeArguments[0];
				else
					throw new NotImplementedException();

				// Non-public instance properties are found too; a missing one leaves the getter
				// null.
				var propx = m_itmSourceType.GetProperty(this.SelectedValuePath, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
				if (propx != null)
				{
					m_selValueType = propx.PropertyType;
					m_getValueHandler = IxmeFen.Func.MethodCompiler.CreateGetHandler(m_itmSourceType, propx);
				}
				else
				{
					m_selValueType = null;
					m_getValueHandler = null;
				}
			}
		}
	}
}
