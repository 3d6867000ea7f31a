namespace IxmeFen.Serializer;

/// <summary>Which part of an object StoreInfo.GetJson writes.</summary>
public enum EJsonContent { }
