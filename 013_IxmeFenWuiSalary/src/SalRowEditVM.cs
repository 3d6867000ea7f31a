/*
 * Edits one salary row: it holds four per-value editors (count, unit, rate, value), a finance
 * sub-editor and a cached list of salary value records for the current salary year.
 * InitVMDataAsync must run first because it creates those editors. SetEditValue then hands the row
 * to the finance editor, fills each value editor from the cache and listens for changes to the
 * row's finance array. The vrt*_DISPLAY properties build one summary text per column through
 * getDefDisplay and are raised again after loading and after the definition browser closes.
 * SaveModel composes one request holding the row, the four value records and the finance data, and
 * CancelModel reverts all of them.
 */
using System;
using System.Threading.Tasks;

using System.ComponentModel;

using IxmeFen.Mvvm;
using IxmeFen.Events;

using IxmeFen.Messaging;

using IxmeFen.Localizer;
using IxmeFen.Defines;

using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Client;

using IxmeFen.XamlControls;
using IxmeFen.Async;


namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// VM for Catalog SalRowEdit
    /// </summary>
    public class SalRowEditVM : ViewModelSalEdit<SalRowData>
    {
        //-------------------------------------------------
        // Injected variables
        //-------------------------------------------------
        private IObjList? m_salValList = null;

        //-------------------------------------------------
        // DefBrowserCmd
        //-------------------------------------------------
        public VMCommand DefBrowserCmd { get; private set; }

        //-------------------------------------------------
        // SumBrowserCmd
        //-------------------------------------------------
        public VMCommand SumBrowserCmd { get; private set; }

        //-------------------------------------------------
        // FinBrowserCmd
        //-------------------------------------------------
        public VMCommand FinBrowserCmd { get; private set; }

        //-------------------------------------------------
        // RowValEdit Count
        //-------------------------------------------------
        public PerValEditVM<SalRowData> RowValEditCount { get; private set; }

        //-------------------------------------------------
        // RowValEdit Unit
        //-------------------------------------------------
        public PerValEditVM<SalRowData> RowValEditUnit { get; private set; }

        //-------------------------------------------------
        // RowValEdit Rate
        //-------------------------------------------------
        public PerValEditVM<SalRowData> RowValEditRate { get; private set; }

        //-------------------------------------------------
        // RowValEdit Value
        //-------------------------------------------------
        public PerValEditVM<SalRowData> RowValEditValue { get; private set; }

        //-------------------------------------------------
        // SalRowFinBrowser_VM
        //-------------------------------------------------
        public SalRowFinBrowser_VM RowFinEditVM { get; private set; }

        //-------------------------------------------------
        //Ctor
        //-------------------------------------------------
        public SalRowEditVM()
        {
            // Each command pairs an Exe method with a Can method, and all three Can methods enable
            // their command only while a row is being edited.
            DefBrowserCmd = new (ExeDefBrowserCmd, CanDefBrowserCmd);
            SumBrowserCmd = new(ExeSumBrowserCmd, CanSumBrowserCmd);
            FinBrowserCmd = new(ExeFinBrowserCmd, CanFinBrowserCmd);
        }

        //-------------------------------------------------
        //InitVMData (IVM)
        //-------------------------------------------------
        public override async Task<bool> InitVMDataAsync()
        {
            // The base call reports whether this instance still needs initialization, and
            // everything below runs only on that pass, so repeated calls do not recreate the
            // editors or the finance sub-editor.
            bool _needInit = await base.InitVMDataAsync();

            // SetEditValue, ApplySalValData and SaveModel dereference the editors and the value
            // cache created here without null checks, so this method must complete before a row is
            // assigned.
            if (_needInit)
            {
                //per Values
                RowValEditCount = new PerValEditVM<SalRowData>(SalRowData.EField.keyCOUNT_SALVAL, IsPerValDisplay);
                // This value editor and its neighbours each get their column's foreign-key field
                // and IsPerValDisplay as a callback, so each can ask this VM whether its column is
                // currently in fixed-value mode.
                RowValEditUnit = new PerValEditVM<SalRowData>(SalRowData.EField.keyUNIT_SALVAL, IsPerValDisplay);
                RowValEditRate = new PerValEditVM<SalRowData>(SalRowData.EField.keyRATE_SALVAL, IsPerValDisplay);
                RowValEditValue = new PerValEditVM<SalRowData>(SalRowData.EField.keyVALUE_SALVAL, IsPerValDisplay);

                // Salary value records are looked up in the client's cached list for the current
                // salary year, which ensureSalValData reads from later.
                m_salValList = AppClient.Current.GetCachedObjList(EObjEnum.SalVal, Globals.Salary.SalaryYear);

                //initialize finance editor
                RowFinEditVM = new SalRowFinBrowser_VM();

                // Waits, via TaskList.Until, on the cache's readiness task together with the
                // finance editor's own initialization before reporting completion.
                await TaskList.Until(m_salValList.CacheReady(),
                    RowFinEditVM.InitVMDataAsync());
            }

            return _needInit;
        }

        //-------------------------------------------------
        // OnSalValList_ObjChanged
        //-------------------------------------------------
        private void OnSalValList_ObjChanged(object? sender, ObjChangedArgs e)
        {
        }

        //-------------------------------------------------
        // OnEditObj_PropertyChanged
        //-------------------------------------------------
        protected virtual void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the row's finance array matters here, and the finance editor then
            // rebuilds its model from the shared row. A null property name yields false through
            // the null-conditional and the ?? false.
            if (e.PropertyName?.Equals("arrSALFINS") ?? false)
            {
                RowFinEditVM.UpdateModel();
            }
        }

        //-------------------------------------------------
        //SetEditValue
        //-------------------------------------------------
        public override void SetEditValue(SalRowData? newValue)
        {
            //unregister
            EditObj?.PropChanged.DelHandler(OnEditObj_PropertyChanged);

            // The handler has already been removed from the previous row before the base swaps
            // EditObj, so edits on a row that is no longer shown do not refresh the finance
            // editor.
            base.SetEditValue(newValue);

            // The finance editor works on the same row instance and is cleared too when the value
            // is null. RowFinEditVM must already exist at this point.
            RowFinEditVM.EditObj = base.EditObj;

            if (EditObj is not null)
            {
                // Passing false keeps the in-memory state of records already in the cache; only
                // CancelModel passes true.
                ApplySalValData(false);

                //register
                EditObj.PropChanged.AddHandler(OnEditObj_PropertyChanged);
            }
        }

        //-------------------------------------------------
        //ApplySalValData
        //-------------------------------------------------
        private void ApplySalValData(bool revertChanges)
        {
            // Each column's foreign key selects its record. With no row the key is 0, but
            // ensureSalValData then returns null anyway, so every editor receives null.
            RowValEditCount.ProvideSalValData(ensureSalValData(revertChanges, EditObj?.keyCOUNT_SALVAL ?? 0));
            RowValEditUnit.ProvideSalValData(ensureSalValData(revertChanges, EditObj?.keyUNIT_SALVAL ?? 0));
            RowValEditRate.ProvideSalValData(ensureSalValData(revertChanges, EditObj?.keyRATE_SALVAL ?? 0));
            RowValEditValue.ProvideSalValData(ensureSalValData(revertChanges, EditObj?.keyVALUE_SALVAL ?? 0));

            // The summaries read from the value editors (vrtDISPLAY in fixed-value mode), so they
            // are raised again after new records have been supplied.
            RaisePropChanged(nameof(vrtCOUNT_DISPLAY));
            RaisePropChanged(nameof(vrtUNIT_DISPLAY));
            RaisePropChanged(nameof(vrtRATE_DISPLAY));
            RaisePropChanged(nameof(vrtVALUE_DISPLAY));
        }

        //-------------------------------------------------
        // vrtCOUNT_DISPLAY
        //-------------------------------------------------
        public string vrtCOUNT_DISPLAY
        {
            get
            {
                // Bindings may query before a row is assigned, and an empty text is shown then.
                if (EditObj is ((null)))
                {
                    return string.Empty;
                }

                // The count column passes its own search setting in the count-search slot and None
                // in the unit-search slot. Passing false means the formula check in getDefDisplay
                // never applies to it.
                return getDefDisplay(
                    EditObj.fldCOUNT_MODE,
                    EditObj.fldCOUNT_SCALE,
                    EditObj.fldCOUNT_VALTYPE,
                    EditObj.fldCOUNT_TBLTYPE,
                    EditObj.fldCOUNT_TBLFILTER,
                    ESalTblSearchCount.None,
                    EditObj.fldCOUNT_TBLSEARCH,
                    EditObj.fldCOUNT_SUMTOTAL,
                    EditObj.fldCOUNT_USRTOTAL,
                    EditObj.fldCOUNT_VARIABLE,
                    RowValEditCount, false);
            }
        }

        //-------------------------------------------------
        // vrtUNIT_DISPLAY
        //-------------------------------------------------
        public string vrtUNIT_DISPLAY
        {
            get
            {
                if (EditObj is ((null)))
                {
                    return string.Empty;
                }

                // The unit column passes fldUNIT_TBLSEARCH in the first search slot and
                // ESalTblSearchUnit.None in the second.
                return getDefDisplay(
                    EditObj.fldUNIT_MODE,
                    EditObj.fldUNIT_SCALE,
                    EditObj.fldUNIT_VALTYPE,
                    EditObj.fldUNIT_TBLTYPE,
                    EditObj.fldUNIT_TBLFILTER,
                    EditObj.fldUNIT_TBLSEARCH,
                    ESalTblSearchUnit.None,
                    EditObj.fldUNIT_SUMTOTAL,
                    EditObj.fldUNIT_USRTOTAL,
                    EditObj.fldUNIT_VARIABLE,
                    RowValEditUnit, false);
            }
        }

        //-------------------------------------------------
        // vrtRATE_DISPLAY
        //-------------------------------------------------
        public string vrtRATE_DISPLAY
        {
            get
            {
                if (EditObj is ((null)))
                {
                    return string.Empty;
                }

                // The rate column has no table search, so both search slots are None.
                return getDefDisplay(
                    EditObj.fldRATE_MODE,
                    EditObj.fldRATE_SCALE,
                    EditObj.fldRATE_VALTYPE,
                    EditObj.fldRATE_TBLTYPE,
                    EditObj.fldRATE_TBLFILTER,
                    ESalTblSearchCount.None,
                    ESalTblSearchUnit.None,
                    EditObj.fldRATE_SUMTOTAL,
                    EditObj.fldRATE_USRTOTAL,
                    EditObj.fldRATE_VARIABLE,
                    RowValEditRate, false);
            }
        }

        //-------------------------------------------------
        // vrtVALUE_DISPLAY
        //-------------------------------------------------
        public string vrtVALUE_DISPLAY
        {
            get
            {
                if (EditObj is ((null)))
                {
                    return string.Empty;
                }

                // The value column has no scale field and always passes One, which adds no scale
                // suffix. It is the only column passing true, so a formula row shows the fixed
                // result text instead of its definition.
                return getDefDisplay(
                    EditObj.fldVALUE_MODE,
                    ESalEntryScale.One,
                    EditObj.fldVALUE_VALTYPE,
                    EditObj.fldVALUE_TBLTYPE,
                    EditObj.fldVALUE_TBLFILTER,
                    ESalTblSearchCount.None,
                    ESalTblSearchUnit.None,
                    EditObj.fldVALUE_SUMTOTAL,
                    EditObj.fldVALUE_USRTOTAL,
                    EditObj.fldVALUE_VARIABLE,
                    RowValEditValue, true);
            }
        }

        //-------------------------------------------------
        // getDefDisplay
        //-------------------------------------------------
        private string getDefDisplay(
            ESalEntryMode fldEntryMode,
            ESalEntryScale fldEntryScale,
            ESalValType fldValType,
            ESalTblType fldTblType,
            bool fldTblFilter,
            ESalTblSearchCount fldTblSearchCount,
            ESalTblSearchUnit fldTblSearchUnit,
            ESalSumTotal fldSumTotal,
            ESalUsrTotal fldUsrTotal,
            ESalVariable fldVariable,
            PerValEditVM<SalRowData> rowValEdit,
            bool isColValue)
        {
            // The mode text always leads the result. The scale adds "(%)" for Hundred, "(‰)" for
            // Thousand and nothing otherwise.
            String sMode = ResText.Current.GetTxtEnum(fldEntryMode);
            string sScale = fldEntryScale switch
            {
                ESalEntryScale.Hundred => "(%)",
                ESalEntryScale.Thousand => "(‰)",
                _ => ""
            };
            string sField = String.Empty;
            // The middle part depends on the entry mode. A mode not listed here leaves it empty,
            // which gives just the mode text, the colon and the scale.
            switch (fldEntryMode)
            {
                case ESalEntryMode.ValueFix:
                    // Fixed values come from the column's value editor, that is, from the record
                    // supplied by ApplySalValData.
                    sField = rowValEdit.vrtDISPLAY;
                    break;
                case ESalEntryMode.ValuePrs:
                    sField = ResText.Current.GetTxtEnum(fldValType);
                    break;
                case ESalEntryMode.ValueTbl:
                    var sType = ResText.Current.GetTxtEnum(fldTblType);
                    // When table filtering is on, the literal "=Lohnart" is inserted after the
                    // table type.
                    var sFilter = fldTblFilter ? "=Lohnart" : "";
                    string? sPart1 = null;
                    string? sPart2 = null;
                    // Search parts are added only when they are above None. Both are joined
                    // without a separator, and empty ones still leave their surrounding spaces in
                    // the format below.
                    if (fldTblSearchCount > ESalTblSearchCount.None)
                        sPart1 = ResText.Current.GetTxtEnum(fldTblSearchCount);
                    if (fldTblSearchUnit > ESalTblSearchUnit.None)
                        sPart2 = ResText.Current.GetTxtEnum(fldTblSearchUnit);
                    // Example: table type text T, filter on and count search text S give "T
                    // =Lohnart S". With the filter off the result is "T  S", with two spaces.
                    sField = $"{sType} {sFilter} {sPart1}{sPart2}";
                    break;
                case ESalEntryMode.SalTotal:
                    sField = ResText.Current.GetTxtEnum(fldSumTotal);
                    break;
                case ESalEntryMode.UsrTotal:
                    sField = ResText.Current.GetTxtEnum(fldUsrTotal);
                    break;
                case ESalEntryMode.Variable:
                    sField = ResText.Current.GetTxtEnum(fldVariable);
                    break;
            }

            // This check comes after the switch but overrides it: for the value column of a
            // formula row the text is always "Ergebnis". The ! relies on the getters' null check.
            if (isColValue && EditObj!.vrtISFORMULA) return "Ergebnis";
            // Example: mode text M, field text F and scale Hundred give "M: F (%)", while scale
            // One gives "M: F " with a trailing space.
            return $"{sMode}: {sField} {sScale}";
        }

        //---------------------------------
        //SaveModel
        //---------------------------------
        public override void SaveModel()
        {
            // Nothing is written unless the row or the finance editor reports changes. The
            // null-forgiving operators assume that a row is loaded and that InitVMDataAsync has
            // run.
            if (EditObj!.IsChanged || RowFinEditVM!.IsChanged)
            {
                // Dirty state is cleared before the request is built, so a later CancelModel no
                // longer sees the row itself as dirty.
                EditObj!.IsDirty = false;
                EditObj!.InvalidateBags();

                // All parts go into one composed request: the row first, then each column's value
                // record, then the finance data.
                var _request = EntityRequest.Compose()
                    .AddEntityWrite(EditObj, false);

                RowValEditCount.PersistSalValData(_request, EditObj);
                RowValEditUnit.PersistSalValData(_request, EditObj);
                RowValEditRate.PersistSalValData(_request, EditObj);
                RowValEditValue.PersistSalValData(_request, EditObj);

                RowFinEditVM!.PersistSalFinData(_request);

                // The request is handed to InvokeForget, and SaveModel neither waits for nor
                // inspects any outcome.
                _request.InvokeForget();
            }
        }

        //-------------------------------------------------
        // CancelModel
        //-------------------------------------------------
        public override void CancelModel()
        {
            // Cancel acts on IsDirty, while SaveModel tests IsChanged. If neither the row nor the
            // finance editor is dirty, nothing is reverted.
            if (EditObj!.IsDirty || RowFinEditVM!.IsDirty)
            {
                // The handler is detached during the revert so that restoring the finance array
                // does not trigger UpdateModel on the finance editor, which is cancelled on its
                // own right after.
                EditObj!.PropChanged.DelHandler(OnEditObj_PropertyChanged);

                EditObj!.RevertChanges();
                RowFinEditVM!.CancelModel();

                // Passing true makes ensureSalValData revert each cached value record before it is
                // handed back to its editor, and the summaries are then refreshed.
                ApplySalValData(true);

                // The handler is re-attached only to the same row, so that row keeps a single
                // subscription.
                EditObj!.PropChanged.AddHandler(OnEditObj_PropertyChanged);
            }
        }

        //-------------------------------------------------
        // IsDirty virtual
        //-------------------------------------------------
        public override bool IsDirty
        {
            get
            {
                bool result = false;
                // Both parts must exist, so before a row is loaded or before initialization the VM
                // reports not dirty.
                if (EditObj is not null && RowFinEditVM is not null)
                {
                    result = EditObj!.IsDirty || RowFinEditVM!.IsDirty;
                }
                return result;
            }
        }

        //-------------------------------------------------
        // IsChanged virtual
        //-------------------------------------------------
        public override bool IsChanged
        {
            get
            {
                bool result = false;
                // The same rule as IsDirty applies: the result stays false until both a row and
                // the finance editor exist.
                if (EditObj is not null && RowFinEditVM is not null)
                {
                    result = EditObj!.IsChanged || RowFinEditVM!.IsChanged;
                }
                return result;
            }
        }

        //-------------------------------------------------
        // IsPerValDisplay
        //-------------------------------------------------
        internal bool IsPerValDisplay(object? foreignKeyField)
        {
            // Value editors pass their field key as object. Anything that is not a
            // SalRowData.EField, including null, falls to default and yields false.
            switch (foreignKeyField as SalRowData.EField?)
            {
                case SalRowData.EField.keyCOUNT_SALVAL:
                    // The result is true only when this column's mode is ValueFix. With no row,
                    // comparing null to ValueFix gives false.
                    return EditObj?.fldCOUNT_MODE == ESalEntryMode.ValueFix;
                case SalRowData.EField.keyUNIT_SALVAL:
                    return EditObj?.fldUNIT_MODE == ESalEntryMode.ValueFix;
                case SalRowData.EField.keyRATE_SALVAL:
                    return EditObj?.fldRATE_MODE == ESalEntryMode.ValueFix;
                case SalRowData.EField.keyVALUE_SALVAL:
                    return EditObj?.fldVALUE_MODE == ESalEntryMode.ValueFix;
                default:
                    return false;
            }
        }

        //-------------------------------------------------
        // ensureSalValData
        //-------------------------------------------------
        private SalValData? ensureSalValData(bool revertChanges, int keySalVal)
        {
            SalValData? result = null;

            // Without a row nothing is looked up and null is returned.
            if (EditObj is not null)
            {
                // This lookup needs m_salValList, which InitVMDataAsync sets.
                result = m_salValList!.GetObjDataByKey<SalValData>(keySalVal);
                // When no cached record exists for the key, a fresh record is created that
                // inherits the row's RecSTORE and RecVIEW and is finished with FinalizeObjInit
                // before use. It is not added to the cache here.
                if (result is null)
                {
                    result = new SalValData() {
                        RecSTORE = EditObj!.RecSTORE,
                        RecVIEW = EditObj!.RecVIEW
                    };
                    result.FinalizeObjInit();
                }
                else if (revertChanges)
                {
                    // Only an existing cached record is reverted, since a freshly created one has
                    // nothing to revert.
                    result.RevertChanges();
                }
            }

            return result;
        }

        //-------------------------------------------------
        // DefBrowserCmd
        //-------------------------------------------------
        public void ExeDefBrowserCmd(object param) //ExecuteCommand
        {
            // The definition browser gets the row and all four value editors, in count, unit,
            // rate, value order.
            var _valEditVMs = new PerValEditVM<SalRowData>[] { RowValEditCount, RowValEditUnit, RowValEditRate, RowValEditValue }; 
            new SalRowDefBrowser().ShowModal(EditObj, _valEditVMs);

            // After ShowModal returns, the column modes may have changed, so all four summaries
            // are raised again.
            RaisePropChanged(nameof(vrtCOUNT_DISPLAY));
            RaisePropChanged(nameof(vrtUNIT_DISPLAY));
            RaisePropChanged(nameof(vrtRATE_DISPLAY));
            RaisePropChanged(nameof(vrtVALUE_DISPLAY));
        }

        public bool CanDefBrowserCmd(object param)
        {
            return EditObj is not null;
        }

        //-------------------------------------------------
        // SumBrowserCmd
        //-------------------------------------------------
        public void ExeSumBrowserCmd(object param) //ExecuteCommand
        {
            // The sum browser receives only the row.
            new SalRowSumBrowser().ShowModal(EditObj);
        }

        public bool CanSumBrowserCmd(object param)
        {
            return EditObj is not null;
        }

        //-------------------------------------------------
        // FinBrowserCmd
        //-------------------------------------------------
        public void ExeFinBrowserCmd(object param) //ExecuteCommand
        {
            // The finance browser is given the finance editor itself rather than the row, which is
            // the same instance SaveModel persists from.
            new SalRowFinBrowser().ShowModal(RowFinEditVM);
        }

        public bool CanFinBrowserCmd(object param)
        {
            return EditObj is not null;
        }
    }
}
