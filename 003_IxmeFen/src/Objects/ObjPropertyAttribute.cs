using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for properties of an object.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
public sealed class ObjPropertyAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjPropertyAttribute"/> class.
	/// </summary>
	/// <param name="fieldEnum">The enumerator value of the property name.</param>
	/// <param name="fldDisplay">The field display mode.</param>
	public ObjPropertyAttribute(object fieldEnum, EObjFldDisplay fldDisplay=EObjFldDisplay.Default)
		{
		FieldEnum = fieldEnum;
		// Zero is the starting value for the input size limit.
		InputLength = 0;
		FldDisplay = fldDisplay;
		}

	/// <summary>Gets the enumeration value of the field of the property.</summary>
	public object FieldEnum { get; private set; }

	/// <summary>Gets or sets a value indicating whether TextCulture attribute decorates the property.</summary>
	public bool IsCultureText { get; set; }

	/// <summary>Gets or sets a value indicating content size limit for input tools.</summary>
	public int InputLength { get; set; }

	/// <summary>Gets or sets a value indicating how to display field.</summary>
	public EObjFldDisplay FldDisplay { get; set; }
	}
}
