using System.Windows;
using IxmeFen.TaxControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
	/// <summary>
	/// Handle a Tax-Year by an individual
	/// </summary>
    public partial class TaxationForm : TxShell
	{
		/// <summary>
		/// Shell window around the tax year form; its logic lives in TaxationFormVM.
		/// </summary>
		public TaxationForm()
		{
			this.InitializeComponent();
		}
	}
}
