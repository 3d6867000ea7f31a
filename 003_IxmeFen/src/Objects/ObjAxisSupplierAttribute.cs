using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Decorates a concreted <see cref="IObjAxis"/> with the acceptable <see cref="IObjSequence"/> consumer when part of an axis sequence.
/// When set, DataRecMan will filter the selection on the specified supplier.
/// </summary>
[Serializable]
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ObjAxisSupplierAttribute : Attribute
	{
	/// <summary>
	/// Initializes a new instance of the <see cref="ObjAxisSupplierAttribute"/> class.
	/// </summary>
	/// <param name="axisConsumer">The <see cref="IObjSequence"/> type relationship of forward sequence fields.</param>
	public ObjAxisSupplierAttribute(Type axisConsumer)
		{
		// Stored as given; a null consumer type is accepted and no check is made that it
		// implements the sequence interface.
		AxisConsumer = axisConsumer;
		}

	/// <summary>Gets the <see cref="IObjSequence"/> consumer type.</summary>
	public Type AxisConsumer { get; private set; }
	}
}
