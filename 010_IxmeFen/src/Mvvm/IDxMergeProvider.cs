using IxmeFen.Defines;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// Gives the text a document's merge field (DxMergeDataField, a page design's text item)
    /// shows: the field and the field's own text, which stands where the provider has no value.
    /// </summary>
    public interface IDxMergeProvider
    {
        string ProvideFldContent(EDocDesignFld designFld, string textValue);
    }

    /// <summary>A view model whose documents hold merge fields: it hands on their provider.</summary>
    public interface IDxMergeAccessor
    {
        IDxMergeProvider GetDxMergeProvider { get; }
    }
}
