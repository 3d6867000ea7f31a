using System;

using System.Collections.Generic;


namespace IxmeFen.Objects
{
/// <summary>
/// Attribute for listing the fields requiring update notification.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
public sealed class ObjUpdatingAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjUpdatingAttribute"/> class.
	/// </summary>
	/// <param name="updateFields">The enumeration value for the fields requiring update notification.</param>
	public ObjUpdatingAttribute(params object[] updateFields)
		{
		// Copies into a new list, so an empty params call gives an empty list rather than null.
		UpdateFields = new List<object>();
		foreach (object fld in updateFields)
			UpdateFields.Add(fld);
		}

	/// <summary>
	/// Gets the update fields.
	/// </summary>
	/// <value>
	/// The update fields.
	/// </value>
	public List<object> UpdateFields { get; private set; }
	}
}
