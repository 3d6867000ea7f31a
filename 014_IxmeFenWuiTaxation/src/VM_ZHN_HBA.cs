/*
 * Builds the job-expenses section of a tax export for one person, and holds a cell-calculation
 * callback for a bicycle total. GetXml0119 reads form items from three form views and rows of
 * several TaxData tables, most picked by the person index, and copies them into a new
 * jobExpensesType. Vehicles come from the motor-vehicle table (tax years before 2022 only) and
 * then from the private and sideline income table; the first pass sets a flag that changes how the
 * second pass creates its entries. Problems are appended to errResult as prefixed messages and do
 * not stop the build.
 */
using IxmeFen.eZH;
using IxmeFen.List;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using ValInt32 = IxmeFen.Value.ValInt32;

using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using System.Runtime.CompilerServices;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation;

public class VM_ZHN_HBA : PropNotify {
   // Berufliche Auslagen
   public static ValInt32 CalcBicycleTotal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
      bool isManualEntry = calcCells[0].IsManualEntry;
      bool isNotCalcAble = calcCells[0].IsCalcEmpty;
      int bicycle = calcCells[0].Int32Val;
      int result = calcCells[1].Int32Val;
      if (!isManualEntry && bicycle != 0 && result == 0 && isNotCalcAble) {
         calcCells[0].CellState |= ECellState.ENotCalcAble;
      }
      return (ValInt32)result;
   }

   // Berufliche Auslagen
   internal static jobExpensesType? GetXml0119(ref List<string> errResult, TaxData taxData, int prsIdx, ETblZHN tblZHNCostM, ETblZHN tblZHNCostS) {
      jobExpensesType result = new jobExpensesType();
      // The person number is one-based in messages: prsIdx 0 gives "- [P1 Berufslagen]".
      string prfx = $"- [P{prsIdx + 1} Berufslagen]";
      int taxYear = taxData.TaxYear;
      ITblLine? tbLine;
      // Formular-Feld-Referenzen
      FrmView frmZHN_HBA = taxData.Frm[EDatZHN._10_HBA_Uebrig].View[prsIdx];
      FrmView frmZHN_HFP = taxData.Frm[EDatZHN._06_HFP_ZKind_Erwerb].View[prsIdx];
      FrmView frmCHN_INC = taxData.Frm[EDatZHN._02_CHN_INC].View[prsIdx];
      FrmItm frm_Des_Zeitungen = frmZHN_HBA.Itm[EFrm_ZHN_HBA._01_Des_Zeitungen];
      FrmItm frm_Des_Zweitwohnung = frmZHN_HBA.Itm[EFrm_ZHN_HBA._02_Des_Zweitwohnung];
      FrmItm frm_Des_Verpflegung = frmZHN_HBA.Itm[EFrm_ZHN_HBA._03_Des_Verpflegung];
      FrmItm frm_Ent_Verpflegung = frmZHN_HBA.Itm[EFrm_ZHN_HBA._04_Ent_Verpflegung];
      FrmItm frm_Ent_Schichtarbeit = frmZHN_HBA.Itm[EFrm_ZHN_HBA._05_Ent_Schichtarbeit];
      FrmItm frm_Ent_Schichtarbeit_Tage = frmZHN_HBA.Itm[EFrm_ZHN_HBA._06_Ent_Schichtarbeit_Tage];
      FrmItm frm_Tag_Schichtarbeit = frmZHN_HBA.Itm[EFrm_ZHN_HBA._15_Tag_Schichtarbeit];
      FrmItm frm_Net_JobCosts = frmZHN_HBA.Itm[EFrm_ZHN_HBA._07_Net_JobCosts];
      FrmItm frm_Sum_JobCostsFlat = frmZHN_HBA.Itm[EFrm_ZHN_HBA._08_Sum_JobCostsFlat];
      FrmItm frm_Sum_JobCostsReal = frmZHN_HBA.Itm[EFrm_ZHN_HBA._09_Sum_JobCostsReal];
      FrmItm frm_Tag_Aufenthalt = frmZHN_HBA.Itm[EFrm_ZHN_HBA._10_Tag_Aufenthalt];
      FrmItm frm_Net_IncomeR = frmZHN_HBA.Itm[EFrm_ZHN_HBA._12_Net_IncomeR];
      FrmItm frm_Sum_Schichtarbeit = frmZHN_HBA.Itm[EFrm_ZHN_HBA._13_Sum_Schichtarbeit];
      FrmItm frm_Sum_Total = frmZHN_HBA.Itm[EFrm_ZHN_HBA._14_Sum_Total];
      FrmItm frm_Net_Job2Sideline = frmZHN_HBA.Itm[EFrm_ZHN_HBA._22_Job2Sideline];
      FrmItm frm_Net_Sideline2Job = frmZHN_HBA.Itm[EFrm_ZHN_HBA._23_Sideline2Job];
      FrmItm frm_Net_Job2StayInCanton = frmZHN_HBA.Itm[EFrm_ZHN_HBA._24_Job2StayInCanton];
      FrmItm frm_Net_Zuzug = frmZHN_HBA.Itm[EFrm_ZHN_HBA._25_Zuzug];
      FrmItm frm_Net_Bisher2Aktuell = frmZHN_HBA.Itm[EFrm_ZHN_HBA._28_Vehicle2jobExpanses];
      FrmItm frm_Net_Einkommen = frmCHN_INC.Itm[EFrm_CHN_INC._10_Netto_Einkommen];
      FrmItm frm_Net_Vermoegen = frmCHN_INC.Itm[EFrm_CHN_INC._17_Netto_Vermoegen];
      ITaxCell totalMotorvehicleCell = taxData.Tbl[ETblZHN._18_HBA_TotalMotoriserterVerkehr].View[prsIdx].Tot[ECol_CHN_INC._52_Motorvehicle_Income];
      FrmItm frm_Res_Person = frmZHN_HFP.Itm[EFrm_ZHN_HFP._04_Res_Person];
      // Berufliche Auslagen
      result.ticketCostPublicTransport = taxAmountType.Create(frm_Des_Zeitungen, false);
      result.bicycleOrSmallMotorbike = taxAmountType.Create(frm_Des_Zweitwohnung, false);
      // 1. Kraftfahrzeugkosten
      List<carOrMotorbikeType> zhnCars = new();
      List<carOrMotorbikeType> zhnMotorBikes = new();
      bool addCarBusiness = false;
      bool addMotorBikeBusiness = false;
      bool addCarJobs = false;
      bool addMotorBikeJobs = false;
      bool isPrivateMotoBusiness = false;
      ITblLine? carLine = null;
      // The same variable first takes the car constant for the tax year and then the motorbike
      // constant; each is kept as a string and passed to carOrMotorbikeType.Create as its cylinder
      // argument.
      int cylinderCapacity = (int)TaxConstants.GetCommon(ETaxConst.EffortInCentCar, taxYear);
      string privateCar = cylinderCapacity.ToString();
      cylinderCapacity = (int)TaxConstants.GetCommon(ETaxConst.EffortInCentMotorbike, taxYear);
      string privateMotorBike = cylinderCapacity.ToString();
      var tblLinesMotorvehicleBusiness = taxData.Tbl[ETblZHN._18_HBA_TotalMotoriserterVerkehr].View[prsIdx].Calc.TblLines;
      // Business vehicles are read only for tax years before 2022. Each active line whose owner is
      // Business and whose type is Auto or Bike is exported, and both cars and bikes go into
      // zhnMotorBikes.
      if (taxYear < 2022) {
         for (int idx = 0; idx < tblLinesMotorvehicleBusiness.Count; idx++) {
            carLine = tblLinesMotorvehicleBusiness[idx];
            if (carLine.IsActive) {
               ETaxMotoVehicle vehicleType = carLine.GetColCell(ECol_CHN_INC._31_Motorvehicle_Typ)?.GetEnumVal<ETaxMotoVehicle>() ?? 0;
               ETaxMotoOwner vehicleOwner = carLine.GetColCell(ECol_CHN_INC._33_Motorvehicle_Owner)?.GetEnumVal<ETaxMotoOwner>() ?? 0;
               if (vehicleType != 0 && vehicleOwner == ETaxMotoOwner.Business) {
                  bool isCar = vehicleType == ETaxMotoVehicle.Auto;
                  addCarBusiness |= isCar;
                  addMotorBikeBusiness |= (vehicleType == ETaxMotoVehicle.Bike);
                  // Only Auto and Bike get a non-null cylinder string.
                  string? cylinder = (isCar ? privateCar : ((vehicleType == ETaxMotoVehicle.Bike) ? privateMotorBike : null));
                  if (cylinder.IsUsed() && carLine.IsActive) {
                     carOrMotorbikeType? makeObj = carOrMotorbikeType.Create(ref errResult, prfx, carLine, false, false, cylinder);
                     if (makeObj != null) {
                        // Business entries are exported without a canton extension.
                        makeObj.cantonExtension = null;
                        zhnMotorBikes.Add(makeObj);
                     }
                  }
               }
            }
         }
         // The business array and its type flags are set only when at least one entry was created;
         // isPrivateMotoBusiness then changes how the next table's vehicles are created.
         if (zhnMotorBikes.Count > 0) {
            result.detailsMotorvehicleBusiness = zhnMotorBikes.ToArray();
            result.vehicleTypeBusinessCar = result.vehicleTypeBusinessCarSpecified = addCarBusiness;
            result.vehicleTypeBusinessMotorbike = result.vehicleTypeBusinessMotorbikeSpecified = addMotorBikeBusiness;
            isPrivateMotoBusiness = true;
         }
      }
      // The same line variable is reused for the private and sideline income table, which is read
      // for every tax year.
      tblLinesMotorvehicleBusiness = taxData.Tbl[ETblZHN._17_Hbk_EinkommenPrivat_Und_Nebenerwerb].View[prsIdx].Calc.TblLines;
      addCarBusiness = false;
      addMotorBikeBusiness = false;
      for (int idx = 0; idx < tblLinesMotorvehicleBusiness.Count; idx++) {
         carLine = tblLinesMotorvehicleBusiness[idx];
         if (carLine.IsActive) {
            ETaxMotoVehicle vehicleType = carLine.GetColCell(ECol_CHN_INC._31_Motorvehicle_Typ)?.GetEnumVal<ETaxMotoVehicle>() ?? 0;
            ETaxMotoOwner vehicleOwner = carLine.GetColCell(ECol_CHN_INC._33_Motorvehicle_Owner)?.GetEnumVal<ETaxMotoOwner>() ?? 0;
            // Private and leased vehicles, and business-owned ones in this table as well. For those, Create is
            // told that the owner is Business.
            if (vehicleType != 0 && vehicleOwner.IsAnyOf(ETaxMotoOwner.Leasing, ETaxMotoOwner.Private, ETaxMotoOwner.Business)) {
               bool isCar = vehicleType == ETaxMotoVehicle.Auto;
               addCarJobs |= isCar;
               addMotorBikeJobs |= (vehicleType == ETaxMotoVehicle.Bike);
               string? cylinder = (isCar ? privateCar : ((vehicleType == ETaxMotoVehicle.Bike) ? privateMotorBike : null));
               if (cylinder.IsUsed() && carLine.IsActive) {
                  // Leased, private and business-owned lines are all taken here. Create is told
                  // whether business vehicles were already exported, and whether this line's owner
                  // is Business.
                  carOrMotorbikeType? makeObj = carOrMotorbikeType.Create(ref errResult, prfx, carLine, isPrivateMotoBusiness, vehicleOwner == ETaxMotoOwner.Business, cylinder);
                  if (makeObj != null) {
                     zhnCars.Add(makeObj);
                  }
               }
            }
         }
      }
      // Array and type flags stay unset when no vehicle entry was created. Each Specified flag
      // gets the same value as its flag.
      if (zhnCars.Count > 0) {
         result.detailsMotorvehicle = zhnCars.ToArray();
         result.vehicleTypeCar = result.vehicleTypeCarSpecified = addCarJobs;
         result.vehicleTypeMotorbike = result.vehicleTypeMotorbikeSpecified = addMotorBikeJobs;
      }
      result.amountMotorvehicle = taxAmountType.Create(frm_Des_Verpflegung, false);
      // 2. Übriges
      result.subtotalVehicle = taxAmountType.Create(frm_Ent_Verpflegung, false);
      result.cateringSubsidized = taxAmountType.Create(frm_Ent_Schichtarbeit, false);
      result.cateringNonSubsidized = taxAmountType.Create(frm_Ent_Schichtarbeit_Tage, false);
      result.cateringShiftWorkNumberOfDays = frm_Tag_Schichtarbeit.CCol.GetXmlIntString(false);
      result.cateringShiftWork = taxAmountType.Create(frm_Net_JobCosts, false);
      result.remainingJobCostFlatrate = taxAmountType.Create(frm_Sum_JobCostsFlat, false);
      // The net-income checkbox is passed to Create here, and the same checkbox later replaces the
      // self-employed details with a zero netto line.
      result.remainingJobCostEffective = taxAmountType.Create(frm_Sum_JobCostsReal, frm_Net_Einkommen.CCol.BooleanVal);
      result.weekdayStay = taxAmountType.Create(frm_Tag_Aufenthalt, false);
      result.sidelineFlatrate = taxAmountType.Create(frm_Net_IncomeR, false);
      result.sidelineEffective = taxAmountType.Create(frm_Sum_Schichtarbeit, frm_Net_Vermoegen.CCol.BooleanVal);
      result.totalAmountJobExpenses = taxAmountType.Create(frm_Sum_Total, false);
      result.totalIncomeMotorvehicleBusiness = taxAmountType.Create(totalMotorvehicleCell, (ITaxCell?)null, false);
      // 3. Erweiterung Kanton ZH
      List<jobExpensesDetailType> detailsSelfJobs = new();
      List<jobExpensesDetailType> detailsEmployeesJobs = new();
      List<jobExpensesDetailType> detailsPrefixedJobs = new();
      int value;
      TblData datTbl = taxData.Tbl[tblZHNCostM];
      TblData ctxTbl = taxData.Tbl[tblZHNCostS];
      // Rows 0 to 11 of both caller-given tables are read whatever prsIdx is, so each table needs
      // at least twelve views. Active lines from all rows go into one list per table, and lines
      // for which Create returns null are dropped.
      for (int row = 0; row < 12; row++) { // Gemischte Erwerbstätigkeit + Reine Erwerbstätigkeit
         var clcTbl0 = datTbl.View[row].Calc.TblLines;
         foreach (ITblLine tbl in clcTbl0) {
            if (tbl.IsActive) {
               var nseReqValue = jobExpensesDetailType.Create(tbl);
               if (nseReqValue != null) {
                  detailsSelfJobs.Add(nseReqValue);
               }
            }
         }
         var clcTbl1 = ctxTbl.View[row].Calc.TblLines;
         foreach (ITblLine tbl in clcTbl1) {
            if (tbl.IsActive) {
               var nseReqValue = jobExpensesDetailType.Create(tbl);
               if (nseReqValue != null) {
                  detailsEmployeesJobs.Add(nseReqValue);
               }
            }
         }
      }
      // With the checkbox set and no sum entered, all gathered lines are dropped, so the export
      // shows exactly one netto line with amount "0".
      if (frm_Net_Einkommen.CCol.BooleanVal && frm_Sum_JobCostsReal.SCol.IsEmpty) { // If nothing is entered then report nett=0
         detailsSelfJobs.Clear();
         detailsSelfJobs.Add(new jobExpensesDetailType() {
            description = "netto",
            amount = "0"
         });
      }
      if (frm_Net_Vermoegen.CCol.BooleanVal && frm_Sum_Schichtarbeit.SCol.IsEmpty) { // If nothing is entered then report nett=0
         detailsEmployeesJobs.Clear();
         detailsEmployeesJobs.Add(new jobExpensesDetailType() {
            description = "netto",
            amount = "0"
         });
      }
      // Fixed job costs come from the person's own view. Each active line can add up to two
      // details, one per column with a positive value: canteen 1200 and rent 0 give only
      // "Verpflegung" 1200.
      var prefixedItem = taxData.Tbl[ETblZHN._16_Hbk_EinkommenBerufsbedingt].View[prsIdx].Calc.TblLines;// .TblPrefixedJobs
      for (int idx = 0; idx < prefixedItem.Count; idx++) {
         tbLine = prefixedItem[idx];
         if (tbLine.IsActive) {
            value = tbLine.GetColCell(ECol_CHN_INC._86_Dead_Canteen)?.Int32Val ?? 0; // Verpflegung
            if (value > 0) {
               jobExpensesDetailType? fetchValue = jobExpensesDetailType.Create("Verpflegung", value);
               if (fetchValue != null) {
                  detailsPrefixedJobs.Add(fetchValue);
               }
            }
            value = tbLine.GetColCell(ECol_CHN_INC._83_Dead_RentCosts)?.Int32Val ?? 0; // Mietkosten
            if (value > 0) {
               jobExpensesDetailType? fetchValue = jobExpensesDetailType.Create("Mietkosten", value);
               if (fetchValue != null) {
                  detailsPrefixedJobs.Add(fetchValue);
               }
            }
         }
      }
      // All three arrays are passed even when empty.
      result.cantonExtension = jobExpensesExtensionType.CreateExt(detailsSelfJobs.ToArray(), detailsEmployeesJobs.ToArray(), detailsPrefixedJobs.ToArray());
      result.vehicleLeased = result.vehicleLeasedSpecified = frm_Net_Bisher2Aktuell.CCol.BooleanVal;
      result.placeOfWorkAddress = frm_Res_Person.CCol.StringVal;
      // Each of the four checkboxes adds one reason, in a fixed order.
      List<jobExpensesTypeReasonPrivateMotorvehicle> reasons = new();
      if (frm_Net_Job2Sideline.CCol.BooleanVal) {
         reasons.Add(jobExpensesTypeReasonPrivateMotorvehicle.Light);
      }
      if (frm_Net_Sideline2Job.CCol.BooleanVal) {
         reasons.Add(jobExpensesTypeReasonPrivateMotorvehicle.Device);
      }
      if (frm_Net_Job2StayInCanton.CCol.BooleanVal) {
         reasons.Add(jobExpensesTypeReasonPrivateMotorvehicle.Cam);
      }
      if (frm_Net_Zuzug.CCol.BooleanVal) {
         reasons.Add(jobExpensesTypeReasonPrivateMotorvehicle.Other);
      }
      // With no reason checked, an error is added only when a motor-vehicle amount was exported.
      if (reasons.Count > 0) {
         result.reasonPrivateMotorvehicle = reasons.ToArray();
      }
      else if (result.amountMotorvehicle != null) { // If motor bike fee is used reason is mandatory
         errResult.Add(prfx + " Begründung für Auto/Motorrad fehlt.");
      }
      return result;
   }
}
