/*
 * Exposes one month of a SalValData's per-period values as a bindable decimal; without an edit
 * object it keeps the value locally, which is how VALAssign_VM's multi-selection proxy works.
 */
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary;

//------------------------------------------------------------
/// <summary>
/// Period value inquiry list
/// </summary>
public class VALPeriodVal: EPeriodList_VM<SalValData>
  {
  //------------------------------------------------------------

  ///<inheritdoc/>
  public VALPeriodVal(SalValData? editObj, EPeriod period) : 
    base(editObj, period)
    {
    }
  //------------------------------------------------------------

  /// <summary>
  /// Seasonal value
  /// </summary>
  public decimal fldVALUE
    {
    get
      {
      if (EditObj != null)
        return EditObj.fldPER_VALUE.GetIndexValue<decimal>(Index, 0);
      else
        return m_fldVALUE;
      }
    set
      {
      if (EditObj != null)
        EditObj.fldPER_VALUE = EditObj.fldPER_VALUE.SetIndexValue<decimal>(Index, value, 0);
      else
        m_fldVALUE = value;
      // Raised in both branches, so the proxy's handler in VALAssign_VM sees every change and
      // copies it to the selected months.
      RaisePropChanged(nameof(fldVALUE));
      }
    }
  decimal m_fldVALUE;
  //------------------------------------------------------------
  }
