/*
 * Backs a modal dialog where the user picks another salary row and copies its five total and
 * summation settings into the row being edited. The row arrives through InjectVMData, the
 * candidate rows come from the client's cached salary row list for the salary year, and ObjChanged
 * on that list rebuilds the display. The list is filled only while IsSalRowSelection is true and
 * the dialog is open. Turning selection off clears CurrentRow, which disables the choose command.
 * Choosing writes the fields straight into EditObj and closes, cancelling closes without touching
 * it, and ShutVMDataSync removes the list subscription.
 */
using System;
using System.Threading.Tasks;

using System.ComponentModel;
using System.Linq;

using IxmeFen.Mvvm;
using IxmeFen.List;

using IxmeFen.Localizer;
using IxmeFen.Defines;
using IxmeFen.Events;

using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Messaging;


namespace IxmeFen.WuiSalary
{
    /// <summary>SVM for Browser_SalRowSelect window</summary>
    public class SalRowSumBrowser_VM : VMChildWnd
    {
        //--------------------------------
        // EditObj
        //--------------------------------
        private SalRowData m_editObj = null;

        //--------------------------------
        // ListModel
        // List to display
        //--------------------------------
        private NotifyUICollection<SalRowData> m_listModel = null;

        //--------------------------------
        // CurrentRow
        // DataSource for Selections
        //--------------------------------
        private object m_currentRow = null;
        /// <summary>
        /// This starts false, so the list stays empty until the view switches selection on.
        /// </summary>
        private bool m_isSalRowSelection = false;

        //---------------------------
        //Ctor
        //---------------------------
        public SalRowSumBrowser_VM()
        {
            IsVMAsyncInit = true;

            // Choose runs CloseResult and is enabled only while ValidResult holds, that is, while
            // a row is selected. Cancel just closes.
            BrowserChooseCmd = new(p => CloseResult(), p => ValidResult());
            BrowserCancelCmd = new(p => CloseCancel());

            HasShortClose = false;
        }

        //---------------------------
        //Public interface
        //---------------------------
        //---------------------------
        //BrowserChooseCmd
        //---------------------------
        public VMCommand BrowserChooseCmd { get; private set; }

        //---------------------------
        //BrowserCancelCmd
        //---------------------------
        public VMCommand BrowserCancelCmd { get; private set; }

        //-------------------------------------------------
        //ObjList
        //-------------------------------------------------
        private IObjList<SalRowData> ObjList { get; set; }

        //-------------------------------------------------
        //InitVMDataAsync (IVM)
        //-------------------------------------------------
        public override async Task<bool> InitVMDataAsync()
        {
            // The base call tells whether this is the first initialization, and the list is
            // fetched and subscribed only then.
            bool _needInit = await base.InitVMDataAsync();

            if (_needInit)
            {
                var _workObj = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalRowData, Globals.Salary.SalaryYear);
                // The cached list is cast to the typed interface. The ?. means a null list leaves
                // no handler registered.
                ObjList = (IObjList<SalRowData>)_workObj;
                ObjList?.ObjChanged.AddHandler(OnObjList_ObjChanged);
            }

            return _needInit;
        }

        //-------------------------------------------------
        //ShutVMDataSync (IVM)
        //-------------------------------------------------
        public override bool ShutVMDataSync()
        {
            bool _needShut = base.ShutVMDataSync();
            if (_needShut)
            {
                // This removes the handler added in InitVMDataAsync, so later list changes no
                // longer rebuild this dialog's list.
                ObjList?.ObjChanged.DelHandler(OnObjList_ObjChanged);
            }
            return _needShut;
        }

        //-------------------------------------------------
        //InjectVMData (IVM)
        //-------------------------------------------------
        public override Task InjectVMData(object[] vmData)
        {
            // A null or empty array, or a first element that is not a SalRowData, leaves EditObj
            // unchanged. Extra elements are ignored.
            if ((vmData?.Length ?? 0) >= 1)
            {
                var initData = vmData![0];
                if (initData is SalRowData salRow)
                {
                    EditObj = salRow;
                }
            }

            // The work is synchronous, so a completed task is returned.
            return Task.CompletedTask;
        }

        //-------------------------------------------------
        //Result Validation
        //-------------------------------------------------
        public override bool ValidResult()
        {
            // Only a selection is required. The chosen row is not compared with EditObj, so
            // selecting the edited row itself is accepted.
            return CurrentRow is not (null);
        }

