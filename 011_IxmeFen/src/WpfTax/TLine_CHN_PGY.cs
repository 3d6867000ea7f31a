/*
 * Models one progeny row of a tax table, typed as Child, Support or ExPartner, whose cells form
 * part of a calculation graph. InitLineFunc registers static calc functions on the row's cells.
 * Their inputs are the amount totals of four sub-tables at the same DatRow, the person's interim
 * flag and day count, and canton or federal constants for the tax year. Changes to the type, the
 * marital status and the child-related cells all lead to UpdateChildProps. That method derives the
 * age flags, reconciles custody with the TaxParents flag and raises change notifications for the
 * boolean properties built on them. ShutLineFunc removes the handlers and drops the stored cell
 * references.
 */
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IxmeFen.WpfTax
{
   /// <summary>
   /// Every cell property passes its backing field by ref to GetColValCell together with its
   /// column, so the field holds the cell that the getter returns; ShutLineFunc sets these fields
   /// back to null.
   /// </summary>
   public class TLine_CHN_PGY : TblLine
   {
      #region TaxCells (0xx:PGY)
      private ITaxCell<ETaxPgyType> m_cellPgyType;
      public ITaxCell<ETaxPgyType> CellPgyType { get { return GetColValCell(ref m_cellPgyType, ECol_CHN_PGY.PgyType); } }

      private ITaxCell<ETaxPgyLocation> m_cellLocation;
      public ITaxCell<ETaxPgyLocation> CellLocation { get { return GetColValCell(ref m_cellLocation, ECol_CHN_PGY.PgyLocation); } }

      private ITaxCell<ValDateOnly> m_cellBirthdate;
      public ITaxCell<ValDateOnly> CellBirthdate { get { return GetColValCell(ref m_cellBirthdate, ECol_CHN_PGY.Birthdate); } }

      private ITaxCell<EPrsSex> m_cellGender;
      public ITaxCell<EPrsSex> CellGender { get { return GetColValCell(ref m_cellGender, ECol_CHN_PGY.Gender); } }

      private ITaxCell<ETaxPgyCustody> m_cellCustody;
      public ITaxCell<ETaxPgyCustody> CellCustody { get { return GetColValCell(ref m_cellCustody, ECol_CHN_PGY.Custody); } }

      private ITaxCell<ValBool> m_cellChildSupport;
      public ITaxCell<ValBool> CellChildSupport { get { return GetColValCell(ref m_cellChildSupport, ECol_CHN_PGY.IsChildSupport); } }

      private ITaxCell<ValBool> m_cellMainSupporter;
      public ITaxCell<ValBool> CellMainSupporter { get { return GetColValCell(ref m_cellMainSupporter, ECol_CHN_PGY.MainSupporter); } }


      private ITaxCell<ValBool> m_cellTaxParents;
      public ITaxCell<ValBool> CellTaxParents { get { return GetColValCell(ref m_cellTaxParents, ECol_CHN_PGY.IsTaxParents); } }

      private ITaxCell<ValBool> m_cellAlternateCare;
      public ITaxCell<ValBool> CellAlternateCare { get { return GetColValCell(ref m_cellAlternateCare, ECol_CHN_PGY.IsAlternateCare); } }

      private ITaxCell<ValBool> m_cellConcubinage;
      public ITaxCell<ValBool> CellConcubinage { get { return GetColValCell(ref m_cellConcubinage, ECol_CHN_PGY.IsConcubinage); } }

      private ITaxCell<ValBool> m_cellAlimonyBoth;
      public ITaxCell<ValBool> CellAlimonyBoth { get { return GetColValCell(ref m_cellAlimonyBoth, ECol_CHN_PGY.IsAlimonyBoth); } }

      private ITaxCell<string> m_cellBirthDisplay;
      public ITaxCell<string> CellBirthDisplay { get { return GetColValCell(ref m_cellBirthDisplay, ECol_CHN_PGY.BirthDisplay); } }

      private ITaxCell<ValInt16> m_cellChildAge;
      public ITaxCell<ValInt16> CellChildAge { get { return GetColValCell(ref m_cellChildAge, ECol_CHN_PGY.ChildAge); } }

      private ITaxCell<ValBool> m_cellEducationValid;
      public ITaxCell<ValBool> CellEducationValid { get { return GetColValCell(ref m_cellEducationValid, ECol_CHN_PGY.EducationValid); } }

      private ITaxCell<ValInt16> m_cellEducationUntil;
      public ITaxCell<ValInt16> CellEducationUntil { get { return GetColValCell(ref m_cellEducationUntil, ECol_CHN_PGY.EducationUntil); } }

      private ITaxCell<string> m_cellFirstname;
      public ITaxCell<string> CellFirstname { get { return GetColValCell(ref m_cellFirstname, ECol_CHN_PGY.Firstname); } }

      private ITaxCell<string> m_cellLastname;
      public ITaxCell<string> CellLastname { get { return GetColValCell(ref m_cellLastname, ECol_CHN_PGY.Lastname); } }

      private ITaxCell<string> m_cellNameInfo;
      public ITaxCell<string> CellNameInfo { get { return GetColValCell(ref m_cellNameInfo, ECol_CHN_PGY.NameInfo); } }

      /// <summary>
      /// Marital-status cell of the person, taken from the person cells in InitLineFunc. It has no
      /// getter of its own, so until InitLineFunc has run CanTaxParents sees null and returns
      /// false.
      /// </summary>
      private ITaxCell<EPrsMarital> m_prsMarital;

      private ITaxCell<ValInt32> m_cellTotChldAlimonyP;
      public ITaxCell<ValInt32> CellTotChldAlimonyP { get { return GetColValCell(ref m_cellTotChldAlimonyP, ECol_CHN_PGY.TotChldAlimonyP); } }
      #endregion

      #region InitLineFunc()

      /// <summary>
      /// Builds the calculation graph for this row. Each SetCalcFunc names a static function and
      /// its constant parameters, and the UseCells call after it lists the input cells, which the
      /// function reads as calcCells[1], [2] and so on in that order. Columns ending in F get the
      /// federal constant, while their S partners get the canton one and otherwise share the same
      /// inputs.
      /// </summary>
      public override void InitLineFunc()
      {
         TaxData taxData = Calc.TaxData;
         PrsDict prsCells = taxData.Prs;

         var cellPgyLocation = GetColValCell(ECol_CHN_PGY.PgyLocation);

         // Amount totals of the four sub-table rows that share this line's DatRow; ShutLine clears
         // the calculated values of these same rows.
         var cell07 = taxData.Tbl[ETblZHN.TblPGYCARE].View[DatRow].Tot[ECol_CHN_PGYcare.Amount];
         var cellR07 = taxData.Tbl[ETblZHN.TblPGYALIR].View[DatRow].Tot[ECol_CHN_PGYaliR.Amount];
         var cellP07 = taxData.Tbl[ETblZHN.TblPGYALIP].View[DatRow].Tot[ECol_CHN_PGYaliP.Amount];
         var cellS07 = taxData.Tbl[ETblZHN.TblPGYSUPP].View[DatRow].Tot[ECol_CHN_PGYsupp.Amount];

         var cellAddress = GetColValCell(ECol_CHN_PGY.Address);
         var cellParents = GetColValCell(ECol_CHN_PGY.ParentInfo);
         var cellBirthyear = GetColValCell(ECol_CHN_PGY.Birthyear);
         cellBirthyear.TaxValFormat = EValFormat.TaxValText;

         var cellEduValid = GetColValCell(ECol_CHN_PGY.EducationValid);
         var cellEduUntil = GetColValCell(ECol_CHN_PGY.EducationUntil);
         cellEduUntil.TaxValFormat = EValFormat.TaxValText;

         var cellMainSupp = GetColValCell(ECol_CHN_PGY.MainSupporter);
         var cellTaxParents = GetColValCell(ECol_CHN_PGY.IsTaxParents);
         var cellAltCare = GetColValCell(ECol_CHN_PGY.IsAlternateCare);
         var cellConcubin = GetColValCell(ECol_CHN_PGY.IsConcubinage);
         var cellAlimBoth = GetColValCell(ECol_CHN_PGY.IsAlimonyBoth);

         var cell16 = GetColValCell(ECol_CHN_PGY.TotChldAlimonyR);
         var cellP16 = GetColValCell(ECol_CHN_PGY.TotChldAlimonyP);
         var cell17 = GetColValCell(ECol_CHN_PGY.TotHomeAlimonyR);
         var cell18 = GetColValCell(ECol_CHN_PGY.TotHomeAlimonyP);
         var cell26 = GetColValCell(ECol_CHN_PGY.TotChildcare);
         var cell28 = GetColValCell(ECol_CHN_PGY.ValChildcareS);
         var cell29 = GetColValCell(ECol_CHN_PGY.ValChildcareF);
         var cell36 = GetColValCell(ECol_CHN_PGY.PrcCalc);
         var cell37 = GetColValCell(ECol_CHN_PGY.ValChildrenS);
         var cell38 = GetColValCell(ECol_CHN_PGY.ValChildrenF);
         var cell39 = GetColValCell(ECol_CHN_PGY.TotSupport);
         var cell40 = GetColValCell(ECol_CHN_PGY.ValSupportS);
         var cell41 = GetColValCell(ECol_CHN_PGY.ValSupportF);
         var cell42 = GetColValCell(ECol_CHN_PGY.ValVPmaxChldS);
         var cell43 = GetColValCell(ECol_CHN_PGY.ValVPmaxChldF);
         var cell44 = GetColValCell(ECol_CHN_PGY.ValVPmaxSuppS);
         var cell45 = GetColValCell(ECol_CHN_PGY.ValVPmaxSuppF);
         var cell46 = GetColValCell(ECol_CHN_PGY.TotVPmaxS);
         var cell47 = GetColValCell(ECol_CHN_PGY.TotVPmaxF);
         var cell48 = GetColValCell(ECol_CHN_PGY.ValDeductionF);

         // Interim flag and day count of the person. Every prorating calc function below scales
         // its result by days/360, but only when the flag is set and the count lies strictly
         // between 0 and 360.
         var cellP40 = prsCells[EPrsZHN.TaxIsInterim].P0Col;
         var cellP41 = prsCells[EPrsZHN.TaxTimeDays].P0Col;
         m_prsMarital = prsCells[EPrsZHN.PrsMarital].P0Col as ITaxCell<EPrsMarital>;

         var taxYear = taxData.TaxYear;
         var canton = taxData.TaxCanton;
         int TaxYear = taxData.TaxYear;
         // Constants are looked up here for the tax year, and for the canton where needed. They
         // are passed to the registrations below as fixed parameter values and are not read again
         // on each calculation.
         int MinAgeChildCare = (int)TaxConstants.GetCommon(ETaxConst.MinAgeChildCare, taxYear);
         int MaxAgeChildCare = (int)TaxConstants.GetCommon(ETaxConst.MaxAgeChildCare, taxYear);
         int PrsLegalAge = (int)TaxConstants.GetCommon(ETaxConst.PrsLegalAge, taxYear);
         int RedMaxChildCare = (int)TaxConstants.GetCanton(ETaxConst.RedMaxChildCare, taxYear, canton);
         int RedMaxChildCareF = (int)TaxConstants.GetFederal(ETaxConst.RedMaxChildCare, taxYear);
         decimal FixTaxChild = (decimal)TaxConstants.GetCanton(ETaxConst.FixTaxChild, taxYear, canton);
         decimal FixTaxChildF = (decimal)TaxConstants.GetFederal(ETaxConst.FixTaxChild, taxYear);
         decimal FixHvpChild = (decimal)TaxConstants.GetCanton(ETaxConst.FixHvpChild, taxYear, canton);
         decimal FixHvpChildF = (decimal)TaxConstants.GetFederal(ETaxConst.FixHvpChild, taxYear);
         int FixTaxSupport = (int)TaxConstants.GetCanton(ETaxConst.FixTaxSupport, taxYear, canton);
         int FixTaxSupportF = (int)TaxConstants.GetFederal(ETaxConst.FixTaxSupport, taxYear);
         int FixHvpSupport = (int)TaxConstants.GetCanton(ETaxConst.FixHvpSupport, taxYear, canton);
         int FixHvpSupportF = (int)TaxConstants.GetFederal(ETaxConst.FixHvpSupport, taxYear);
         int TaxDeduction = (int)TaxConstants.GetFederal(ETaxConst.TaxDeduction, taxYear);

         // NameInfo reads the type as calcCells[1], first and last name as [2] and [3], the
         // Address cell as [4] and the ParentInfo cell as [5].
         CellNameInfo.SetCalcFunc(false, InheritNameInfo)
            .UseCells(CellPgyType, CellFirstname, CellLastname, cellAddress, cellParents);
         CellBirthDisplay.SetCalcFunc(false, InheritBirthDisplay)
            .UseCells(CellBirthdate, cellBirthyear);
         CellChildAge.SetCalcFunc(false, TaxHelper.CalcAge)
           .UseCells(CellBirthdate, cellBirthyear);

         // TotHomeAlimonyR copies the ALIR total and TotHomeAlimonyP the ALIP total, both only for
         // an ex-partner. The child alimony pair below does the same for a child within the legal
         // age.
         cell17.SetCalcFunc(true, InheritAlimonyHome)
           .UseCells(CellPgyType, cellR07);
         cell18.SetCalcFunc(true, InheritAlimonyHome)
           .UseCells(CellPgyType, cellP07);

         cell16.SetCalcFunc(true, InheritAlimonyChld)
           .UseCells(CellPgyType, cellR07, CellChildAge);
         cellP16.SetCalcFunc(true, InheritAlimonyChld)
           .UseCells(CellPgyType, cellP07, CellChildAge);
         // TotChildcare, and TotSupport further down, are bound directly to the sub-table totals
         // rather than computed by a calc function.
         cell26.SetRefVal(true, cell07);

         // The first input is the Birthyear cell, not the age; CalcChildcare subtracts it from the
         // tax year. PrcCalc (cell36) supplies the percentage, so childcare stays zero while that
         // percentage is zero.
         cell28.SetCalcFunc(true, CalcChildcare, TaxYear, MinAgeChildCare, MaxAgeChildCare, RedMaxChildCare)
           .UseCells(cellBirthyear, cell26, cell36, cellP40, cellP41);
         cell29.SetCalcFunc(true, CalcChildcare, TaxYear, MinAgeChildCare, MaxAgeChildCare, RedMaxChildCareF)
           .UseCells(cellBirthyear, cell26, cell36, cellP40, cellP41);
         // PrcCalc takes thirteen inputs. CalcPercent2021 reads TotChldAlimonyR ([9]) as paymP and
         // TotChldAlimonyP ([10]) as paymR. It reads IsAlternateCare ([11]) as payDouble and
         // IsConcubinage ([12]) as custodySharedMeet.
         cell36.SetCalcFunc(true, CalcPercent2021, PrsLegalAge, FixTaxChild, FixTaxChildF)
            .UseCells(CellPgyType, CellLocation, CellChildAge, cellEduUntil,
            cellEduValid, CellTaxParents, CellCustody, cellMainSupp, cell16, cellP16, cellAltCare, cellConcubin, cellAlimBoth);
         cell37.SetCalcFunc(true, CalcValChildren, FixTaxChild)
           .UseCells(cell36, cellP40, cellP41);
         cell38.SetCalcFunc(true, CalcValChildren, FixTaxChildF)
           .UseCells(cell36, cellP40, cellP41);
         // ChildSupport depends on PrcCalc and in turn gates the child branch of the support
         // columns registered below.
         CellChildSupport.SetCalcFunc(false, CalcIsChildSupport, PrsLegalAge)
            .UseCells(CellPgyType, cell36, CellChildAge, cellMainSupp);

         cell39.SetRefVal(true, cellS07);
         // ValSupportS passes FixTaxSupport both as the threshold and as the granted amount. The
         // cell44/cell45 columns keep the tax support value as threshold but grant FixHvpSupport.
         cell40.SetCalcFunc(true, CalcValSupport, FixTaxSupport, FixTaxSupport)
            .UseCells(CellPgyType, CellChildSupport, cell39, cellP40, cellP41);
         cell41.SetCalcFunc(true, CalcValSupport, FixTaxSupportF, FixTaxSupportF)
            .UseCells(CellPgyType, CellChildSupport, cell39, cellP40, cellP41);
         cell42.SetCalcFunc(true, CalcValChildren, FixHvpChild)
           .UseCells(cell36, cellP40, cellP41);
         cell43.SetCalcFunc(true, CalcValChildren, FixHvpChildF)
           .UseCells(cell36, cellP40, cellP41);
         cell44.SetCalcFunc(true, CalcValSupport, FixTaxSupport, FixHvpSupport)
            .UseCells(CellPgyType, CellChildSupport, cell39, cellP40, cellP41);
         cell45.SetCalcFunc(true, CalcValSupport, FixTaxSupportF, FixHvpSupportF)
            .UseCells(CellPgyType, CellChildSupport, cell39, cellP40, cellP41);
         // TotVPmaxS and TotVPmaxF are totals of the child and support values, for canton and
         // federal respectively.
         cell46.AddTotSum(cell42, cell44);
         cell47.AddTotSum(cell43, cell45);
         // The federal deduction reads the federal child and support values (cell38, cell41), so
         // it depends on those columns being calculated.
         cell48.SetCalcFunc(true, CalcTaxDeduction, TaxDeduction)
            .UseCells(CellLocation, cell38, cell41, cellP40, cellP41);

         // Both handlers are removed again in ShutLineFunc. The change actions below instead
         // re-run UpdateChildProps whenever an input of the child rules changes.
         CellPgyType.ValueChanged.AddHandler(OnPgyType_ValueChanged);
         m_prsMarital.ValueChanged.AddHandler(OnPrsMarital_ValueChanged);

         // Child update related
         CellLocation.SetChangeAction(() => UpdateChildProps());
         CellCustody.SetChangeAction(() => UpdateChildProps());
         CellChildAge.SetChangeAction(() => UpdateChildProps());
         CellEducationValid.SetChangeAction(() => UpdateChildProps());
         CellEducationUntil.SetChangeAction(() => UpdateChildProps());
         CellTaxParents.SetChangeAction(() => UpdateChildProps());
         CellTotChldAlimonyP.SetChangeAction(() => UpdateChildProps());
      }

      /// <summary>
      /// Handlers are removed before the fields are cleared. m_prsMarital has no getter that could
      /// fetch the cell again, so clearing it first would leave nothing to remove its handler from.
      /// </summary>
      public override void ShutLineFunc()
      {
         CellPgyType.ValueChanged.DelHandler(OnPgyType_ValueChanged);
         m_prsMarital.ValueChanged.DelHandler(OnPrsMarital_ValueChanged);

         m_cellPgyType = null;
         m_cellLocation = null;
         m_cellBirthdate = null;
         m_cellGender = null;
         m_cellCustody = null;
         m_cellChildSupport = null;
         m_cellMainSupporter = null;
         m_cellTaxParents = null;
         m_cellAlternateCare = null;
         m_cellConcubinage = null;
         m_cellAlimonyBoth = null;
         m_cellBirthDisplay = null;
         m_cellChildAge = null;
         m_cellEducationValid = null;
         m_cellEducationUntil = null;
         m_cellFirstname = null;
         m_cellLastname = null;
         m_cellNameInfo = null;
         m_prsMarital = null;
         m_cellTotChldAlimonyP = null;
      }
      #endregion

      #region Init/Shut Props
      protected override void EnterLineEdit()
      {
         base.EnterLineEdit();
      }

      protected override void ExitLineEdit()
      {
         base.ExitLineEdit();
      }

      /// <summary>
      /// On an active row, resets the input mode and clears the calculated values of the four
      /// sub-table rows at DatRow before the base class shuts the line.
      /// </summary>
      public override void ShutLine()
      {
         if (IsActive)
         {
            ProgenyInput = ETaxPgyInput.None;

            TaxData taxData = Calc.TaxData;
            taxData.Tbl[ETblZHN.TblPGYCARE].View[DatRow].Calc.ClearValues();
            taxData.Tbl[ETblZHN.TblPGYALIR].View[DatRow].Calc.ClearValues();
            taxData.Tbl[ETblZHN.TblPGYALIP].View[DatRow].Calc.ClearValues();
            taxData.Tbl[ETblZHN.TblPGYSUPP].View[DatRow].Calc.ClearValues();
         }

         base.ShutLine();
      }

      /// <summary>
      /// Child age is recalculated first because UpdateChildProps reads CellChildAge.Int32Val to
      /// derive the age flags.
      /// </summary>
      public override void InitProps()
      {
         if (IsActive)
         {
            CellChildAge.RecalcValue(false);

            UpdateChildProps();
         }

         base.InitProps();
      }
      #endregion

      #region LineProps
      /// <summary>
      /// A row has data when it is active with a type set. An ex-partner needs nothing more, while
      /// a child or support row also needs a location; for example, type Child with an empty
      /// location gives false.
      /// </summary>
      protected override bool GetHasData()
      {
         bool hasData = IsActive && !CellPgyType.IsEmpty;

         if (hasData == true)
            return IsTypeExPartner || !CellLocation.IsEmpty;

         return hasData;
      }
      #endregion

      #region PgyType VC
      /// <summary>
      /// Reacts only to EditValue changes of the type cell. It refreshes the child rules and the
      /// dependent flags, then resets the fields that the new type does not use.
      /// </summary>
      private void OnPgyType_ValueChanged(object sender, ValueChangedArgs e)
      {
         if (e.PropertyName == nameof(ITaxCell.EditValue))
         {
            var type = (ETaxPgyType)e.NewValue;
            
            UpdateChildProps();

            RaisePropChanged(nameof(IsTypeExPartner));
            RaisePropChanged(nameof(IsTypeChildOrSupport));
            RaisePropChanged(nameof(IsTypeChildOrExPartner));
            RaisePropChanged(nameof(IsTypeSupportOrExPartner));
            RaisePropChanged(nameof(IsTypeChildCare));
            RaisePropChanged(nameof(IsTypeAlimony));

            RaisePropChanged(nameof(IsLocOutwards));

            // Choosing no type wipes the names, memo, address, education, supporter, location,
            // birth, gender and custody data of the row.
            if (type == ETaxPgyType.None)
            {
               CellFirstname.ClearValue();
               CellLastname.ClearValue();
               GetColValCell(ECol_CHN_PGY.Memo).ClearValue();

               GetColValCell(ECol_CHN_PGY.Address).ClearValue();
               GetColValCell(ECol_CHN_PGY.EducationPlace).ClearValue();
               GetColValCell(ECol_CHN_PGY.EducationUntil).ClearValue();
               GetColValCell(ECol_CHN_PGY.MainSupporter).ClearValue();

               CellLocation.SetValue(ETaxPgyLocation.None);
               CellBirthdate.SetValue(ValDateOnly.Zero);
               GetColValCell(ECol_CHN_PGY.Birthyear).ClearValue();
               CellGender.SetValue(default);
               CellCustody.SetValue(ETaxPgyCustody.None);
            }

            // A child starts with parental custody, and an ex-partner gets no location. For an
            // ex-partner, IsLocOutwards and GetHasData depend on the type alone.
            if (type == ETaxPgyType.Child)
               CellCustody.SetValue(ETaxPgyCustody.Parental);
            else
            if (type == ETaxPgyType.ExPartner)
               CellLocation.SetValue(ETaxPgyLocation.None);
         }
      }
      #endregion

      #region PrsMarital VC

      private void OnPrsMarital_ValueChanged(object sender, ValueChangedArgs e)
      {
         if (e.PropertyName == nameof(ITaxCell.EditValue))
            UpdateChildProps();
      }
      #endregion

      #region LineState
      public ETaxPgyInput ProgenyInput
      {
         get { return m_progenyInput; }
         set { SetPropChanged(ref m_progenyInput, value); }
      }
      /// <summary>
      /// Starts at Detail; ShutLine sets it to None when an active row is shut.
      /// </summary>
      private ETaxPgyInput m_progenyInput = ETaxPgyInput.Detail;
      #endregion

      #region IsTypeChild/Support/ExPartner
      /// <summary>
      /// True for a Child only when a location is chosen. A missing location cell counts as chosen,
      /// while location None makes every child rule treat the row as a non-child.
      /// </summary>
      public bool IsTypeChild
      {
         get
         {
            if (CellPgyType?.GetValue() == ETaxPgyType.Child)
            {
               var location = CellLocation;
               return (location == null) || (location.GetValue() != ETaxPgyLocation.None);
            }

            return false;
         }
      }

      public bool IsTypeSupport
      {
         get
         {
            if (CellPgyType?.GetValue() == ETaxPgyType.Support)
            {
               var location = CellLocation;
               return (location == null) || (location.GetValue() != ETaxPgyLocation.None);
            }

            return false;
         }
      }

      public bool IsTypeExPartner
      {
         get { return (CellPgyType?.GetValue() == ETaxPgyType.ExPartner); }
      }
      #endregion

      #region IsTypeChildOrSupport/ChildOrExPartner/SupportOrExPartner
      /// <summary>
      /// When the type cell is unavailable the value is null, and the row then counts as none of
      /// these types.
      /// </summary>
      public bool IsTypeChildOrSupport
      {
         get
         {
            var pgyType = CellPgyType?.GetValue();
            return (pgyType != null) ? pgyType.IsAnyOf(ETaxPgyType.Child, ETaxPgyType.Support) : false;
         }
      }

      public bool IsTypeChildOrExPartner
      {
         get
         {
            var pgyType = CellPgyType?.GetValue();
            return (pgyType != null) ? pgyType.IsAnyOf(ETaxPgyType.Child, ETaxPgyType.ExPartner) : false;
         }
      }

      public bool IsTypeSupportOrExPartner
      {
         get
         {
            var pgyType = CellPgyType?.GetValue();
            return (pgyType != null) ? pgyType.IsAnyOf(ETaxPgyType.Support, ETaxPgyType.ExPartner) : false;
         }
      }
      #endregion

      #region IsTypeChildCare/Alimony
      /// <summary>
      /// Relies on IsChildSmall, which only UpdateChildProps sets, so the value is current only
      /// after that method has run.
      /// </summary>
      public bool IsTypeChildCare
      {
         get { return IsTypeChild && IsChildSmall; }
      }

      public bool IsTypeAlimony
      {
         get { return IsTypeExPartner || IsTypeChild; }
      }

      /// <summary>
      /// Support and ex-partner rows always count as outwards; a child counts only when its
      /// location is Outwards.
      /// </summary>
      public bool IsLocOutwards
      {
         get
         {
            if (IsTypeSupport || IsTypeExPartner)
               return true;

            var pgyLocation = CellLocation?.GetValue();
            return (pgyLocation != null) ? (pgyLocation == ETaxPgyLocation.Outwards) : false;
         }
      }
      #endregion

      /// <summary>
      /// Tax parents are possible only for a married or divorced person. Any other or missing
      /// status gives false, and UpdateChildProps then drops a set TaxParents flag.
      /// </summary>
      public bool CanTaxParents
      {
         get
         {
            var prsMarital = m_prsMarital?.GetValue();
            return (prsMarital != null) ? prsMarital.IsAnyOf(EPrsMarital.Married, EPrsMarital.Divorced) : false;
         }
      }

      /// <summary>
      /// True when TaxParents is set; otherwise true only when custody is Parental.
      /// </summary>
      public bool IsTaxParental
      {
         get
         {
            if (CellTaxParents?.BooleanVal == true)
               return true;

            var taxCustody = CellCustody;
            return (taxCustody != null) ? taxCustody.GetValue().Equals(ETaxPgyCustody.Parental) : false;
         }
      }

      /// <summary>
      /// Only child rows can be relevant, and non-children give false.
      /// </summary>
      public bool IsSupportRelevant
      {
         get
         {
            bool res = false;

            if (IsTypeChild)
            {
               bool inEducation = false;

               // Education counts when EducationValid is set or EducationUntil lies after the tax
               // year; for cells of tax years up to 2020 the tax year itself also counts. Example:
               // in tax year 2022, an EducationUntil of 2022 is not in education unless
               // EducationValid is set, whereas in 2020 the same setup would be.
               if (CellEducationUntil.TaxYear > 2020)
                  inEducation = CellEducationValid.BooleanVal || CellEducationUntil.Int32Val > Calc.TaxData.TaxYear;
               else
                  inEducation = CellEducationValid.BooleanVal || CellEducationUntil.Int32Val >= Calc.TaxData.TaxYear;

               var chldNormal = IsChildNormal;

               // With TaxParents set, only a child that is not IsChildNormal and is in education
               // is relevant; without the flag every child is.
               if (CellTaxParents.BooleanVal)
                  res = !chldNormal && inEducation;
               else
                  res = true;
            }

            return res;
         }
      }

      /// <summary>
      /// Alternate care, like concubinage below, matters only for a child without the TaxParents
      /// flag.
      /// </summary>
      public bool IsAltCareRelevant
      {
         get
         {
            bool res = false;

            if (IsTypeChild)
               res = !CellTaxParents.BooleanVal;

            return res;
         }
      }

      public bool IsConcubineRelevant
      {
         get
         {
            bool res = false;

            if (IsTypeChild)
               res = !CellTaxParents.BooleanVal;

            return res;
         }
      }

      /// <summary>
      /// Relevant for a child without TaxParents whose TotChldAlimonyP cell is in use.
      /// </summary>
      public bool IsAlimonyRelevant
      {
         get
         {
            bool res = false;

            if (IsTypeChild)
            {
               res = !CellTaxParents.BooleanVal;

               if (res)
                  res = CellTotChldAlimonyP?.IsUsed == true;

               // Reading this property has a side effect: whenever it is false for a child,
               // IsAlimonyBoth is set to false.
               if (!res)
                  CellAlimonyBoth.SetTaxVal(ValBool.False);
            }

            return res;
         }
      }

      #region ChildRules
      /// <summary>
      /// Setting it also raises IsTypeChildCare, which combines this flag with IsTypeChild.
      /// </summary>
      public bool IsChildSmall
      {
         get { return m_isChildSmall; }
         set
         {
            SetPropChanged(ref m_isChildSmall, value, () => RaisePropChanged(nameof(IsTypeChildCare)));
         }
      }

      /// <summary>
      /// Setting it also raises IsTypeAlimony; IsSupportRelevant reads this flag too.
      /// </summary>
      public bool IsChildNormal
      {
         get { return m_isChildNormal; }
         set
         {
            SetPropChanged(ref m_isChildNormal, value, () => RaisePropChanged(nameof(IsTypeAlimony)));
         }
      }

      public bool IsChildAdult
      {
         get { return m_isChildAdult; }
         set { SetPropChanged(ref m_isChildAdult, value); }
      }

      private bool m_isChildSmall;
      private bool m_isChildNormal;
      private bool m_isChildAdult;

      /// <summary>
      /// Shows the age followed by "Jahre". A negative age gives null, while a missing age cell
      /// falls back to 0 and so shows "0 Jahre".
      /// </summary>
      public string ChildAgeResult
      {
         get
         {
            string res = null;
            var age = CellChildAge?.Int32Val ?? 0;

            if (age > -1)
               res = $"{age} Jahre";

            return res;
         }
      }

      /// <summary>
      /// Rule pass for child rows, called on type, marital and child-input changes and from
      /// InitProps. It derives the three age flags, then reconciles custody with the TaxParents
      /// flag and writes back only what it changed. It ends by raising change notifications for the
      /// derived properties.
      /// </summary>
      private void UpdateChildProps()
      {
         TaxData taxData = Calc.TaxData;
         int taxYear = taxData.TaxYear;
         // While the data is still loading (IsLoaded false), custody is read from the cell's
         // OrgValue and written with InitValue instead of SetValue. IsForwarded selects the 2021
         // variant of the alternate-care rule.
         bool isBuilding = !taxData.IsLoaded;
         bool isMigration = taxData.IsForwarded;
         bool isCustomised = false;

         var minAge = (int)TaxConstants.GetCommon(ETaxConst.MinAgeChildCare, taxYear);
         var maxAge = (int)TaxConstants.GetCommon(ETaxConst.MaxAgeChildCare, taxYear);
         var legalAge = (int)TaxConstants.GetCommon(ETaxConst.PrsLegalAge, taxYear);

         var age = CellChildAge.Int32Val;
         var custody = ETaxPgyCustody.None;

         bool paren = CellTaxParents.BooleanVal;
         bool allow = CanTaxParents;

         // The age flags split at the legal age: with a legal age of 18, age 17 is normal and 18
         // is adult. IsChildSmall uses IntegerExt.IsWithin on the childcare age range. A non-child
         // gets all three flags false.
         IsChildAdult = IsTypeChild && !(age < legalAge);
         IsChildNormal = IsTypeChild && (age < legalAge);
         IsChildSmall = IsTypeChild && IntegerExt.IsWithin(age, minAge, maxAge);

         if (isBuilding)
            custody = EnumExt.ToEnum<ETaxPgyCustody>(Convert.ToInt32(CellCustody.OrgValue));
         else
            custody = CellCustody.GetValue();

         // An adult child loses its custody. Otherwise, during loading, a child with an age above
         // -1, Parental custody and a marital status that allows it is switched to TaxParents
         // through InitValue.
         if (IsChildAdult)
         {
            custody = ETaxPgyCustody.None;
            isCustomised = true;
         }
         else
         if (age > -1 && custody == ETaxPgyCustody.Parental && isBuilding && allow && !paren)
         {
            paren = true;
            CellTaxParents.InitValue(ValBool.True);
         }

         // Before 2021, and for forwarded data of 2021, shared custody sets AlternateCare.
         if ((taxYear < 2021) || (isMigration && taxYear == 2021))
         {
            if (custody == ETaxPgyCustody.Shared)
            {
               CellAlternateCare.SetValue(ValBool.True);
            }
         }

         // With TaxParents allowed, a minor becomes main supporter, AlternateCare and Concubinage
         // are cleared, and custody is reset to None. If the marital status is no longer Married
         // or Divorced, the flag is dropped and Parental custody becomes Shared.
         if (paren)
         {
            if (allow)
            {
               if (!IsChildAdult)
                  CellMainSupporter.SetValue(ValBool.True);

               CellAlternateCare.SetValue(ValBool.False);
               CellConcubinage.SetValue(ValBool.False);

               if (custody != ETaxPgyCustody.None)
               {
                  custody = ETaxPgyCustody.None;
                  isCustomised = true;
               }
            }
            else // Not allowed to do that ...
            {
               paren = false;

               CellTaxParents.InitValue(ValBool.False);

               if (custody == ETaxPgyCustody.Parental)
               {
                  custody = ETaxPgyCustody.Shared;
                  isCustomised = true;
               }
            }
         }

         // Custody is written back only when a rule above changed it, with InitValue while loading
         // and SetValue otherwise.
         if (isCustomised)
         {
            if (isBuilding)
               CellCustody.InitValue(custody);
            else
               CellCustody.SetValue(custody);
         }

         // All derived properties are announced on every pass, whether or not their values
         // changed.
         RaisePropChanged(nameof(IsTypeChild));
         RaisePropChanged(nameof(IsTypeSupport));
         RaisePropChanged(nameof(IsLocOutwards));

         RaisePropChanged(nameof(ChildAgeResult));

         RaisePropChanged(nameof(IsSupportRelevant));
         RaisePropChanged(nameof(IsAltCareRelevant));
         RaisePropChanged(nameof(IsConcubineRelevant));
         RaisePropChanged(nameof(IsAlimonyRelevant));
         RaisePropChanged(nameof(CanTaxParents));
         RaisePropChanged(nameof(IsTaxParental));
      }

      #endregion

      #region Calc Funcs

      /// <summary>
      /// Returns empty text for any type besides Child, Support and ExPartner. For a child only the
      /// formatted ParentInfo value at [5] is shown, or empty if the formatter returns null. For
      /// the other two types, the names and the formatted Address at [4] are joined and then
      /// trimmed at both ends.
      /// </summary>
      public static string InheritNameInfo(string curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         var pgyType = calcCells[1].GetEnumVal<ETaxPgyType>();
         var fname = calcCells[2].StringVal;
         var lname = calcCells[3].StringVal;
         var partner = calcCells[4].StringVal;
         var address = calcCells[5].StringVal;
         string res;

         switch (pgyType)
         {
            case ETaxPgyType.Child:
               res = (AdrFormatter.GetAdrDisplay(address) ?? "").Trim();
               break;

            case ETaxPgyType.Support:
               res = $"{fname} {lname} {AdrFormatter.GetAdrDisplay(partner)}".Trim();
               break;

            case ETaxPgyType.ExPartner:
               res = $"{fname} {lname} {AdrFormatter.GetAdrDisplay(partner)}".Trim();
               break;

            default:
               res = string.Empty;
               break;
         }

         return res;
      }

      /// <summary>
      /// A birthdate later than DateOnly.MinValue takes priority over the birth year. A birth year
      /// must exceed 1900 to be shown, otherwise the result is null; for example, no birthdate and
      /// year 2015 give "2015".
      /// </summary>
      public static string InheritBirthDisplay(string curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         string res = null;
         DateOnly birthdate = calcCells[1].DateOnlyVal;
         int birthyear = calcCells[2].Int32Val;

         // prio is on typed birthdate over birthyear reversely
         if (birthdate > DateOnly.MinValue)
            res = birthdate.ToShortDateString();
         else
         if (birthyear > 1900)
            res = birthyear.ToString();             

         return res;
      }

      /// <summary>
      /// Passes the sub-table total through only for an ex-partner; every other type gets zero.
      /// </summary>
      public static ValInt32 InheritAlimonyHome(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         if (calcCells[1].GetEnumVal<ETaxPgyType>() == ETaxPgyType.ExPartner)
            res = (ValInt32)calcCells[2].Int32Val;

         return res;
      }

      /// <summary>
      /// Passes the alimony total through for a child with a positive amount whose age does not
      /// exceed the legal age, which is looked up for the tax year of calcCells[0]. Example: with a
      /// legal age of 18, ages up to 18 keep the amount and age 19 gives zero.
      /// </summary>
      public static ValInt32 InheritAlimonyChld(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         if (calcCells[1].GetEnumVal<ETaxPgyType>() == ETaxPgyType.Child)
         {
            var alimonyP = calcCells[2].Int32Val;
            var childAge = calcCells[3].Int32Val;
            var childBord = (decimal)TaxConstants.GetCommon(ETaxConst.PrsLegalAge, calcCells[0].TaxData.TaxYear);

            bool childBord18 = (childAge > childBord);

            if (alimonyP > 0 && !childBord18)
               res = (ValInt32)alimonyP;
         }

         return res;
      }

      /// <summary>
      /// Returns the child percentage that the value columns scale by: 100 when pmHome ends up set,
      /// 50 when only pmTax is set, and 0 otherwise. Non-child rows and children with location None
      /// get 0.
      /// </summary>
      public static ValInt32 CalcPercent2021(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         var pgyType = calcCells[1].GetEnumVal<ETaxPgyType>();
         var pgyLocation = calcCells[2].GetEnumVal<ETaxPgyLocation>();

         if (pgyType == ETaxPgyType.Child && pgyLocation != ETaxPgyLocation.None)
         {
            int taxYear = calcCells[0].TaxYear;

            int childAge = calcCells[3].Int32Val;
            int childEdu = calcCells[4].Int32Val;

            bool eduValid = calcCells[5].BooleanVal;
            bool taxParen = calcCells[6].BooleanVal;

            var custody = calcCells[7].GetEnumVal<ETaxPgyCustody>();

            bool isMainSupp = calcCells[8].BooleanVal;
            int paymP = calcCells[9].Int32Val;
            int paymR = calcCells[10].Int32Val;
            bool payDouble = calcCells[11].BooleanVal;
            bool custodySharedMeet = calcCells[12].BooleanVal;
            bool custodySharedPay = calcCells[13].BooleanVal;

            bool noTaxParen = !taxParen;
            var hasCustodySelf = custody == ETaxPgyCustody.FullSelf;
            var hasCustodyFull = custody.IsAnyOf(ETaxPgyCustody.FullSelf, ETaxPgyCustody.FullOther);
            bool hasPaymP = paymP > 0;
            bool hasPaymR = paymR > 0;

            // The minority bounds are 0 and the legal age minus one, so with a legal age of 18 the
            // upper bound is 17. An age below 0 falls outside and counts as majority.
            int legalAge = (int)calcParams[0] - 1;
            int fixTaxChild = (int)(decimal)calcParams[1];
            int fixHvpChild = (int)(decimal)calcParams[2];

            bool inMinority = childAge.IsWithin(0, legalAge);
            bool isMajority = !inMinority;
            // True when EducationValid is set or EducationUntil lies after the tax year; for
            // example, tax year 2023 with EducationUntil 2024 gives true.
            bool childNormal = eduValid || (childEdu > taxYear);

            bool pmTax = false;
            bool pmHome = false;

            // With TaxParents, a minor always gets 100. An adult in education gets 100 only as
            // main supporter, and 0 otherwise.
            if (taxParen)
            {
               if (inMinority)
                  pmHome = true;

               if (isMajority)
               {
                  if (childNormal)
                     pmHome = isMainSupp;
                  else
                     pmHome = false;
               }
            }

            // Without TaxParents, a minor with full custody gets 100 only for FullSelf; otherwise
            // a positive paymP gives 100. With neither paymP nor paymR the result is 50, but with
            // custodySharedMeet set only the main supporter gets 50. A positive paymR alone leaves
            // 0.
            if (noTaxParen)
            {
               if (inMinority)
               {
                  if (hasCustodyFull)
                     pmHome = hasCustodySelf;
                  else
                  if (hasPaymP)
                     pmHome = true;
                  else
                  if (!hasPaymR)
                  {
                     if (custodySharedMeet)
                        pmTax = isMainSupp;
                     else
                     if (payDouble)
                        pmTax = true;
                     else
                        pmTax = true;
                  }
               }

               // An adult without TaxParents gets 100 when in education and main supporter, and 0
               // otherwise; the nested branches all reach the same result.
               if (isMajority)
               {
                  if (childNormal)
                  {
                     if (hasPaymR)
                     {
                        if (custodySharedMeet)
                           pmHome = isMainSupp;
                        else
                           pmHome = isMainSupp;
                     }
                     else
                     if (custodySharedMeet)
                        pmHome = isMainSupp;
                     else
                        pmHome = isMainSupp;
                  }
                  else
                  {
                     pmHome = false;
                     pmTax = false;
                  }
               }
            }

            // pmHome takes precedence over pmTax.
            res = pmHome ? (ValInt32)100 : pmTax ? (ValInt32)50 : ValInt32.Zero;
         }

         return res;
      }

      /// <summary>
      /// True only for a child whose percentage (calcCells[2]) is zero and who is marked main
      /// supporter; the age inputs do not affect the result.
      /// </summary>
      public static ValBool CalcIsChildSupport(ValBool curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValBool res = ValBool.False;

         var taxYear = calcCells[0].TaxYear;
         var pgyType = calcCells[1].GetEnumVal<ETaxPgyType>();

         if (pgyType == ETaxPgyType.Child)
         {
            int pm07 = calcCells[2].Int32Val;
            int age = calcCells[3].Int32Val;
            bool isMainSupp = calcCells[4].BooleanVal;
            int age18 = (int)calcParams[0];

            var childNormal = age > -1 && age <= age18;

            res = (ValBool)((pm07 == 0) && isMainSupp);
         }

         return res;
      }

      /// <summary>
      /// Childcare value is capped at a percentage of the maximum and prorated for interim periods.
      /// Example with made-up values: a maximum of 10000 at 50 percent gives 5000, and over 180
      /// days this becomes 2500. The result is the smaller of that cap and the childcare paid.
      /// </summary>
      public static ValInt32 CalcChildcare(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         int childAge = calcCells[1].Int32Val;
         int paymP = calcCells[2].Int32Val;
         int percent = calcCells[3].Int32Val;
         bool dayDelta = calcCells[4].BooleanVal;
         int dayValue = calcCells[5].Int32Val;

         int taxYear = (int)calcParams[0];
         int ccMin = (int)calcParams[1];
         int ccMax = (int)calcParams[2];
         int cc = (int)calcParams[3];

         // calcCells[1] is the birth year, so taxYear - childAge is the child's age; tax year 2023
         // and birth year 2019 give 4, which must lie in the ccMin..ccMax range. No payment or a
         // zero percent gives 0.
         if (IntegerExt.IsWithin(taxYear - childAge, ccMin, ccMax) && paymP > 0 && percent > 0)
         {
            // Integer division truncates, so 10100 at 33 percent gives 3333.
            int maxChildcare = (cc * percent) / 100;

            // Proration applies only with the interim flag and 0 < days < 360; 0 days or 360 and
            // more leave the amount unchanged.
            if (maxChildcare > 0 && dayDelta && dayValue > 0 && dayValue < 360)
               maxChildcare = (maxChildcare * dayValue) / 360;

            res = (ValInt32)Math.Min(paymP, maxChildcare);
         }

         return res;
      }

      /// <summary>
      /// Child value is the percentage of the given amount, truncated to int, then prorated.
      /// Example: 50 percent of 6500 gives 3250; over 90 days, 3250 * 90 / 360 = 812 after integer
      /// division. A zero percent yields 0.
      /// </summary>
      public static ValInt32 CalcValChildren(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         int percent = calcCells[1].Int32Val;
         bool dayDelta = calcCells[2].BooleanVal;
         int dayValue = calcCells[3].Int32Val;

         decimal fix = (decimal)calcParams[0];
         int potValue = 0;

         if (percent != 0)
         {
            potValue = (int)(percent * fix * 0.01m);

            if (potValue > 0 && dayDelta && dayValue > 0 && dayValue < 360)
               potValue = (potValue * dayValue) / 360;

            res = (ValInt32)potValue;
         }

         return res;
      }

      /// <summary>
      /// Grants the second parameter when a Support row's TotSupport reaches the first parameter,
      /// or when a Child row has ChildSupport set; other rows get 0. Example: with a threshold of
      /// 6500, support of 6000 gives 0 and 7000 gives the full amount, prorated by days/360 in an
      /// interim period.
      /// </summary>
      public static ValInt32 CalcValSupport(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         var pgyType = calcCells[1].GetEnumVal<ETaxPgyType>();
         var isChild = calcCells[2].BooleanVal;
         var supp = calcCells[3].Int32Val;
         var dayDelta = calcCells[4].BooleanVal;
         int dayValue = calcCells[5].Int32Val;

         int fixAbove = (int)calcParams[0];
         int planned = (int)calcParams[1];

         if ((pgyType == ETaxPgyType.Support && (supp >= fixAbove)) || 
            (pgyType == ETaxPgyType.Child && isChild))
         {
            if (planned > 0 && dayDelta && dayValue > 0 && dayValue < 360)
               planned = (planned * dayValue) / 360;

            res = (ValInt32)planned;
         }

         return res;
      }

      /// <summary>
      /// Grants the federal TaxDeduction only to an Inhouse row that already has a positive federal
      /// child value ([2]) or federal support value ([3]); the amount is prorated like the other
      /// columns.
      /// </summary>
      public static ValInt32 CalcTaxDeduction(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
      {
         ValInt32 res = ValInt32.Zero;

         if (calcCells[1].GetEnumVal<ETaxPgyLocation>() == ETaxPgyLocation.Inhouse)
         {
            int paymR = calcCells[2].Int32Val;
            int paymP = calcCells[3].Int32Val;

            bool dayDelta = calcCells[4].BooleanVal;
            int dayValue = calcCells[5].Int32Val;

            int planned = (int)calcParams[0];

            if (paymR > 0 || paymP > 0)
            {
               if (planned > 0 && dayDelta && dayValue > 0 && dayValue < 360)
                  planned = (planned * dayValue) / 360;

               res = (ValInt32)planned;
            }
         }

         return res;
      }
      #endregion

      /// <summary>
      /// Returns two entries: a summary built from type, names, location and age, and a fixed
      /// missing-detail message. Without a type value both entries stay null. A type other than the
      /// three known ones leaves the summary null but still sets the message.
      /// </summary>
      public override string[] GetTaskItemInfo(ITaxCell taxCell)
      {
         string[] values = new string[2];

         var pgyType = CellPgyType?.GetValue();

         if (pgyType != null)
         {
            string first = CellPgyType.StringVal;
            string last = CellLocation.StringVal;
            string fname = CellFirstname.StringVal;
            string lname = CellLastname.StringVal;
            string ageyr = CellChildAge.StringVal;
            string value = null;

            switch (pgyType)
            {
               case ETaxPgyType.Child:
                  value = $"[{first}] {fname} {lname} [{last}, {ageyr}j]".Trim();
                  break;

               case ETaxPgyType.Support:
                  value = $"[{first}] {fname} {lname} [{last}]".Trim();
                  break;

               case ETaxPgyType.ExPartner:
                  value = $"[{first}] {fname} {lname}".Trim();
                  break;
            }

            values[0] = value?.Trim();
            values[1] = "[Detail] Angabe fehlt.";
         }

         return values;
      }
   }
}
