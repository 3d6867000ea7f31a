using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute to decorate a string property to create file name(s) when exporting.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class ObjExportAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjExportAttribute"/> class.
	/// </summary>
	/// <param name="fieldEnum">The export field enum.</param>
	/// <param name="fldName">The export source or form field name.</param>
	public ObjExportAttribute(object fieldEnum, string fldName)
		{
		// Kept as a plain object, so any enum type can be passed; the attribute never checks that
		// it is an enum.
		FieldEnum = fieldEnum;
		FldName = fldName;
		}

	/// <summary>Gets field enumerator value of field for the object.</summary>
	public object FieldEnum { get; private set; }

	/// <summary>Gets or sets form or model field name of export template.</summary>
	public string FldName { get; set; }
	}
}
