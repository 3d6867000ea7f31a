/*
 * Abstract base for a per-period row view model that pairs an edited object with one EPeriod and
 * an enabled flag. Index and Period are fixed by the constructor, while IsEnabled and EditObj
 * raise change notifications through SetPropChanged inherited from PropNotify.
 */
using System;
using System.ComponentModel;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
    /*
    ===================================================================
   
    EPeriodList_VM
    
    ===================================================================
    */
    public abstract class EPeriodList_VM<TSource> : PropNotify
        where TSource : INotifyPropertyChanged
    {
        // Index
        public int Index
        {
            get;
            private set;
        }
        public EPeriod Period
        {
            get;
            private set;
        }

        // EPeriodList_VM
        public EPeriodList_VM(TSource editObj, EPeriod period)
        {
            EditObj = editObj;
            // Index is taken once from the period's ToInt32 value. It stays in step with Period
            // because both have private setters that only this constructor assigns.
            Index = period.ToInt32();
            Period = period;
        }

        private bool m_isEnabled;

        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { SetPropChanged(ref m_isEnabled, value); }
        }

        private TSource? m_editObj;

        public TSource? EditObj
        {
            get { return m_editObj; }
            set { SetPropChanged(ref m_editObj, value); }
        }
    }
}
