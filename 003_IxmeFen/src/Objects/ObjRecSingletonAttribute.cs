using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Decorates an <see cref="ObjRec"/> definition as only one instance of this object is allowed to exist at a time.
/// Create attempt will return null if another instance already exists.
/// Example is the configuration object.
/// </summary>
[Serializable]
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ObjRecSingletonAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjRecSingletonAttribute"/> class.
	/// </summary>
	/// <param name="comparisonFieldEnum">The comparison field enumeration value.</param>
	public ObjRecSingletonAttribute(object comparisonFieldEnum)
		{
		// Stored as given; the object is whatever field enum value identifies the unique field.
		ComparisonFieldEnum = comparisonFieldEnum;
		}

	/// <summary>Gets the field enumeration value for the unique field to check against.</summary>
	public object ComparisonFieldEnum { get; private set; }
	}
}
