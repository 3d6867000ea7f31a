using IxmeFen.List;


namespace IxmeFen.Objects
{
/// <summary>
/// Singleton object to hold ObjFldValidator allowing new without check for already exists.
/// </summary>
internal class ObjValidator
	{
	private static ObjValidator s_instance;
	/// <summary>
	/// Lazily created without locking; concurrent first access can create two instances and discard
	/// the registrations made on one of them.
	/// </summary>
	public static ObjValidator Instance => s_instance ??= new ObjValidator();

	/// <summary>
	/// Keyed first by object type integer, then by field name.
	/// </summary>
	public DictIntOf<DictTxtOf<ObjFldValidator>> List { get; init; } = new();
	}
}
