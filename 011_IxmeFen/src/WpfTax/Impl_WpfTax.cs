/*
 * Declares the delegate signature that handlers of a form's data-changed event must match.
 */
namespace IxmeFen.WpfTax
{
	#region //// Delegated Events ////
	public delegate void FormHasDataChangedEventHandler ( object sender, FormHasDataChangedEventArgs e );
	#endregion
}
