using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.Serializer;

using System;


namespace IxmeFen.Objects
{
/// <summary>
/// Notify property changed object with serialization of an object.
/// </summary>
public abstract class ObjBinary : PropNotify, IDataSerialize, IPocoSerialize
	{
	/// <summary>
	/// Initializes a class as a notify object with serialization of an object.
	/// </summary>
	protected ObjBinary()
		{
		// class no implemented
		}

	/// <summary>Gets the segment elements for binary.</summary>
	/// <returns>
	/// An array of <see cref="WriteFld"/> values.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual WriteFld[] GetFldElements() => throw new NotImplementedException();

	/// <summary>
	/// Sets the value of the field at field identity using specified integer identity.
	/// </summary>
	/// <param name="fieldId">The field identibity value to set.</param>
	/// <param name="newValue">The new value object.</param>
	/// <returns>T or F for property exists. </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual bool SetFldValue(int fieldId, object newValue) => throw new NotImplementedException();


	/// <summary>
	/// Sets the value of the field at field identity using specified string identity.
	/// </summary>
	/// <param name="fieldName">Name of the field.</param>
	/// <param name="newValue">The new value object.</param>
	/// <returns>T or F for property exists</returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual bool SetFldValue(string fieldName, object newValue) => throw new NotImplementedException();

	/// <summary>Gets the object type identity.</summary>
	/// <returns>
	/// The integer value of the object type <see cref="EObjEnum"/>.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual int GetObjTypeId() => throw new NotImplementedException();

	/// <summary>Gets the object type family identity.</summary>
	/// <returns>
	/// The object family <see cref="EObjEnum"/> index value.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual int GetObjFamilyId() => throw new NotImplementedException();

	/// <summary>Updates the segments of the bag of the object as configured by the Serializer assembly.</summary>
	/// <param name="objSegment">The object segment as configured by the Serializer assembly.</param>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual void UpdateSegments(EBtonSegment objSegment) => throw new NotImplementedException();

	/// <summary>
	/// Sets the byte bag for the object and specified segment.
	/// </summary>
	/// <param name="objSegment">The object segment as configured by the Serializer assembly.</param>
	/// <param name="byteBag">The new byte bag value.</param>
	/// <param name="elementCount">Bytes per element value.</param>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual void SetByteBag(int objSegment, byte[] byteBag, int elementCount) => throw new NotImplementedException();

	/// <summary>Invalidates all bags of the object for update.</summary>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual void InvalidateBags() => throw new NotImplementedException();

	/// <summary>Gets the byte the bag for the specified content.</summary>
	/// <returns>
	/// Array of byte arrays of bag value.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual byte[][] GetByteBags() => throw new NotImplementedException();

	/// <summary>Gets the byte segment element counts for the specified content.</summary>
	/// <returns>
	/// Array of integer values for the track segment counts.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual int[] GetByteBagElements() => throw new NotImplementedException();

	/// <summary>Writes the bton tag for the object content type.</summary>
	/// <param name="objSegment">The object segment as configured by the Serializer assembly.</param>
	/// <returns>
	/// Array of byte tag values for the Serializer assembly.
	/// </returns>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual byte[] WriteBtonTag(EBtonSegment objSegment) => throw new NotImplementedException();

	/// <summary>Reads the bton tag for the object content type.</summary>
	/// <param name="rawBytes">The raw bytes to read.</param>
	/// <exception cref="NotImplementedException">Not implemented returns</exception>
	public virtual void ReadBtonTag(byte[] rawBytes) => throw new NotImplementedException();
	}
}
