/*
 * Defines an attached FormInput mode that defaults to Edit and inherits down the element tree, so
 * one value set on a form reaches all of its controls.
 */
using IxmeFen.TaxDefines;
using System;
using System.Windows;

namespace IxmeFen.TaxControls
{
	public class TaxFrmBehavior : DependencyObject
	{
		#region Property/Event

		// FormInput
		static readonly Type ThisType = typeof(TaxFrmBehavior);
		public static readonly DependencyProperty FormInputProperty = DependencyProperty.RegisterAttached("FormInput", typeof(EFormInput), ThisType, new FrameworkPropertyMetadata(EFormInput.Edit, FrameworkPropertyMetadataOptions.Inherits));
		[AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.Control)), AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static EFormInput GetFormInput(DependencyObject obj) { return (EFormInput)obj.GetValue(FormInputProperty); }
		public static void SetFormInput(DependencyObject obj, EFormInput value) { obj.SetValue(FormInputProperty, value); }
		/// <summary>
		/// Any mode other than Edit counts as printing, so a control in Check mode reports true for
		/// both IsPrinting and IsChecking.
		/// </summary>
		public static bool IsPrinting(DependencyObject obj) { return (EFormInput)obj.GetValue(FormInputProperty) != EFormInput.Edit; }
		public static bool IsChecking(DependencyObject obj) { return (EFormInput)obj.GetValue(FormInputProperty) == EFormInput.Check; }

		#endregion

	}
}
