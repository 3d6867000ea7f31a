/*
 * Exposes the indexed settings held in single SalSysData fields to bindings: one wrapper for
 * equipment self-cost values and one for value entry scales. Both read through GetIndexValue and
 * write back the value returned by SetIndexValue, then raise an "Item[n]" change so indexer
 * bindings refresh. Without a SalSysData object, reads return a default and writes are ignored.
 */
using IxmeFen.Events;

using IxmeFen.Mvvm;
using IxmeFen.Defines;
using IxmeFen.Model;

using IxmeFen.Messaging;
using IxmeFen.List;

namespace IxmeFen.WuiSalary
{
    //--------------------------------
    // IdxEqpSelfCost
    // DataContainer for SalSysData.arrEQP_SELFCOST
    //--------------------------------
    public class IdxEqpSelfCost : PropNotify
    {
        public IdxEqpSelfCost(SalSysData? salSysData)
        {
            m_salSysData = salSysData;
        }

        public ESalEqpSelfCost this[int index]
        {
            get
            {
                if (m_salSysData is not (null))
                {
                    return m_salSysData.fldEQP_SELFCOST.GetIndexValue(index);
                }
                // None is the fallback when no SalSysData was given.
                return ESalEqpSelfCost.None;
            }
            set
            {
                if (m_salSysData is not (null))
                {
                    // The result of SetIndexValue is assigned back to the field, so the update
                    // takes effect only through this assignment.
                    m_salSysData.fldEQP_SELFCOST = m_salSysData.fldEQP_SELFCOST.SetIndexValue(index, value);
                    // The "Item[index]" name follows the WPF convention for indexer change
                    // notifications, so a binding on that index refreshes. For example, index 2
                    // raises "Item[2]".
                    RaisePropChanged(new PropChangedArgs("Item[" + index.ToString() + "]"));
                }
            }
        }
        private SalSysData? m_salSysData = null;

    }

    //--------------------------------
    // IdxValEntry
    // DataContainer for SalSysData.arrVAL_ENTRYSCALE
    //--------------------------------
    public class IdxValEntry : PropNotify
    {
        public IdxValEntry(SalSysData? salSysData)
        {
            m_salSysData = salSysData;
        }

        public ESalEntryScale this[int index]
        {
            get
            {
                if (m_salSysData is not (null))
                {
                    return m_salSysData.fldVAL_ENTRYSCALE.GetIndexValue(index);
                }
                // Without a SalSysData object, every index reads as scale One.
                return ESalEntryScale.One;
            }
            set
            {
                if (m_salSysData is not (null))
                {
                    // This uses the same write-back pattern as the self-cost indexer, with the
                    // same "Item[index]" notification.
                    m_salSysData.fldVAL_ENTRYSCALE = m_salSysData.fldVAL_ENTRYSCALE.SetIndexValue(index, value);
                    RaisePropChanged(new PropChangedArgs("Item[" + index.ToString() + "]"));
                }
            }
        }
        private SalSysData? m_salSysData = null;

    }
}
