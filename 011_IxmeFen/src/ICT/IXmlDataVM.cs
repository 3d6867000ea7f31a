namespace IxmeFen.Document;

/// <summary>A document's XML data as a screen reads, keeps or drops it (the salary certificate's barcode).</summary>
public interface IXmlDataVM
{
    Task EnsureData();
    Task PersistXmlData();
    Task DiscardXmlData();
}

/// <summary>The XML found in a document and how far its data was taken over.</summary>
public interface IXmlResultVM
{
    string XmlContent { get; }
    bool IsAssigned { get; set; }
    bool IsApplied { get; set; }
}
