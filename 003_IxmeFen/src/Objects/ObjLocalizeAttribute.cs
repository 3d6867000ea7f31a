using IxmeFen.Func;

using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Decorates object to enable prompt library lookups for any text which is embedded in file.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ObjLocalizeAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjLocalizeAttribute"/> class.
	/// </summary>
	public ObjLocalizeAttribute() { }
	}
}
