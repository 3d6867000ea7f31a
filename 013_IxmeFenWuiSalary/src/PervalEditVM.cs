/*
 * Edits a SalValData record as twelve VALPeriodVal entries, January through December. Months up to
 * LockedPeriod are disabled. The list is built when IsListUsed turns true or when a record arrives
 * through ProvideSalValData. CheckListUsed decides IsListUsed by calling the caller's delegate on
 * the stored foreign key field. A shared multi-value entry copies its fldVALUE into every selected
 * month after the locked period. PersistSalValData queues a write, a child attach or a deletion on
 * the entity request, depending on whether that delegate still reports the value as used.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.XamlMvvm;
using IxmeFen.Mvvm;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.XamlControls;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
	public class PerValEditVM<TSource> : VMBase where TSource : IObjData, new()
	{
		private Func<object, bool> m_funcIsDisplay;
		/// <summary>
		/// Fixed at March, so the list enables only April through December and multi-value edits
		/// skip January to March.
		/// </summary>
		public EPeriod LockedPeriod { get { return EPeriod.Mar; } }
		private SalValData m_editObj;
		public SalValData EditObj
		{
			get { return m_editObj; }
			set { SetPropChanged(ref m_editObj, value); }
		}

		private bool m_isListUsed;
		public bool IsListUsed
		{
			get { return m_isListUsed; }
			set
			{
				SetPropChanged(ref m_isListUsed, value);
				// The list is rebuilt only when the flag turns on. Turning it off leaves the
				// current entries in place.
				if (m_isListUsed) BuildAssignList();
			}
		}

		#region Constructor
		/// <summary>
		/// foreignKeyFld goes to funcIsDisplay and, cast with (int), into the field array of the
		/// child-attach action, so it must hold a boxed int.
		/// </summary>
		public PerValEditVM(object foreignKeyFld, Func<object, bool> funcIsDisplay)
			: base()
		{
			m_foreignKeyFld = foreignKeyFld;
			m_funcIsDisplay = funcIsDisplay;
		}
		#endregion

		#region VM close data sync
		public override bool ShutVMDataSync()
		{
			bool res = base.ShutVMDataSync();
			// The handler is removed only if the base close succeeds. The entry is null until
			// BuildAssignList has run with the list in use.
			if (res && m_PERAssign_ValMulti != null)
			{
				m_PERAssign_ValMulti.PropChanged.DelHandler(OnPERAssign_ValMulti_PropertyChanged);
			}
			return res;
		}
		#endregion

		public void CheckListUsed(TSource salObjData)
		{
			// A null source gives false without calling the delegate.
			IsListUsed = salObjData != null ? m_funcIsDisplay(m_foreignKeyFld) : false;
		}

		public void ProvideSalValData(SalValData salValData)
		{
			EditObj = salValData;
			// EditObj is set first because BuildAssignList wraps EditObj in each month entry.
			BuildAssignList();
		}

		private object m_foreignKeyFld = 0;
		public void PersistSalValData(IEntityRequest entityRequest, TSource salObjData)
		{
			if (salObjData == null) return;
			SalValData editObj = EditObj;

			// Decision table: used and dirty means write plus attach to the parent; unused with
			// RecKEY > 0 means flag RecDEL and write; unused with RecKEY ≤ 0 queues nothing; used
			// but clean queues nothing.
			bool isUsed = m_funcIsDisplay(m_foreignKeyFld);
			bool setDirty =  isUsed && editObj.IsDirty;
			bool setDel   = !isUsed && editObj.RecKEY > 0;
			if (setDel) editObj.RecDEL = true;
			if (setDirty || setDel)
			{
				// The dirty flag is reset and the bags are invalidated before the object is
				// queued, so the queued write does not see it as dirty.
				editObj.IsDirty = false;
				editObj.InvalidateBags();
				entityRequest.AddEntityWrite(editObj, false);
			}
			// The attach is queued only for the dirty case, never for a deletion, and names the
			// foreign key field as its single int field.
			if (setDirty)
				entityRequest.AddQueryAction(EEntityCmdType.AttChild, editObj, salObjData, new int[] { (int)m_foreignKeyFld });
		}
		#region Per Assignment Values

		private void BuildAssignList()
		{
			if (IsListUsed)
			{
				PERAssign_List.BeginUpdate();
				PERAssign_List.Clear();

				// The loop relies on EPeriod running in order from Jan to Dec. It creates twelve
				// fresh entries, each tied to the current EditObj.
				for (EPeriod m = EPeriod.Jan; m <= EPeriod.Dec; m++)
				{
					VALPeriodVal p;
					PERAssign_List.Add(p = new VALPeriodVal(EditObj, m));
					// Example: for Mar, Mar > Mar is false, so it is disabled; for Apr it is true,
					// so it is enabled.
					p.IsEnabled = m > LockedPeriod;
				}
				// The multi-value entry is created once and kept across rebuilds, so its change
				// handler is attached only once.
				if (PERAssign_ValMulti == null)
				{
					PERAssign_ValMulti = new VALPeriodVal(null, EPeriod.None);
					PERAssign_ValMulti.PropChanged.AddHandler(OnPERAssign_ValMulti_PropertyChanged);
				}
				PERAssign_List.EndUpdate();
				// After this, the getter hands out a new empty collection on the next read. No
				// month takes multi-value edits until the view selects some.
				PERAssign_Selected = null;
				return;
			}
			// Reached when ProvideSalValData runs while the list is not in use.
			PERAssign_List.Clear();
		}

		private void OnPERAssign_IsMultiChanged() { RaisePropChanged("PERAssign_IsSingle"); }

		private NotifyUICollection<VALPeriodVal> m_perAssign_List;
		public NotifyUICollection<VALPeriodVal> PERAssign_List
		{
			get
			{
				return m_perAssign_List ?? (m_perAssign_List = new NotifyUICollection<VALPeriodVal>(false));
			}
		}

		private bool m_perAssign_IsMulti;
		public bool PERAssign_IsMulti
		{
			get { return m_perAssign_IsMulti; }
			set { SetPropChanged(ref m_perAssign_IsMulti, value, OnPERAssign_IsMultiChanged); }
		}

		public bool PERAssign_IsSingle
		{
			get { return !m_perAssign_IsMulti; }
		}

		private VALPeriodVal m_PERAssign_ValMulti;
		public VALPeriodVal PERAssign_ValMulti
		{
			get { return m_PERAssign_ValMulti; }
			set { SetPropChanged(ref m_PERAssign_ValMulti, value); }
		}

		private void OnPERAssign_ValMulti_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (PERAssign_Selected != null)
			{
				for (int n = 0; n < PERAssign_Selected.Count; n++)
				{
					// The entry's Index is treated as a one-based position in PERAssign_List; for
					// example, Index 4 reads slot 3.
					int i = PERAssign_Selected[n].Index - 1;
					VALPeriodVal pval = PERAssign_List[i];
					// Only fldVALUE changes are copied, and only into months after LockedPeriod,
					// so a selected locked month keeps its value.
					if (pval.Period > LockedPeriod && e.PropertyName.Equals("fldVALUE"))
					{
						pval.fldVALUE = PERAssign_ValMulti.fldVALUE;
					}
				}
			}
		}

		private ObservableCollection<VALPeriodVal> m_perAssign_Selected;
		public ObservableCollection<VALPeriodVal> PERAssign_Selected
		{
			get
			{
				return m_perAssign_Selected ?? (m_perAssign_Selected = new ObservableCollection<VALPeriodVal>());
			}
			set { SetPropChanged(ref m_perAssign_Selected, value); }
		}

		public string vrtDISPLAY
		{
			get
			{
				string month = $"[» {EditObj.fldPER_RENEWALMODE} {EditObj.fldPER_RENEWALMONTH}]";
				decimal val = 0;
				// Example: values 10, 10, … give "10 [» mode month]". Any value that differs from
				// the first gives "diverse [» …]". An empty list gives "0 [» …]".
				if (PERAssign_List.Count > 0)
				{
					val = PERAssign_List[0].fldVALUE;
					for (int i = 1; i < PERAssign_List.Count; i++)
					{
						if (PERAssign_List[i].fldVALUE != val) return "diverse " + month;
					}
				}
				return $"{val} {month}";
			}
		}

		#endregion
	}

	public partial class PerValEdit : UserControl
	{
		/// <summary>
		/// Only loads the XAML-declared layout.
		/// </summary>
		public PerValEdit()
		{
			InitializeComponent();
		}
	}
}
