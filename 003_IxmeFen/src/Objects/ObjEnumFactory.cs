using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Func;

using System;


namespace IxmeFen.Objects
{
/// <summary>
/// ObjEnumFactory instantiates the interface or objects typed for the EObjEnum.
/// </summary>
public static class ObjEnumFactory
	{
	/// <summary>
	/// Get instancer for the concrete objType for given the EObjEnum.
	/// </summary>
	/// <param name="objEnum">The <see cref="EObjEnum"/> of the required type.</param>
	/// <returns>A constructed <see cref="Instancer"/> instance.</returns>
	/// <exception cref="IndexOutOfRangeException">Thrown when <paramref name="objEnum"/> cannot be matched with a type.</exception>
	public static Instancer GetObjInstancer(EObjEnum objEnum)
		{
		// The enum is first mapped to its concrete type; an enum with no mapped type fails here,
		// before any instancer is built.
		var objType = ObjEnumCasting.Current.GetEnumType(objEnum);
		return Factory.GetInstancer(objType);
		}

	/// <summary>
	/// Get instancer for the concrete objType for given the EObjEnum and specified wrapper type.
	/// </summary>
	/// <param name="wrapperType">The wrapper type to construct <see cref="Instancer"/> as.</param>
	/// <param name="objEnum">The <see cref="EObjEnum"/> of the required type.</param>
	/// <returns>A constructed <paramref name="wrapperType"/> instance.</returns>
	/// <exception cref="IndexOutOfRangeException">Thrown when <paramref name="objEnum"/> cannot be matched with a type.</exception>
	public static Instancer GetObjInstancer(Type wrapperType, EObjEnum objEnum)
		{
		// Same mapping as the single-argument overload; only the construction through the wrapper
		// type differs.
		var objType = ObjEnumCasting.Current.GetEnumType(objEnum);
		return Factory.GetInstancer(wrapperType, objType);
		}

	/// <summary>
	/// Get instancer for the concrete objType for given the EObjEnum, specified wrapper type, and key type.
	/// </summary>
	/// <param name="wrapperType">The wrapper type to construct <see cref="Instancer"/> as.</param>
	/// <param name="keyType">The key type to construct <see cref="Instancer"/> as.</param>
	/// <param name="objEnum">The <see cref="EObjEnum"/> of the required type.</param>
	/// <returns>A constructed <paramref name="wrapperType"/> instance.</returns>
	/// <exception cref="IndexOutOfRangeException">Thrown when <paramref name="objEnum"/> cannot be matched with a type.</exception>
	public static Instancer GetObjInstancer(Type wrapperType, Type keyType, EObjEnum objEnum)
		{
		// The key type is passed through unchanged, so it must match what the wrapper type expects
		// for its key.
		var objType = ObjEnumCasting.Current.GetEnumType(objEnum);
		return Factory.GetInstancer(wrapperType, keyType, objType);
		}
	}
}
