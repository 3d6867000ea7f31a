using IxmeFen.Serializer;

using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for property members of an object.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class ObjMemberAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjMemberAttribute"/> class.
	/// </summary>
	/// <param name="fieldEnum">The field enumerating the member name.</param>
	/// <param name="objSegment">The object segment.</param>
	/// <param name="objType">The object type.</param>
	public ObjMemberAttribute(object fieldEnum, EBtonSegment objSegment=EBtonSegment.None, EBtonValue objType=EBtonValue.None)
		{
		FieldEnum = fieldEnum;
		ObjSegment = objSegment;
		ObjType = objType;
		// Content starts as None and is only changed later through the settable property.
		ObjContent = EBtonContent.None;

		// Strips the Nullable flag so the underlying value type is resolved; for example Nullable
		// combined with an integer flag resolves as the integer type.
		if (IsNullable)
			NullableType = BtonHelper.GetType(ObjType & ~EBtonValue.Nullable);
		}

	/// <summary>
	/// Updates the type of the object.
	/// </summary>
	/// <param name="objType">Type of the object.</param>
	public void SetObjType(EBtonValue objType)
		{
		// NullableType is only ever assigned, never cleared, so switching from a nullable type to
		// a non-nullable one keeps the earlier NullableType.
		ObjType = objType;

		if (IsNullable)
			NullableType = BtonHelper.GetType(ObjType & ~EBtonValue.Nullable);
		}

	/// <summary>Gets a value indicating whether this <see cref="ObjMemberAttribute"/> is nullable.</summary>
	public bool IsNullable => (ObjType & EBtonValue.Nullable) == EBtonValue.Nullable;

	/// <summary>Gets the type of the nullable.</summary>
	public Type NullableType { get; private set; }

	/// <summary>Gets the field enumeration value for the field name.</summary>
	public object FieldEnum { get; private set; }

	/// <summary>Gets the content segment index.</summary>
	public EBtonSegment ObjSegment { get; private set; }

	/// <summary>Gets the value type of the member.</summary>
	public EBtonValue ObjType { get; private set; }

	/// <summary>Gets or sets Bton content type.</summary>
	public EBtonContent ObjContent { get; set; }

	/// <summary>Gets or sets value type of the sub-value for a container.</summary>
	public EBtonValue SubValType { get; set; }

	/// <summary>Gets or sets key type of the sub-key value for a dictionary.</summary>
	public EBtonValue SubKeyType { get; set; }

	/// <summary>
	/// Gets or sets the encryption mode of the member.
	/// </summary>
	public EBtonEncrypt DoEncrypt { get; set; }
	}
}
