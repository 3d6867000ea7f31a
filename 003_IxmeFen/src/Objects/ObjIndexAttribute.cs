using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for database index fields
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
public sealed class ObjIndexAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjIndexAttribute"/> class.
	/// </summary>
	/// <param name="indexType">The index type.</param>
	public ObjIndexAttribute(EIndexType indexType)
		{
		// Applies to fields only, unlike the property attributes, and is limited to one per field.
		IndexType = indexType;
		}

	/// <summary>Gets the index field enumerator.</summary>
	public EIndexType IndexType { get; private set; }
	}
}
