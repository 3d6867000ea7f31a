/*
 * Edits one SalEqpData record and keeps its derived vrtEQP_SELFCOST in step with the SalSysData
 * record of the current salary year. After base initialisation it subscribes to the cached
 * SalSysData list and to salary value changes. Each of these reselects the year's record and
 * recomputes the cost, and shutdown removes both handlers. Loading a record also recomputes the
 * cost before clearing the dirty flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Mvvm;
using IxmeFen.WuiContact;
using IxmeFen.XamlControls;

using autMdl = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
	public class SalEqpEdit_VM : ViewModelSalEdit<autMdl.SalEqpData>
	{

		public override async Task<bool> InitVMDataAsync()
		{
			bool _needInit = await base.InitVMDataAsync();
			if (_needInit)
			{
				m_salSysList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalSysData, 0);
				if (m_salSysList != null) m_salSysList.ObjChanged.AddHandler(new EventHandler<ObjChangedArgs>(OnSalSysList_ObjChanged));
				autMdl.Globals.Salary.ValueChanged.AddHandler(new EventHandler<Events.ValueChangedArgs>(OnSalaryValueChanged));
				ApplySalSysData();
			}
			return _needInit;
		}

		public override bool ShutVMDataSync()
		{
			bool isDone = base.ShutVMDataSync();
			if (isDone)
			{
				if (m_salSysList != null) m_salSysList.ObjChanged.DelHandler(new EventHandler<ObjChangedArgs>(OnSalSysList_ObjChanged));
				autMdl.Globals.Salary.ValueChanged.DelHandler(new EventHandler<Events.ValueChangedArgs>(OnSalaryValueChanged));
			}
			return isDone;
		}

		private void OnSalSysList_ObjChanged(object sender, ObjChangedArgs e)
		{
			// The refresh runs synchronously on the view model's dispatcher rather than on the
			// thread that raised the list event.
			this.Dispatcher.Invoke(() => { ApplySalSysData(); });
		}

		private void OnSalaryValueChanged(object sender, Events.ValueChangedArgs e)
		{
			if (e.PropertyName.Equals("SalaryYear"))
				ApplySalSysData();
		}

		public override void SetEditValue(autMdl.SalEqpData newValue)
		{
			base.SetEditValue(newValue);
			// The cost is set before IsDirty is cleared, so this computed value does not count as
			// an edit of the record.
			ApplyEqpSelfCost();
			if (EditObj != null)
				EditObj.IsDirty = false;
		}

		private void ApplySalSysData()
		{
			m_sysSysData = m_salSysList.Where<autMdl.SalSysData>(itm => itm.fldYEAR == autMdl.Globals.Salary.SalaryYear, true).FirstOrDefault();
			ApplyEqpSelfCost();
		}

		IObjList m_salSysList = null;
		autMdl.SalSysData m_sysSysData = null;

		public void ApplyEqpSelfCost()
		{
			// With no SalSysData record for the salary year the cost is 0. Otherwise it is the
			// year's fldEQP_SELFCOST entry picked by the record's fldSALEQPTYPE.
			if (EditObj != null && m_sysSysData != null)
				EditObj.vrtEQP_SELFCOST = m_sysSysData.fldEQP_SELFCOST.GetIndexValue((int)EditObj.fldSALEQPTYPE, ESalEqpSelfCost.VehicleNormal);
			else if (EditObj != null)
				EditObj.vrtEQP_SELFCOST = 0;
		}
	}
}
