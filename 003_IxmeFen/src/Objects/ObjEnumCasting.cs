using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.Store;


namespace IxmeFen.Objects
{
/// <summary>
/// Mapper of the <see cref="EObjEnum" /> to the <see cref="RawStoreAttribute"/>.
/// </summary>
public class ObjEnumCasting : EnumCasting<EObjEnum>
	{
	/// <summary>
	/// Gets the current.
	/// </summary>
	/// <value>The current.</value>
	public static ObjEnumCasting Current => s_current ??= new ObjEnumCasting();


	private static ObjEnumCasting s_current;


	private ObjEnumCasting()
		{
		// Maps each enum to the types in this assembly that carry the store attribute, using the
		// attribute's enum value as the integer key.
		CreateCasting<RawStoreAttribute>("IxvaLin.net.app", x => (int)x.ObjEnum);
		}
	}
}
