using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for finding result fields within object.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
public sealed class ObjResultAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjResultAttribute"/> class.
	/// </summary>
	/// <param name="relationEnum">The enumerator index for the foreign object.</param>
	/// <param name="fieldEnum">The field enumeration value.</param>
	public ObjResultAttribute(object relationEnum, object fieldEnum)
		{
		RelationEnum = relationEnum;
		// Same conversion as the foreign attribute; a relation value that is not convertible to
		// int throws while the attribute is being read.
		RelationIndex = System.Convert.ToInt32(relationEnum);
		FieldEnum = fieldEnum;
		}

	/// <summary>Gets the relation enumInt of the foreign object.</summary>
	public object RelationEnum { get; private set; }

	/// <summary>Gets the relation integer index of the foreign object.</summary>
	public int RelationIndex { get; private set; }

	/// <summary>Gets the enumeration value for the result field name.</summary>
	public object FieldEnum { get; private set; }

	/// <summary>
	/// Gets or sets the foreign key information object.
	/// </summary>
	/// <value>
	/// The foreign key information object.
	/// </value>
	public IFldInfo ForeignKeyInfo { get; set; }
	}
}
