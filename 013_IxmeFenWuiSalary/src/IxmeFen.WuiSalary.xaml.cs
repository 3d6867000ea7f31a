/*
 * A dialog view-model that lets the user pick one salary row from the salary year's cached rows
 * and copies the chosen row's count mode into an injected edited row. InitVMDataAsync loads the
 * object list and subscribes to its change event. InjectVMData supplies the edited row and the
 * four per-column value editors. Setting IsSalRowSelection to true fills ListModel. The choose
 * command is enabled only while a row is current, and CloseResult writes its result into EditObj.
 * ShutVMDataSync unsubscribes and calls each editor's CheckListUsed with null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.List;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Defines;

#pragma warning disable IDE1006 // instance member_name naming rule
//##################################################################################
namespace IxmeFen.WuiSalary
{
// object browser VM
public class SalRowDefBrowser_VM : VMChildWnd
{
    // generals
    private SalRowData m_editObj = null;         // working copy of edited trans-master-data

    // the choose list
    private NotifyUICollection<SalRowData> m_listModel = null;
    /// <summary>
    /// Typed as object; ValidResult only checks it for null, and CloseResult uses it only when it
    /// is a SalRowData.
    /// </summary>
    private object m_currentRow = null;   // current list row data (null if unselected)
    /// <summary>
    /// Drives list building: true rebuilds ListModel, false clears CurrentRow.
    /// </summary>
    private bool m_isSalRowSelection = false;


    // ------------------------------------ commands ---------------------------------------

    public VMCommand BrowserChooseCmd { get; private set; }
    public VMCommand BrowserCancelCmd { get; private set; }


    // ---------------------------------- value edit ---------------------------------------

    public PerValEditVM<SalRowData> RowValEditCount { get; set; }
    public PerValEditVM<SalRowData> RowValEditUnit { get; set; }
    public PerValEditVM<SalRowData> RowValEditRate { get; set; }
    public PerValEditVM<SalRowData> RowValEditValue { get; set; }


    // object list of the locked object type
    private IObjList<SalRowData> ObjList { get; set; }


    // constructor
    public SalRowDefBrowser_VM()
    {
        // Marks this view-model for asynchronous data initialization through InitVMDataAsync.
        IsVMAsyncInit = true;

        // CommandChoose
        BrowserChooseCmd = new VMCommand(
        (param) => // execute
        {
            CloseResult();
        },
        (param) => // valid-handler
        {
            // The choose command can execute only while ValidResult holds, that is while a row is
            // current.
            return ValidResult();
        }, null);

        // CommandCancel
        BrowserCancelCmd = new VMCommand(
        (param) => // execute
        {
            CloseCancel();
        }, null, null);

        // disable default short-close functionality
        HasShortClose = false;
    }

    // VM-data asynchronous initialization/termination
    public override async Task<bool> InitVMDataAsync()
    {
        bool needInit = await base.InitVMDataAsync();
        if (needInit)
        {
            // object list
            var lst = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalRowData, Globals.Salary.SalaryYear);
            // The returned list is cast through object to the typed list interface used by
            // BuildList.
            ObjList = (IObjList<SalRowData>)(object)lst;

            ((IObjList)ObjList)?.ObjChanged.AddHandler(new EventHandler<ObjChangedArgs>(OnObjList_ObjChanged));
        }

        return needInit;
    }

    public override bool ShutVMDataSync()
    {
        bool needShut = base.ShutVMDataSync();
        if (needShut)
        {
            ((IObjList)ObjList)?.ObjChanged.DelHandler(new EventHandler<ObjChangedArgs>(OnObjList_ObjChanged));

            // Same editor calls as in CheckValEditLists, but with null in place of EditObj.
            RowValEditCount.CheckListUsed(null);
            RowValEditUnit.CheckListUsed(null);
            RowValEditRate.CheckListUsed(null);
            RowValEditValue.CheckListUsed(null);
        }

        return needShut;
    }

    // inject some user data from outside
    public override Task InjectVMData(object[] vmData)
    {
        if (vmData != null)
        {
            // copy the template and enter edit-mode
            if (vmData.Length > 0)
            {
                // A first element that is not a SalRowData leaves EditObj unchanged.
                if (vmData[0] is SalRowData edData)
                {
                    EditObj = edData;
                }
            }

            // per-row-column value editing
            if (vmData.Length > 1)
            {
                if (vmData[1] is PerValEditVM<SalRowData>[] valEditVMs)
                {
                    // The array is indexed by ESalRowColumn values, so it must reach each of the
                    // four column indices.
                    RowValEditCount = valEditVMs[(int)ESalRowColumn.Count];
                    RowValEditUnit = valEditVMs[(int)ESalRowColumn.Unit];
                    RowValEditRate = valEditVMs[(int)ESalRowColumn.Rate];
                    RowValEditValue = valEditVMs[(int)ESalRowColumn.Value];

                    // Runs the editors against the EditObj held at this point, which is null if no
                    // row was injected.
                    CheckValEditLists();
                }
            }
        }

        return Task.CompletedTask;
    }

    // VMdata retrieval after dialog-ok
    public override bool ValidResult()
    {
        // A choice is valid only when some row is current.
        return CurrentRow != null;
    }

    public override bool CloseResult()
    {
        if (ValidResult())
        {
            IsDialogResult = true;
            // No separate result object is set; the choice is written into EditObj, the object
            // passed in through InjectVMData.
            ResultData = null;

            // apply edited data to result
            if (CurrentRow is SalRowData chosenRow)
            {
                // Only the count mode is taken over. It is one of the watched mode properties, so
                // if the change raises PropChanged, CheckValEditLists runs again.
                EditObj.fldCOUNT_MODE = chosenRow.fldCOUNT_MODE;
            }

            // Ending selection also sets CurrentRow to null.
            IsSalRowSelection = false;
            CloseAction();
        }

        // Stays false when no row is current, so the dialog does not close.
        return IsDialogResult;
    }

    public override bool CloseCancel()
    {
        CloseAction();

        return true; //'true' for closing
    }


    // -------------------------------------------------------------------



    // edited template copy changed
    protected virtual void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // value-modes changed -> reload selections
        if (e.PropertyName.IsAnyOf("fldCOUNT_MODE", "fldUNIT_MODE", "fldRATE_MODE", "fldVALUE_MODE"))
        {
            // Any of the four mode properties changing re-runs every editor against EditObj.
            CheckValEditLists();
        }
    }
    // object to current edit as new master-data-entry (new default record)
    public SalRowData EditObj
    {
        get { return m_editObj; }
        set
        {
            (m_editObj as PropNotify)?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
            SetPropChanged(ref m_editObj, value);
            (m_editObj as PropNotify)?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
        }
    }

    // data-list changed
    private void OnObjList_ObjChanged(object sender, ObjChangedArgs e)
    {
        // Every change in the cached list triggers a full rebuild, which BuildList skips unless
        // selection is active.
        BuildList();
    }



    // ----------- list view ---------------


    // selection-list
    public NotifyUICollection<SalRowData> ListModel
    {
        get
        {
            // Created lazily on first access and then reused.
            return m_listModel ?? (m_listModel = new NotifyUICollection<SalRowData>(false));
        }
    }

    // current selected row
    public object CurrentRow
    {
        get { return m_currentRow; }
        set { SetPropChanged(ref m_currentRow, value); }
    }
    public bool IsSalRowSelection
    {
        get { return m_isSalRowSelection; }
        set
        {
            SetPropChanged(ref m_isSalRowSelection, value);

            // Turning selection on fills the list; turning it off drops the current row.
            if (m_isSalRowSelection)
                BuildList();
            else CurrentRow = null;
        }
    }

    // rebuild the edit value-lists
    private void CheckValEditLists()
    {
        RowValEditCount.CheckListUsed(EditObj);
        RowValEditUnit.CheckListUsed(EditObj);
        RowValEditRate.CheckListUsed(EditObj);
        RowValEditValue.CheckListUsed(EditObj);

        // Raised so bindings re-read the editors after their lists were rechecked.
        RaisePropChanged("RowValEditCount");
        RaisePropChanged("RowValEditUnit");
        RaisePropChanged("RowValEditRate");
        RaisePropChanged("RowValEditValue");
    }

    // rebuild display list from object list
    private void BuildList()
    {
        // The list is rebuilt only while selection is on and the dialog is open; otherwise it
        // keeps its old contents.
        if (IsSalRowSelection && IsDialogOpened)
        {
            // new list
            ListModel.BeginUpdate(false);
            ListModel.Clear();

            if (ObjList != null)
            {
                // Rows flagged RecDEL are left out, and the rest are ordered by RecKEY; keys 3, 1,
                // 2 are listed as 1, 2, 3.
                IEnumerable<SalRowData> viewList = ObjList.Where(itm => !itm.RecDEL, true)
                    .OrderBy(itm => itm.RecKEY);

                foreach (SalRowData item in viewList)
                    ListModel.Add(item);
            }

            ListModel.EndUpdate();
        }
    }
}
#pragma warning restore IDE1006
} // end of namespace
