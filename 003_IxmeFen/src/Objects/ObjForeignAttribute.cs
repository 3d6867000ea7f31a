using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for foreign key fields.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
public sealed class ObjForeignAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjForeignAttribute"/> class.
	/// </summary>
	/// <param name="relationEnum">The enumerator index for the foreign object.</param>
	/// <param name="dataType">Type of the data.</param>
	/// <param name="recViewField">The recording view field.</param>
	public ObjForeignAttribute(object relationEnum, Type dataType, object recViewField=null)
		{
		RelationEnum = relationEnum;
		// Converts the enum to its integer value once at construction; a value that is not
		// convertible to int throws here, while the attribute is being read.
		RelationIndex = System.Convert.ToInt32(relationEnum);
		DataType = dataType;
		// Optional; it stays null when the foreign field has no record-view field.
		RecViewFldEnum = recViewField;
		}

	/// <summary>Gets the relation enumInt of the foreign object.</summary>
	public object RelationEnum { get; private set; }

	/// <summary>Gets the relation integer index of the foreign object.</summary>
	public int RelationIndex { get; private set; }

	/// <summary>Gets the data type of the property.</summary>
	public Type DataType { get; private set; }

	/// <summary>Gets the enumeration value of the field of record view name.</summary>
	public object RecViewFldEnum { get; private set; }
	}
}