        //-------------------------------------------------
        //close Dialog with result
        //-------------------------------------------------
        public override bool CloseResult()
        {
            if (ValidResult())
            {
                IsDialogResult = true;
                // No result data is handed back. The chosen settings are written straight into
                // EditObj instead, so the caller sees them on the row it passed in.
                ResultData = null;

                // CurrentRow is typed object, so only a SalRowData selection is copied. Exactly
                // these five fields are taken over, and everything else on EditObj stays as it
                // was.
                if (CurrentRow is SalRowData salRowSelected)
                {
                    EditObj.fldINSURANCES = salRowSelected.fldINSURANCES;
                    EditObj.fldBVGCALC = salRowSelected.fldBVGCALC;
                    EditObj.fldQSTSUM = salRowSelected.fldQSTSUM;
                    EditObj.fldSUMTOTALS = salRowSelected.fldSUMTOTALS;
                    EditObj.fldUSRTOTALS = salRowSelected.fldUSRTOTALS;
                }

                // Switching selection off clears CurrentRow before the dialog closes.
                IsSalRowSelection = false;
                CloseAction();
            }
            return IsDialogResult;
        }

        //-------------------------------------------------
        //close Dialog without result
        //-------------------------------------------------
        public override bool CloseCancel()
        {
            // Closes without setting IsDialogResult or changing EditObj, and always returns true.
            CloseAction();
            return true;
        }

        //-------------------------------------------------
        // OnEditObj_PropertyChanged()
        //-------------------------------------------------
        protected virtual void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        //-------------------------------------------------
        // EditObj
        //-------------------------------------------------
        public SalRowData EditObj
        {
            get { return m_editObj; }
            set
            {
                // The setter detaches from the old row before replacing it and attaches to the new
                // one afterwards, so only the current row is subscribed. A null on either side is
                // skipped.
                m_editObj?.PropChanged.DelHandler(OnEditObj_PropertyChanged);

                SetPropChanged(ref m_editObj, value);

                m_editObj?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
            }
        }

        //-------------------------------------------------
        // OnObjList_ObjChanged()
        //-------------------------------------------------
        private void OnObjList_ObjChanged(object? sender, ObjChangedArgs e)
        {
            // Any change in the cached list triggers a rebuild, subject to BuildList's own
            // condition.
            BuildList();
        }

        //-------------------------------------------------
        // ListModel
        // Displayed List
        //-------------------------------------------------
        public NotifyUICollection<SalRowData> ListModel
        {
            get
            {
                // The collection is created on first access and then kept, and BuildList refills
                // this same instance.
                return m_listModel ??= new NotifyUICollection<SalRowData>();
            }
        }

        //-------------------------------------------------
        // CurrentRow
        //-------------------------------------------------
        public object CurrentRow
        {
            get { return m_currentRow; }
            set
            {
                SetPropChanged(ref m_currentRow, value);
            }
        }

        //-------------------------------------------------
        // IsSalRowSelection
        //-------------------------------------------------
        public bool IsSalRowSelection
        {
            get { return m_isSalRowSelection; }
            set
            {
                // The field is set first because BuildList reads IsSalRowSelection.
                SetPropChanged(ref m_isSalRowSelection, value);

                if (m_isSalRowSelection)
                {
                    BuildList();
                }
                else
                {
                    // Clearing the selection makes ValidResult false, which disables the choose
                    // command, while the list itself is left as it was.
                    CurrentRow = null;
                }
            }
        }

        //-------------------------------------------------
        // BuildList()
        //-------------------------------------------------
        public void BuildList()
        {
            //Dieser Member wird von der View via TwoWayBinding im FaceOpenned Modus aufgerufen ..
            if (IsSalRowSelection && IsDialogOpened)
            {
                // If selection is off or the dialog is not open, the existing list contents stay
                // untouched. The refill is batched between BeginUpdate and EndUpdate.
                ListModel.BeginUpdate();
                ListModel.Clear();
                if (ObjList is not (null))
                {
                    // All non-deleted rows are offered, sorted by RecKEY, and the edited row
                    // itself is not excluded.
                    foreach (var item in from itm in ObjList.Where(itm => !itm.RecDEL, true)
                                         orderby itm.RecKEY
                                         select itm)
                    {
                        ListModel.Add(item);
                    }
                }
                ListModel.EndUpdate();
            }
        }
    }
}
