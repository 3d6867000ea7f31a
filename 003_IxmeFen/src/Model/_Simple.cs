/*
 * Declares two stored data objects, each binding private backing fields to numbered field ids
 * through ObjMember attributes and exposing them through ObjProperty-tagged properties. Every
 * property setter passes its field id and backing field by reference to SetObjPropValue instead of
 * assigning directly. The byte-array constructors fill the fields by calling ReadBtonTag once the
 * base constructor has run. AdrTelAssign also derives a display string that wraps a phone-like
 * address in a tel link markup.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.ComponentModel.DataAnnotations;

namespace IxmeFen.Model
{
   #region ENUM.Fields

   //########################################
   [RawStore(ERawStore.None, EObjEnum.AdrTelAssign)]
   public class AdrTelAssign : ObjData<AdrTelAssign>
   {
      #region Members/Validators

      public enum EField
      {
         /// <summary>
         /// LastDefault fixes where this type's own ids begin: fldTELCAT = 31 + 1 = 32 and
         /// fldADDRESS follows as 33, so inserting a member before fldADDRESS renumbers it.
         /// </summary>
         LastDefault = 31,
         fldTELCAT = LastDefault + 1,
         fldADDRESS,
      }
      // compiler warnings about non-null for number is silly
#pragma warning disable CS8618

      [ObjMember(EField.fldTELCAT, EBtonSegment.Value, EBtonValue.Byte)]
      private ETelCat m_fldTELCAT;

      /// <summary>
      /// Starts as string.Empty rather than null, so vrtADDRESS can call string methods on it
      /// without a null check.
      /// </summary>
      [ObjMember(EField.fldADDRESS, EBtonSegment.Value, EBtonValue.String)]
      private string m_fldADDRESS = string.Empty;

      public enum ERelation
      {
         None
      }
#pragma warning restore CS8618
      #endregion Members/Validators

      #region Constructors

      public AdrTelAssign() : base() { }
      public AdrTelAssign(Guid storeId) : base(storeId) { }
      /// <summary>
      /// The base constructor runs first, and ReadBtonTag then sets the members from the raw bytes,
      /// so field initialisers such as string.Empty only remain where the bytes supply no value.
      /// </summary>
      public AdrTelAssign(byte[] rawBytes) : base() { ReadBtonTag(rawBytes); }

      // declare validators as static
      static AdrTelAssign() { SetValidators(); }

      private static void SetValidators()
      {
      }
      #endregion Constructors

      #region Properties

      [ObjProperty(EField.fldTELCAT, EObjFldDisplay.Default)]
      public ETelCat fldTELCAT
      {
         get { return m_fldTELCAT; }
         // The result of SetObjPropValue is discarded, so a caller cannot tell from this setter
         // whether anything changed.
         set { _ = SetObjPropValue(EField.fldTELCAT, ref m_fldTELCAT, value); }
      }

      [ObjProperty(EField.fldADDRESS, EObjFldDisplay.Left24, InputLength = 64)]
      public string fldADDRESS
      {
         get { return m_fldADDRESS; }
         set { _ = SetObjPropValue(EField.fldADDRESS, ref m_fldADDRESS, value); }
      }

      public string vrtADDRESS
      {
         get
         {
            // A spaceless copy is built only for the phone check; the original text is kept for
            // display.
            string str = this.fldADDRESS;

            // Empty or unused addresses skip the replacements and go straight to the phone check
            // unchanged.
            if (str.IsUsed())
            {
               str = str.Replace(" ", "");
               str = str.Replace(" ", "");
               str = str.Replace(" ", "");
            }

            if (str.IsValidPhone())
            {
               // The link target uses the spaceless copy and the visible text keeps the stored
               // spacing; for "044 123 45 67", if IsValidPhone accepts "0441234567", the result is
               // "[url=tel:0441234567]044 123 45 67[/url]".
               return $"[url=tel:{str}]" + this.fldADDRESS + "[/url]";
            }

            // Any address that fails the phone check is returned as stored, with no markup.
            return this.fldADDRESS;
         }
      }

      #endregion Properties
   }

   //########################################
   [RawStore(ERawStore.None, EObjEnum.PrsTortezaAssign)]
   public class PrsTortezaAssign : ObjData<PrsTortezaAssign>
   {
      #region Members/Validators

      public enum EField
      {
         LastDefault = 31,
         /// <summary>
         /// Custom ids again start after 31, giving fldDATE = 32 through fldMEMO = 38 in
         /// declaration order.
         /// </summary>
         fldDATE = LastDefault + 1,
         fldMARITAL,
         fldSAMESEX,
         fldCONCUBINAGE,
         fldSINGLEPARENT,
         fldRESIDENTAL,
         fldMEMO,
      }
      // compiler warnings about non-null for number is silly
#pragma warning disable CS8618

      [ObjMember(EField.fldDATE, EBtonSegment.Value, EBtonValue.DateOnly)]
      private DateOnly? m_fldDATE;

      [ObjMember(EField.fldMARITAL, EBtonSegment.Value, EBtonValue.Byte)]
      private ESalMarital m_fldMARITAL;

      [ObjMember(EField.fldSAMESEX, EBtonSegment.Value, EBtonValue.Byte)]
      private EPrsSameSex m_fldSAMESEX;

      [ObjMember(EField.fldCONCUBINAGE, EBtonSegment.Value, EBtonValue.Byte)]
      private EPrsConcubinage m_fldCONCUBINAGE;

      /// <summary>
      /// Nullable, so the member can be true, false or not yet set.
      /// </summary>
      [ObjMember(EField.fldSINGLEPARENT, EBtonSegment.Value, EBtonValue.Boolean)]
      private bool? m_fldSINGLEPARENT;

      [ObjMember(EField.fldRESIDENTAL, EBtonSegment.Value, EBtonValue.Byte)]
      private ESalCHResidental m_fldRESIDENTAL;

      [ObjMember(EField.fldMEMO, EBtonSegment.Value, EBtonValue.String)]
      private string m_fldMEMO = string.Empty;

      public enum ERelation
      {
         None
      }
#pragma warning restore CS8618
      #endregion Members/Validators

      #region Constructors

      public PrsTortezaAssign() : base() { }
      /// <summary>
      /// Fills the members from the raw bytes once the base constructor has run, as in
      /// AdrTelAssign.
      /// </summary>
      public PrsTortezaAssign(byte[] rawBytes) : base() { ReadBtonTag(rawBytes); }

      static PrsTortezaAssign()
      {
      }

      #endregion Constructors

      #region Properties

      [ObjProperty(EField.fldDATE, EObjFldDisplay.Default)]
      public DateOnly? fldDATE
      {
         get { return m_fldDATE; }
         set { _ = SetObjPropValue(EField.fldDATE, ref m_fldDATE, value); }
      }

      [ObjProperty(EField.fldMARITAL, EObjFldDisplay.Default)]
      public ESalMarital fldMARITAL
      {
         get { return m_fldMARITAL; }
         set { _ = SetObjPropValue(EField.fldMARITAL, ref m_fldMARITAL, value); }
      }

      [ObjProperty(EField.fldSAMESEX, EObjFldDisplay.Default)]
      public EPrsSameSex fldSAMESEX
      {
         get { return m_fldSAMESEX; }
         set { _ = SetObjPropValue(EField.fldSAMESEX, ref m_fldSAMESEX, value); }
      }

      [ObjProperty(EField.fldCONCUBINAGE, EObjFldDisplay.Default)]
      public EPrsConcubinage fldCONCUBINAGE
      {
         get { return m_fldCONCUBINAGE; }
         set { _ = SetObjPropValue(EField.fldCONCUBINAGE, ref m_fldCONCUBINAGE, value); }
      }

      [ObjProperty(EField.fldSINGLEPARENT, EObjFldDisplay.Default)]
      public bool? fldSINGLEPARENT
      {
         get { return m_fldSINGLEPARENT; }
         set { _ = SetObjPropValue(EField.fldSINGLEPARENT, ref m_fldSINGLEPARENT, value); }
      }

      [ObjProperty(EField.fldRESIDENTAL, EObjFldDisplay.Left12)]
      public ESalCHResidental fldRESIDENTAL
      {
         get { return m_fldRESIDENTAL; }
         set { _ = SetObjPropValue(EField.fldRESIDENTAL, ref m_fldRESIDENTAL, value); }
      }

      /// <summary>
      /// Text input for the memo is capped at 64 characters by InputLength, the same limit as
      /// fldADDRESS.
      /// </summary>
      [ObjProperty(EField.fldMEMO, EObjFldDisplay.Left16, InputLength = 64)]
      public string fldMEMO
      {
         get { return m_fldMEMO; }
         set { _ = SetObjPropValue(EField.fldMEMO, ref m_fldMEMO, value); }
      }

      #endregion Properties
   }
   #endregion ENUM.Fields
}
