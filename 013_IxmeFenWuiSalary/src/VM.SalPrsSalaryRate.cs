/*
 * Provides view models for one cost assignment of a salary person and its per-period values.
 * CSTAssign_VM.Init builds one CSTPeriodVal per period from Jan to Dec. Each of those reads and
 * writes one slot of the assignment's fldPER_CSTVALUE array, and is enabled only where the
 * person's valid-period flags allow. Edits come back through the assignment's property change
 * event, and CSTAssign_VM then recomputes its period flags or refreshes the bucket display. A
 * shared PERAssign_Multi item copies its value into every period listed in PERAssign_Selected.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Mvvm;
using IxmeFen.List;

namespace IxmeFen.WuiSalary
{
  /// <summary>
  /// ViewModel Class for a cost center assignment with its period values
  /// </summary>
  public class CSTAssign_VM : ChoiceModel_VM<SalCstAssign>
  {
    /// <summary>
    /// Does nothing unless base.Init accepts the object; calling it again rebuilds the period rows
    /// for the new object but keeps the existing PERAssign_Multi and its handler.
    /// </summary>
    public void Init(SalCstAssign editObj, SalPrsData salPrsData, IObjList finCsbList)
    {
      if (base.Init(editObj))
      {
        m_salPrsData = salPrsData;
        m_finCsbList = finCsbList;

        PERAssign_List.BeginUpdate(false);
        PERAssign_List.Clear();
        for (EPeriod period = EPeriod.Jan; period <= EPeriod.Dec; period++)
        {
          CSTPeriodVal itm = new(editObj, period);
          // Each period maps to one bit: a period whose integer value is 3 gives mask 1 << 3 = 8,
          // which is tested against the person's fldPER_VALID flags to enable or disable its row.
          EFlgPeriod prdMask = (EFlgPeriod)(1 << period.ToInt32());
          itm.IsEnabled = (m_salPrsData.fldPER_VALID & prdMask) != 0;
          PERAssign_List.Add(itm);
        }
        if (PERAssign_Multi == null)
        {
          PERAssign_Multi = new(null, 0);
          PERAssign_Multi.PropChanged.AddHandler(OnPERAssign_Multi_PropertyChanged);
        }
        PERAssign_List.EndUpdate();
        PERAssign_Selected = null;
        CalcCSBPeriods();
      }
    }

    // --- overrides ---

    protected override void SetEditObj(SalCstAssign editObj)
    {
      // Detaches from the old object before the base swaps it and attaches to the new one
      // afterwards, so only the current object's changes reach this view model.
      EditObj?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
      base.SetEditObj(editObj);
      EditObj?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
    }

    private void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(SalCstAssign.fldPER_CSTVALUE))
      {
        CalcCSBPeriods();
      }
      else if (e.PropertyName == nameof(SalCstAssign.keyCSTDATA))
      {
        RaisePropChanged(nameof(vrtCSBDisplay));
      }
    }

    public NotifyUICollection<CSTPeriodVal> PERAssign_List { get; } = new(false);

    private CSTPeriodVal m_perAssign_Multi;
    public CSTPeriodVal PERAssign_Multi
    {
      get { return m_perAssign_Multi; }
      set { SetPropChanged(ref m_perAssign_Multi, value); }
    }

    private void OnPERAssign_Multi_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Selected entries count from 1: a selection of 1 writes PERAssign_List[0]. Only a change of
      // fldVALUE is copied.
      if (PERAssign_Selected != null)
      {
        for (int i = 0; i < PERAssign_Selected.Length; ++i)
        {
          int index = (PERAssign_Selected[i] - 1);
          if (e.PropertyName.Equals(nameof(CSTPeriodVal.fldVALUE)))
          {
            PERAssign_List[index].fldVALUE = PERAssign_Multi.fldVALUE;
          }
        }
      };
    }

    private int[] m_perAssign_Selected;
    public int[] PERAssign_Selected
    {
      get { return m_perAssign_Selected; }
      set { SetPropChanged(ref m_perAssign_Selected, value); }
    }

    /// <summary>
    /// ViewModel property for display of the assigned cost &amp; service bucket key
    /// </summary>
    public string vrtCSBDisplay
    {
      get
      {
        // The placeholder stays when there is no object, no key above zero, no bucket list or no
        // bucket with that key.
        string ret = "(new)";
        if ((EditObj != null) && EditObj.keyCSTDATA > 0 && (m_finCsbList != null))
        {
          FinCsbData record = m_finCsbList.GetObjDataByKey<FinCsbData>(EditObj.keyCSTDATA);
          if (record != null)
          {
            ret = record.fldKEY;
          }
        }
        return ret;
      }
    }

    public EFlgPeriod[] vrtCSBPeriods
    {
      get { return m_vrtCSBPeriods; }
      private set { SetPropChanged(ref m_vrtCSBPeriods, value); }
    }

    // --- private ---
    private void CalcCSBPeriods()
    {
      // Only element 0 receives flags: bit i is set when slot i holds a non-zero value, so values
      // only in slots 2 and 5 give 4 | 32 = 36; element 1 stays None.
      EFlgPeriod[] arrFlag = new EFlgPeriod[2];
      if (EditObj != null)
      {
        EFlgPeriod prdMask = EFlgPeriod.None;
        for (int i = EnumExt.ToInt32(EPeriod.Jan); i <= EnumExt.ToInt32(EPeriod.Dec); ++i)
        {
          prdMask = (EFlgPeriod)(1 << i);
          if (EditObj.fldPER_CSTVALUE[i] != 0)
          {
            arrFlag[0] |= prdMask;
          }
        }
      }
      vrtCSBPeriods = arrFlag;
    }

    private EFlgPeriod[] m_vrtCSBPeriods = new EFlgPeriod[2];

    // simple data members using object as data backend
    private SalPrsData m_salPrsData;
    private IObjList m_finCsbList;
  } // class CSTAssign_VM

  /// <summary>
  /// ViewModel Class for a period value dependend on the assigned period
  /// </summary>
  public class CSTPeriodVal : EPeriodList_VM<SalCstAssign>
  {
    public CSTPeriodVal(SalCstAssign editObj, EPeriod period) : base(editObj, period)
    {
    }

    public decimal fldVALUE
    {
      get
      {
        if ((EditObj != null) && (EditObj.fldPER_CSTVALUE.Length > Index))
        {
          return EditObj.fldPER_CSTVALUE[Index];
        }
        return 0.0M;
      }
      set
      {
        if ((EditObj != null) && (EditObj.fldPER_CSTVALUE.Length > Index))
        {
          if (EditObj.fldPER_CSTVALUE[Index] != value)
          {
            // Assigning a copy instead of writing in place goes through the fldPER_CSTVALUE
            // setter, the route by which CSTAssign_VM can learn of the change and recompute its
            // flags.
            decimal[] newArray = (decimal[])EditObj.fldPER_CSTVALUE.Clone();
            newArray[Index] = value;
            EditObj.fldPER_CSTVALUE = newArray;
          };
          // Raised whenever the index is in range, even when the value did not change.
          RaisePropChanged(nameof(fldVALUE));
        }
      }
    }
  } // class CSTPeriodVal : EPeriodList_VM<SalCstAssign>
} // namespace IxmeFen.WuiSalary
