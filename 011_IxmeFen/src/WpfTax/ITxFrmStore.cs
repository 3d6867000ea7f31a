using IxmeFen.Mvvm;


namespace IxmeFen.WpfTax
{
  // Basis-Interface für TaxCell & TaxForm & TaxDocument ...

  public interface ITxFrmStore
  {
    /// <summary>
    /// Shared by cells, forms and documents so that link and jump work the same way in each.
    /// </summary>
    VMCommand TaxFormLinkCmd { get; }
    VMCommand TaxFormJumpCmd { get; }
  }

}
