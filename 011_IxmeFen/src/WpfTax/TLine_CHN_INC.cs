/*
 * Gives typed access to the cells of one job row in the income table. Each accessor looks its cell
 * up through GetColValCell on every read. The four enum-typed cells are kept in fields through the
 * ref overload, and ShutLineFunc clears those fields. The flags IsMainSalary, IsMotoTravel and the
 * like are derived from the cells each time they are read. GetTaskItemInfo builds the label that
 * names the job in the task list.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;

namespace IxmeFen.WpfTax
{
  /// <summary>
  /// One job of the income table: employment, salary and the job's travel, meal and weekly-stay
  /// costs; its cost rows (TLine_CHN_INCcost) name it in the task list.
  /// </summary>
  public class TLine_CHN_INC : TblLine {

    /// <summary>
    /// This field caches the cell for the ref overload of GetColValCell. ShutLineFunc sets it back
    /// to null.
    /// </summary>
    private ITaxCell<ETaxJobsEmployment> m_jobsEmployment;
    public ITaxCell<ETaxJobsEmployment> JobsEmployment => GetColValCell(ref m_jobsEmployment, ECol_CHN_INC.Employment);
    public ITaxCell JobsEmployer   => GetColValCell(ECol_CHN_INC.Employer);
    /// <summary>
    /// The "as" cast gives null when the cell is missing or holds another value type, so callers
    /// must allow for null.
    /// </summary>
    public ITaxCell<ValBool> JobsDateCustom => GetColValCell(ECol_CHN_INC.DateCustom) as ITaxCell<ValBool>;
    public ITaxCell<ValDateOnly> JobsDateFrom   => GetColValCell(ECol_CHN_INC.DateFrom) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDateOnly> JobsDateTo     => GetColValCell(ECol_CHN_INC.DateTo) as ITaxCell<ValDateOnly>;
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
    public ITaxCell<ValBool> MotoDateCustom => GetColValCell(ECol_CHN_INC.MotoDateCustom) as ITaxCell<ValBool>;
    public ITaxCell<ValDateOnly> MotoDateFrom   => GetColValCell(ECol_CHN_INC.MotoDateFrom) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDateOnly> MotoDateTo     => GetColValCell(ECol_CHN_INC.MotoDateTo) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValInt32> MotoDaysWork   => GetColValCell(ECol_CHN_INC.MotoDaysWork) as ITaxCell<ValInt32>;

    private ITaxCell<ETaxFoodCatering> m_foodCatering;
    public ITaxCell<ETaxFoodCatering> FoodCatering => GetColValCell(ref m_foodCatering, ECol_CHN_INC.FoodCatering);
    public ITaxCell<ValBool> FoodDateCustom => GetColValCell(ECol_CHN_INC.FoodDateCustom) as ITaxCell<ValBool>;
    public ITaxCell<ValDateOnly> FoodDateFrom   => GetColValCell(ECol_CHN_INC.FoodDateFrom) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDateOnly> FoodDateTo     => GetColValCell(ECol_CHN_INC.FoodDateTo) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDblK1> FoodDaysCalc   => GetColValCell(ECol_CHN_INC.FoodDaysCalc) as ITaxCell<ValDblK1>;

    public ITaxCell<ValBool> WeekDateCustom => GetColValCell(ECol_CHN_INC.WeekDateCustom) as ITaxCell<ValBool>;
    public ITaxCell<ValDateOnly> WeekDateFrom   => GetColValCell(ECol_CHN_INC.WeekDateFrom) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDateOnly> WeekDateTo     => GetColValCell(ECol_CHN_INC.WeekDateTo) as ITaxCell<ValDateOnly>;
    public ITaxCell<ValDblK1> WeekDaysCalc   => GetColValCell(ECol_CHN_INC.WeekDaysCalc) as ITaxCell<ValDblK1>;

    /// <summary>
    /// If the employment cell is missing, the comparison is null == Main, which gives false rather
    /// than an exception.
    /// </summary>
    public bool IsMainSalary => JobsEmployment?.GetValue() == ETaxJobsEmployment.Main;
    public bool IsSideSalary => JobsEmployment?.GetValue() == ETaxJobsEmployment.Side;
    /// <summary>
    /// A missing vehicle cell counts as None, so the job then has no car travel.
    /// </summary>
    public bool IsMotoTravel => (MotoVehicle?.GetValue() ?? ETaxMotoVehicle.None) != ETaxMotoVehicle.None;
    /// <summary>A share of field service (1 to 99 percent) splits the travel as the XML export does.</summary>
    public bool IsFabiTravel => GetColValCell(ECol_CHN_INC.MotoPrcService)?.Int32Val is > 0 and < 100;
    /// <summary>
    /// A missing cell or a null value counts as no weekly stay.
    /// </summary>
    public bool IsWeekUsed => GetColValCell(ECol_CHN_INC.WeekIsStay)?.BooleanVal == true;

    /// <summary>
    /// This is held on the line itself, not in a cell, and starts as Detail.
    /// </summary>
    private ETaxIncomeInput m_incomeInput = ETaxIncomeInput.Detail;
    public ETaxIncomeInput IncomeInput {
      get { return m_incomeInput; }
      set { SetPropChanged(ref m_incomeInput, value); }
    }

    /// <summary>
    /// The cached typed cells are dropped here, so the next access after the line is shut fetches
    /// the cells again instead of using the old ones.
    /// </summary>
    public override void ShutLineFunc() {
      m_jobsEmployment = null;
      m_motoVehicle = null;
      m_motoOwnership = null;
      m_foodCatering = null;
    }

    /// <summary>The job as employment and employer, as its cost rows show it.</summary>
    public override string[] GetTaskItemInfo(ITaxCell taxCell) {
      // The cells are read directly instead of through the typed accessors. A missing cell gives
      // null, which the interpolation writes as empty.
      string employment = GetColCell(ECol_CHN_INC.Employment, false)?.StringVal;
      string employer = GetColCell(ECol_CHN_INC.Employer, false)?.StringVal;
      // Trim only removes whitespace at the ends. An empty employment with the employer "Muster"
      // gives "[] Muster", and two missing cells give "[]". The second entry is a fixed message.
      return new string[] { $"[{employment}] {employer}".Trim(), "[Einkommen] Angabe fehlt." };
    }
  }
}
