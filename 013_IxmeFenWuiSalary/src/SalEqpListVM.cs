/*
 * Lists the SalEqpData records of one ESalEqpType at a time, with new, save, cancel and clear form
 * commands enabled.
 */
using System;
using System.Linq;

using IxmeFen.Defines;
using IxmeFen.Objects;

using autMdl = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
	public class SalEqpListVM : ViewModelSalList<autMdl.SalEqpData, SalEqpEdit_VM, ESalEqpType>
	{
		public SalEqpListVM()
		{
			HasFormNewCmd = true;
			HasFormSaveCmd = true;
			HasFormCancelCmd = true;
			HasFormClearCmd = true;

			// Every ESalEqpType value except the first declared one becomes a filter choice.
			ListFilter = Enum.GetValues(typeof(ESalEqpType)).Cast<ESalEqpType>().Skip(1).ToArray();
		}

		public override void BuildList()
		{
			CaptureRow();

			ListModel.BeginUpdate(false);
			ListModel.Clear();
			if (ObjList != null)
			{
				// Only records of the current filter that are not deleted are listed, ordered by
				// fldKEY.
				foreach (var itm in ObjList.Where<autMdl.SalEqpData>(itm => itm.fldSALEQPTYPE == CurrentFilter && !itm.RecDEL, true).OrderBy(itm => itm.fldKEY))
					ListModel.Add(itm);
			}
			ListModel.EndUpdate();

			RestoreRow();
		}

		public override void ExeFormNewCmd(object param)
		{
			base.ExeFormNewCmd(param);
			// A new record takes the current filter's type, and its self cost is then recomputed
			// because it depends on that type.
			EditViewModel.EditObj.fldSALEQPTYPE = CurrentFilter;
			EditViewModel.ApplyEqpSelfCost();
		}
	}
}
