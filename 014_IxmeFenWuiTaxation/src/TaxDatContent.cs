using System.Windows.Controls;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Hosts one form page, chosen by SelectedValue, and stays collapsed while no page matches.
	/// </summary>
	public class TaxDatContent: ContentControl
	{
		private static readonly System.Type thisType = typeof(TaxDatContent);

		public TaxDatContent()
		{
			// Collapsed until a value maps to a page, so an empty host takes no layout space.
			this.Visibility = System.Windows.Visibility.Collapsed;
		}

		public ETaxFrmDisplay SelectedValue { 
			get { return (ETaxFrmDisplay) this.GetValue(SelectedValueProperty); }
			set { this.SetValue(SelectedValueProperty, value); } }
		internal static readonly System.Windows.DependencyProperty SelectedValueProperty = 
			System.Windows.DependencyProperty.Register(nameof(SelectedValue), typeof(ETaxFrmDisplay), 
				thisType, new System.Windows.UIPropertyMetadata(default(ETaxFrmDisplay), OnSelectedValueChanged));

		/// <summary>
		/// Forward a changed SelectedValue to the content control
		/// </summary>
		private static void OnSelectedValueChanged(System.Windows.DependencyObject dpObj, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			((TaxDatContent) dpObj).OnSelectedValueChanged((ETaxFrmDisplay) e.OldValue, (ETaxFrmDisplay) e.NewValue);
		}

		/// <summary>
		/// The old page always loses its data context first, so a discarded page stops reacting to
		/// the shared data.
		/// </summary>
		private void OnSelectedValueChanged(ETaxFrmDisplay oldValue, ETaxFrmDisplay newValue)
		{
			System.Windows.Controls.UserControl xCtrl;

			// If present data context old content control has to be removed
			if (this.Content is System.Windows.Controls.UserControl)
				((System.Windows.Controls.UserControl) this.Content).SetValue(System.Windows.FrameworkElement.DataContextProperty, null);

			// A new page is built only when the value really changes; an equal value reuses the
			// current page and just passes on the data context again.
			if (oldValue.ToInt32() != newValue.ToInt32())
				xCtrl = newValue switch {
					ETaxFrmDisplay.Form_Nat_Personal		=> new TaxNatPersonalPage(), 
					ETaxFrmDisplay.Form_Nat_Progeny			=> new TaxNatProgenyPage(), 
					ETaxFrmDisplay.Form_Nat_Income			=> new TaxNatIncomePage(), 
					ETaxFrmDisplay.Form_Nat_Valor			=> new TaxNatValorPage(), 
					ETaxFrmDisplay.Form_Nat_Estate			=> new TaxNatEstatePage(), 
					ETaxFrmDisplay.Form_Nat_Debits			=> new TaxNatDebitsPage(), 
					ETaxFrmDisplay.Form_Leg_Personal		=> new TaxLegPersonalPage(), 
					ETaxFrmDisplay.Form_Leg_Income			=> new TaxLegIncomePage(), 
					ETaxFrmDisplay.Form_Leg_Amort			=> new TaxLegAmortPage(), 
					ETaxFrmDisplay.Form_Leg_Accrual			=> new TaxLegAccrualPage(), 
					ETaxFrmDisplay.Form_Leg_Boards			=> new TaxLegBoardsPage(), 
					_ => null };
			else
				xCtrl = this.Content as System.Windows.Controls.UserControl;


			// If present object set data context for new content control, else set the visibility
			if (xCtrl != null) {
				// The page binds to the host's data context, so the page sees the current data
				// even if the host's context changes later.
				xCtrl.SetBinding(System.Windows.FrameworkElement.DataContextProperty, new System.Windows.Data.Binding(nameof(this.DataContext)) { Source = this });
				this.Visibility = System.Windows.Visibility.Visible;
			} else
				this.Visibility = System.Windows.Visibility.Collapsed;
			// A value without a page sets Content to null, which clears the old page along with
			// the collapsed state.
			this.Content = xCtrl;
			return;
		}
	}


}
