/*
 * Edits the SalSysData record whose fldYEAR matches the global SalaryYear, using save and cancel
 * commands. InitVMDataAsync loads the cached SalSysData list, subscribes to changes in that list
 * and to the global salary values, and then calls ApplyYear. ShutVMDataSync removes those two
 * subscriptions. ApplyYear selects the record and moves the property-change handler onto it. It
 * also rebuilds the IdxValEntry and IdxEqpSelfCost helpers and clears the dirty flag. Every
 * property change on the record re-queries both commands, which need a dirty record, and saving
 * also needs a valid one.
 */
using System.Windows.Controls;
using System.Windows;
using System.Linq;

using IxmeFen.Localizer;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Messaging;
using IxmeFen.XamlControls;

using IxmeFen.WpfControls;
using IxmeFen.Events;
using System.Threading.Tasks;
using System;
using IxmeFen.Client;

namespace IxmeFen.WuiSalary
{
    public class SalSettingsVM : IxmeFen.Mvvm.ViewModelPage
    {
        #region Members

        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }

        /// <summary>
        /// Holds every ESalValType value except the first one from Enum.GetValues, which orders
        /// values by their underlying number. The cast succeeds because GetValues returns an array
        /// of the enum type.
        /// </summary>
        private IxmeFen.Defines.ESalValType[] m_valEnumList = (System.Enum.GetValues(typeof(IxmeFen.Defines.ESalValType)) as System.Collections.Generic.IEnumerable<IxmeFen.Defines.ESalValType>)
                                                            .Skip(1)
                                                            .ToArray();
        /// <summary>
        /// Built the same way as the list above, but for ESalTblType.
        /// </summary>
        private IxmeFen.Defines.ESalTblType[] m_tblEnumList = (System.Enum.GetValues(typeof(IxmeFen.Defines.ESalTblType)) as System.Collections.Generic.IEnumerable<IxmeFen.Defines.ESalTblType>)
                                                            .Skip(1)
                                                            .ToArray();
        #endregion

        #region Constructors

