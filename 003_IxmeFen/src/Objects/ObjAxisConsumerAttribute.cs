using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Decorates a concreted <see cref="IObjSequence"/> with the acceptable <see cref="IObjAxis"/> supplier when part of an axis sequence.
/// When set, DataRecView will filter the selection on the specified supplier.
/// </summary>
[Serializable]
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ObjAxisConsumerAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjAxisConsumerAttribute"/> class.
	/// </summary>
	/// <param name="axisSupplier">The <see cref="IObjAxis"/> type relationship of backward axis fields.</param>
	public ObjAxisConsumerAttribute(Type axisSupplier)
		{
		// Stored as given; a null supplier type is accepted and no check is made that it
		// implements the axis interface.
		AxisSupplier = axisSupplier;
		}

	/// <summary>Gets the <see cref="IObjAxis"/> supplier type.</summary>
	public Type AxisSupplier { get; private set; }
	}
}
