using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax
{
  /// <summary>
  /// One job of the income table: employment, salary and the job's travel, meal and weekly-stay
  /// costs; its cost rows (TLine_CHN_INCcost) name it in the task list.
  /// </summary>
  public class TLine_CHN_INC : TblLine {

    private ITaxCell<ETaxJobsEmployment> m_jobsEmployment;
    public ITaxCell<ETaxJobsEmployment> JobsEmployment => GetColValCell(ref m_jobsEmployment, ECol_CHN_INC.Employment);
    public ITaxCell JobsEmployer   => GetColValCell(ECol_CHN_INC.Employer);
    public ITaxCell JobsDateCustom => GetColValCell(ECol_CHN_INC.DateCustom);
    public ITaxCell JobsDateFrom   => GetColValCell(ECol_CHN_INC.DateFrom);
    public ITaxCell JobsDateTo     => GetColValCell(ECol_CHN_INC.DateTo);
    public ITaxCell PensumDays     => GetColValCell(ECol_CHN_INC.PensumDays);
    public ITaxCell PensumPrc      => GetColValCell(ECol_CHN_INC.PensumPrc);
    public ITaxCell EditSalary     => GetColValCell(ECol_CHN_INC.EditSalary);
    public ITaxCell MainSalary     => GetColValCell(ECol_CHN_INC.MainSalary);
    public ITaxCell SideSalary     => GetColValCell(ECol_CHN_INC.SideSalary);

    private ITaxCell<ETaxMotoVehicle> m_motoVehicle;
    public ITaxCell<ETaxMotoVehicle> MotoVehicle => GetColValCell(ref m_motoVehicle, ECol_CHN_INC.MotoVehicle);
    private ITaxCell<ETaxMotoOwner> m_motoOwnership;
    public ITaxCell<ETaxMotoOwner> MotoOwnership => GetColValCell(ref m_motoOwnership, ECol_CHN_INC.MotoOwnership);
    public ITaxCell MotoJourneys   => GetColValCell(ECol_CHN_INC.MotoJourneys);
    public ITaxCell MotoDateCustom => GetColValCell(ECol_CHN_INC.MotoDateCustom);
    public ITaxCell MotoDateFrom   => GetColValCell(ECol_CHN_INC.MotoDateFrom);
    public ITaxCell MotoDateTo     => GetColValCell(ECol_CHN_INC.MotoDateTo);
    public ITaxCell MotoDaysWork   => GetColValCell(ECol_CHN_INC.MotoDaysWork);

    private ITaxCell<ETaxFoodCatering> m_foodCatering;
    public ITaxCell<ETaxFoodCatering> FoodCatering => GetColValCell(ref m_foodCatering, ECol_CHN_INC.FoodCatering);
    public ITaxCell FoodDateCustom => GetColValCell(ECol_CHN_INC.FoodDateCustom);
    public ITaxCell FoodDateFrom   => GetColValCell(ECol_CHN_INC.FoodDateFrom);
    public ITaxCell FoodDateTo     => GetColValCell(ECol_CHN_INC.FoodDateTo);
    public ITaxCell FoodDaysCalc   => GetColValCell(ECol_CHN_INC.FoodDaysCalc);

    public ITaxCell WeekDateCustom => GetColValCell(ECol_CHN_INC.WeekDateCustom);
    public ITaxCell WeekDateFrom   => GetColValCell(ECol_CHN_INC.WeekDateFrom);
    public ITaxCell WeekDateTo     => GetColValCell(ECol_CHN_INC.WeekDateTo);
    public ITaxCell WeekDaysCalc   => GetColValCell(ECol_CHN_INC.WeekDaysCalc);

    public bool IsMainSalary => JobsEmployment?.GetValue() == ETaxJobsEmployment.Main;
    public bool IsSideSalary => JobsEmployment?.GetValue() == ETaxJobsEmployment.Side;
    public bool IsMotoTravel => (MotoVehicle?.GetValue() ?? ETaxMotoVehicle.None) != ETaxMotoVehicle.None;
    /// <summary>A share of field service (1 to 99 percent) splits the travel as the XML export does.</summary>
    public bool IsFabiTravel => GetColValCell(ECol_CHN_INC.MotoPrcService)?.Int32Val is > 0 and < 100;
    public bool IsWeekUsed => GetColValCell(ECol_CHN_INC.WeekIsStay)?.BooleanVal == true;

    private ETaxIncomeInput m_incomeInput = ETaxIncomeInput.Detail;
    public ETaxIncomeInput IncomeInput {
      get { return m_incomeInput; }
      set { SetPropChanged(ref m_incomeInput, value); }
    }

    public override void ShutLineFunc() {
      m_jobsEmployment = null;
      m_motoVehicle = null;
      m_motoOwnership = null;
      m_foodCatering = null;
    }

    /// <summary>The job as employment and employer, as its cost rows show it.</summary>
    public override string[] GetTaskItemInfo(ITaxCell taxCell) {
      string employment = GetColCell(ECol_CHN_INC.Employment, false)?.StringVal;
      string employer = GetColCell(ECol_CHN_INC.Employer, false)?.StringVal;
      return new string[] { $"[{employment}] {employer}".Trim(), "[Einkommen] Angabe fehlt." };
    }
  }
}
