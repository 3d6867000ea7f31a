namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface LineViewEditor...
  /// </summary>
  public interface ITblEditView
  {
    ITblLine Line { get; }

    /// <summary>
    /// Must come before Line is read; Shut releases the line again.
    /// </summary>
    void Init(ITblLine tblLine);
    void Shut();
  }
}