        public SalSettingsVM()
        {
            // Set together with the InitVMDataAsync override below, which holds the loading and
            // subscription steps.
            IsVMAsyncInit = true;
            FormSaveCmd   = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);
        }

        #endregion

        #region VM-Support

        private void OnSalSysList_ObjChanged(object sender, ObjChangedArgs e)
        {
            // Runs ApplyYear through the Dispatcher so the bound properties it replaces are set on
            // the dispatcher's thread. This re-selects the record for the current year after the
            // list changes.
            Dispatcher.Invoke(() => { ApplyYear(Globals.Salary.SalaryYear);}); 
        }

        private void OnSalaryValueChanged(object sender, ValueChangedArgs e)
        {
            // Changes to any other global salary value are ignored; only a year change selects a
            // different record.
            if (e.PropertyName.Equals("SalaryYear"))
            {
                ApplyYear(Globals.Salary.SalaryYear);
            }
        }

        public override async Task<bool> InitVMDataAsync()
        {
            bool _needInit = await base.InitVMDataAsync();
            if (_needInit)
            {
                // The list must be loaded before ApplyYear runs, because ApplyYear searches it.
                m_salSysList = await AppClient.Current.GetCachedObjListAsync(IxmeFen.Defines.EObjEnum.SalSysData, 0);
                m_salSysList?.ObjChanged.AddHandler(OnSalSysList_ObjChanged);
                IxmeFen.Model.Globals.Salary.ValueChanged.AddHandler(OnSalaryValueChanged);
                ApplyYear(IxmeFen.Model.Globals.Salary.SalaryYear);
            }
            return _needInit;
        }

        public override bool ShutVMDataSync()
        {
            bool done = base.ShutVMDataSync();
            if (done)
            {
                // Removes the two handlers added in InitVMDataAsync, so the list and the global
                // salary values stop calling back into this view model.
                m_salSysList?.ObjChanged.DelHandler(OnSalSysList_ObjChanged);
                IxmeFen.Model.Globals.Salary.ValueChanged.DelHandler(OnSalaryValueChanged);
            }
            return done;
        }

        private void OnSalSysData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both commands depend on IsDirty and IsValid, so any property change on the record
            // makes them re-query availability.
            FormSaveCmd.FireCanExecuteChanged();
            FormCancelCmd.FireCanExecuteChanged();
        }
        #endregion

        #region Data Management

        private IxmeFen.Objects.IObjList    m_salSysList;

        private void ApplyYear(int salYear)
        {
            // Detaches from the previous record first, so its edits stop refreshing the commands
            // once another record is shown.
            SalSysData?.PropChanged.DelHandler(OnSalSysData_PropertyChanged);
            // Picks the first record whose year matches, or null. If year N has no record, both
            // helpers are set to null in the else branch.
            SalSysData = m_salSysList.Where<SalSysData>(itm => itm.fldYEAR == salYear, true).FirstOrDefault();
            if (SalSysData != null)
            {
                SalSysData.PropChanged.AddHandler(OnSalSysData_PropertyChanged);
                idxVAL_ENTRYSCALE = new IdxValEntry(SalSysData);
                idxEQP_SELFCOST = new IdxEqpSelfCost(SalSysData);
                // Clearing IsDirty makes a freshly selected record start with save and cancel
                // unavailable.
                SalSysData.IsDirty = false;
            }
            else
            {
                idxVAL_ENTRYSCALE = null;
                idxEQP_SELFCOST = null;
            }
        }

        public SalSysData SalSysData
        {
            get => m_salSysData;
            set => SetPropChanged(ref m_salSysData, value);
        }
        private SalSysData m_salSysData;

        public IdxValEntry idxVAL_ENTRYSCALE
        {
            get => m_idxVAL_ENTRYSCALE;
            private set => SetPropChanged(ref m_idxVAL_ENTRYSCALE, value);
        }
        private IdxValEntry m_idxVAL_ENTRYSCALE;
        public IdxEqpSelfCost idxEQP_SELFCOST
        {
            get => m_idxEQP_SELFCOST;
            private set => SetPropChanged(ref m_idxEQP_SELFCOST, value);
        }
        private IdxEqpSelfCost m_idxEQP_SELFCOST;

        public virtual void ExeFormSaveCmd(object param)
        {
            // An invalid record stays dirty and nothing is written.
            if (SalSysData.IsValid)
            {
                // The dirty flag is cleared and the bags are invalidated before the write request
                // is composed. The request is then sent without awaiting its result.
                SalSysData.IsDirty = false;
                SalSysData.InvalidateBags();

                EntityRequest.Compose()
                        .AddEntityWrite(SalSysData, false)
                        .InvokeForget();
            }
        }

        public virtual bool CanFormSaveCmd(object param)
        {
            // && binds tighter than ?:, so the result equals the three conditions joined. The null
            // check comes first, so IsDirty and IsValid are never read on a null record.
            return SalSysData != null &&
                    SalSysData.IsDirty &&
                    SalSysData.IsValid ? true : false;
        }

        public virtual void ExeFormCancelCmd(object param)
        {
            if (SalSysData.IsDirty)
            {
                SalSysData.RevertChanges();
                // Reapplying the record's own year searches the list again, rebuilds both helpers
                // and clears the dirty flag after the revert.
                ApplyYear(SalSysData.fldYEAR);
            }
        }

        public virtual bool CanFormCancelCmd(object param)
        {
            return SalSysData != null && SalSysData.IsDirty;
        }

        #endregion

    }

    /// <summary>
    /// Interaktionslogik für SalSettings.xaml
    /// </summary>
    public partial class SalSettings : UserControl, IDxMenuBoxCtrl
    {
        public SalSettings()
        {
            InitializeComponent();
        }
    }
}
