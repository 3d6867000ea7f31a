/*
 * Holds one message assignment: a message category and an address string, both stored through
 * ObjMember fields and set through SetObjPropValue. vrtADDRESS is an unstored, read-only view that
 * turns the address into a mailto link when the cleaned text passes IsValidEmail.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using System;

namespace IxmeFen.Model;


[IxmeFen.Store.RawStore(ERawStore.None, EObjEnum.AdrMsgAssign, false)]
public class AdrMsgAssign : ObjData<AdrMsgAssign>
{
	[ObjMember(EField.fldMSGCAT, EBtonSegment.Value, EBtonValue.Byte)]
	private EMsgCat m_fldMSGCAT;
	[ObjMember(EField.fldADDRESS, EBtonSegment.Value, EBtonValue.String)]
	private string m_fldADDRESS = string.Empty;


	public enum ERelation
	{
		None
	}

	public enum EField
	{
		/// <summary>
		/// Own fields start at 32, right after LastDefault, as in the other model classes.
		/// </summary>
		LastDefault = 31,
		fldMSGCAT   = 32,
		fldADDRESS	= 33,
	}


	//-----------------------------------------------------------------------------------------------private -
	static AdrMsgAssign()
	{
		SetValidators();
	}

	//----------------------------------------------------------------------------------------------- Create -
	public AdrMsgAssign() : base() { }
	public AdrMsgAssign(Guid storeId) : base(storeId) { }
	/// <summary>
	/// Field initializers and the parameterless base constructor run first, then ReadBtonTag fills
	/// the fields from the bytes.
	/// </summary>
	public AdrMsgAssign(byte[] rawBytes)
	{
		ReadBtonTag(rawBytes);
	}

	//---------------------------------------------------------------------------------------------- static -
	private static void SetValidators()
	{

	}

	//-------------------------------------------------------------------------------------------------- Get -
	[ObjProperty(EField.fldMSGCAT, EObjFldDisplay.Default)]
	public EMsgCat fldMSGCAT { get { return m_fldMSGCAT; } set { SetObjPropValue(EField.fldMSGCAT, ref m_fldMSGCAT, value); } }

	[ObjProperty(EField.fldADDRESS, EObjFldDisplay.Left24, InputLength = 64)]
	public string fldADDRESS { get { return m_fldADDRESS; } set { SetObjPropValue(EField.fldADDRESS, ref m_fldADDRESS, value); } }

	//-------------------------------------------------------------------------------------------------- Get -
	public string vrtADDRESS
	{
		get
		{
			string email = fldADDRESS;
			if (email.IsUsed())
			{
				// Spaces are removed before validation, so an address typed with embedded spaces
				// can still pass the check.
				email = email.Replace(" ", "");
				email = email.Replace(" ", ""); //no-break space
				email = email.Replace(" ", "");
			}

			if (email.IsValidEmail()) return "[url=mailto:" + email + "]" + fldADDRESS + "[/url]";
			else return fldADDRESS;
		}
	}
}
