/*
 * Declares inheritable attached properties that tell tax controls which form cell, Prs cell or
 * table line they show, and resolves those settings into model objects. Every property is
 * registered with Inherits, so a value set on a container reaches all descendants unless one of
 * them overrides it. Changing FrmView, FrmCol, TblView, TblPage or TblRow runs OnTxBindingChanged,
 * which makes the affected control rebuild its binding. PrsCol, FrmData, TblData and
 * TblLineActivation have no such callback. The static Resolve and Evaluate methods take an
 * ITxFrmItem or ITblCalc plus binding settings, replace string keys and TxBind.Evaluate sentinels
 * with resolved values, and index into TaxData.
 */
using System;
using System.Windows;

using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.TaxControls;
/// <summary>
/// Attached properties binding tax controls to form cells and table lines
/// </summary>
public class TxBinding : DependencyObject
{
    #region static fields

    /// <summary>
    /// Owner type passed to every RegisterAttached call in this class.
    /// </summary>
    private static readonly Type ThisType = typeof(TxBinding);

    #endregion

    #region static ctor
    /// <summary>
    /// Empty body; the static field initializers that register the properties run before it.
    /// </summary>
    static TxBinding()
    {
    }
    #endregion

    #region PrsCol

    /// <summary>PrsColProperty</summary>
    public static readonly DependencyProperty PrsColProperty = DependencyProperty.RegisterAttached(
            "PrsCol", typeof(EPrsCol), ThisType,
            new FrameworkPropertyMetadata(EPrsCol.P0, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetPrsCol
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static EPrsCol GetPrsCol(DependencyObject obj) { return (EPrsCol)obj.GetValue(PrsColProperty); }

    /// <summary>
    /// SetPrsCol
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetPrsCol(DependencyObject obj, EPrsCol value) { obj.SetValue(PrsColProperty, value); }

    #endregion

    #region FrmData

    /// <summary>FrmDataProperty</summary>
    public static readonly DependencyProperty FrmDataProperty = DependencyProperty.RegisterAttached(
            "FrmData", typeof(object), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetFrmData
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static object GetFrmData(DependencyObject obj) { return obj.GetValue(FrmDataProperty); }

    /// <summary>
    /// SetFrmData
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetFrmData(DependencyObject obj, object value) { obj.SetValue(FrmDataProperty, value); }

    #endregion

    #region FrmView

    /// <summary>FrmViewProperty</summary>
    public static readonly DependencyProperty FrmViewProperty = DependencyProperty.RegisterAttached(
            "FrmView", typeof(int), ThisType,
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits, OnTxBindingChanged));

    /// <summary>
    /// GetFrmView
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int GetFrmView(DependencyObject obj) { return (int)obj.GetValue(FrmViewProperty); }

    /// <summary>
    /// SetFrmView
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetFrmView(DependencyObject obj, int value) { obj.SetValue(FrmViewProperty, value); }

    #endregion

    #region FrmCol

    /// <summary>FrmColProperty</summary>
    public static readonly DependencyProperty FrmColProperty = DependencyProperty.RegisterAttached(
            "FrmCol", typeof(EFrmCol), ThisType,
            new FrameworkPropertyMetadata(EFrmCol.Common, FrameworkPropertyMetadataOptions.Inherits, OnTxBindingChanged));

    /// <summary>
    /// GetFrmCol
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static EFrmCol GetFrmCol(DependencyObject obj) { return (EFrmCol)obj.GetValue(FrmColProperty); }

    /// <summary>
    /// SetFrmCol
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetFrmCol(DependencyObject obj, EFrmCol value) { obj.SetValue(FrmColProperty, value); }

    #endregion

    #region TblData

    /// <summary>TblDataProperty</summary>
    public static readonly DependencyProperty TblDataProperty = DependencyProperty.RegisterAttached(
            "TblData", typeof(object), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetTblData
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static object GetTblData(DependencyObject obj) { return obj.GetValue(TblDataProperty); }

    /// <summary>
    /// SetTblData
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTblData(DependencyObject obj, object value) { obj.SetValue(TblDataProperty, value); }

    #endregion

    #region TblView

    /// <summary>TblViewProperty</summary>
    public static readonly DependencyProperty TblViewProperty = DependencyProperty.RegisterAttached(
            "TblView", typeof(int), ThisType,
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits, OnTxBindingChanged));

    /// <summary>
    /// GetTblView
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int GetTblView(DependencyObject obj) { return (int)obj.GetValue(TblViewProperty); }

    /// <summary>
    /// SetTblView
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTblView(DependencyObject obj, int value) { obj.SetValue(TblViewProperty, value); }

    #endregion

    #region TblPage

    /// <summary>TblPageProperty</summary>
    public static readonly DependencyProperty TblPageProperty = DependencyProperty.RegisterAttached(
            "TblPage", typeof(int), ThisType,
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits, OnTxBindingChanged));

    /// <summary>
    /// GetTblPage
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int GetTblPage(DependencyObject obj) { return (int)obj.GetValue(TblPageProperty); }

    /// <summary>
    /// SetTblPage
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTblPage(DependencyObject obj, int value) { obj.SetValue(TblPageProperty, value); }

    #endregion

    #region TblRow

    /// <summary>TblRowProperty</summary>
    public static readonly DependencyProperty TblRowProperty = DependencyProperty.RegisterAttached(
            "TblRow", typeof(int), ThisType,
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.Inherits, OnTxBindingChanged));

    /// <summary>
    /// GetTblRow
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int GetTblRow(DependencyObject obj) { return (int)obj.GetValue(TblRowProperty); }

    /// <summary>
    /// SetTblRow
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTblRow(DependencyObject obj, int value) { obj.SetValue(TblRowProperty, value); }

    #endregion

    /// <summary>
    /// Shared change callback for the view, column, page and row properties. It works out which
    /// kind of control changed and asks that control to rebuild from its current context. Because
    /// the properties inherit, a change on a container runs this for every descendant whose
    /// inherited value changes.
    /// </summary>
    private static void OnTxBindingChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        // NewValue is read as an int and compared with the TxBind.Binding sentinel, and no rebuild
        // happens when it equals that sentinel. For example, setting TblRow to 5 on a container
        // rebuilds each tax control inside it, while setting it to TxBind.Binding leaves them
        // untouched.
        if ((int)eArgs.NewValue != TxBind.Binding)
        {
            // The branches are tried in order and only the first match runs, so a control
            // implementing ITxCtrl is handled here even if it is also one of the concrete types
            // below.
            if (dpObj is ITxCtrl txCtrl)
            {
                // With neither a cell context nor a host DataContext there is nothing to resolve
                // from, so the control is left as it is.
                if(txCtrl.CellContext != null || txCtrl.HostControl.DataContext != null)
                {
                    // Both contexts are passed along, and either one may still be null at this
                    // point.
                    TxCtrlExtension.ProcessTxCellContext(txCtrl, txCtrl.CellContext, txCtrl.HostControl.DataContext);
                }
            }
            else if (dpObj is TxBool)
            {
                (dpObj as TxBool).DoBinding();
            }
            else if (dpObj is TxLineCmd)
            {
                (dpObj as TxLineCmd).BuildBinding((dpObj as TxLineCmd).DataContext);
            }
            else if (dpObj is TxCount)
            {
                (dpObj as TxCount).BuildBinding();
            }
            else if (dpObj is TxTableContext)
            {
                (dpObj as TxTableContext).BindTaxTable((dpObj as TxTableContext).DataContext);
            }
        }
    }

    #region TblLineActivation

    /// <summary>TblLineActivationProperty</summary>
    public static readonly DependencyProperty TblLineActivationProperty = DependencyProperty.RegisterAttached(
            "TblLineActivation", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

    /// <summary>
    /// GetTblLineActivation
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool GetTblLineActivation(DependencyObject obj) { return (bool)obj.GetValue(TblLineActivationProperty); }

    /// <summary>
    /// SetTblLineActivation
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    public static void SetTblLineActivation(DependencyObject obj, bool value) { obj.SetValue(TblLineActivationProperty, value); }

    #endregion

    #region ResolveCell Support

    /// <summary>
    /// ResolveFrmCell
    /// </summary>
    /// <param name="txFrmItem"></param>
    /// <param name="tblCalc"></param>
    /// <param name="txBind"></param>
    /// <returns></returns>
    public static ITaxCell ResolveFrmCell(ITxFrmItem txFrmItem, ITblCalc tblCalc, ITxBind txBind)
    {
        ITaxCell txCell = null;

        TaxData taxData = null;
        object frmData  = null;
        int    frmView  = 0;
        object frmItm   = null;

        // The column comes straight from the binding on both paths; only data, view and item go
        // through resolution.
        EFrmCol frmCol  = txBind.FrmCol;

        // A form item takes precedence over tblCalc. If both are null, taxData stays null and the
        // method returns null.
        if (txFrmItem != null)
        {
            taxData = txFrmItem.TaxData;

            // A string FrmData is a key that the form item maps to the real form data; any other
            // value, including null, is used as is.
            frmData = txBind.FrmData is string keyFrmData ? txFrmItem.ResolveFrmData(keyFrmData) : txBind.FrmData;
            // The view must be resolved after frmData because ResolveFrmView takes the resolved
            // data. For example, FrmData "K" with FrmView equal to TxBind.Evaluate first maps "K",
            // then asks for that data's view.
            frmView = txBind.FrmView == TxBind.Evaluate ? txFrmItem.ResolveFrmView(frmData) : txBind.FrmView;
            // Item resolution comes last because it needs both the resolved data and the resolved
            // view.
            frmItm  = txBind.FrmItm  is string keyFrmItm  ? txFrmItem.ResolveFrmItm(frmData, frmView, keyFrmItm) : txBind.FrmItm;
        }
        else if (tblCalc != null)
        {
            taxData = tblCalc.TaxData;

            // Without a form item nothing is resolved: string keys and the Evaluate sentinel reach
            // the indexers below unchanged.
            frmData = txBind.FrmData;
            frmView = txBind.FrmView;
            frmItm  = txBind.FrmItm;
        }

        if (taxData != null)
        {
            // Convert.ToInt32 turns a null item into 0 and a numeric string such as "12" into 12,
            // so FrmItm may be an int, a boxed number or digit text. FrmCol then picks the cell
            // from that item.
            txCell   = taxData.Frm[frmData].View[frmView].Itm[Convert.ToInt32(frmItm)][frmCol];
        }
            
        return txCell;
    }

    /// <summary>
    /// ResolvePrsCell
    /// </summary>
    /// <param name="txFrmItem"></param>
    /// <param name="txBind"></param>
    /// <returns></returns>
    public static ITaxCell ResolvePrsCell(ITxFrmItem txFrmItem, ITxBind txBind)
    {
        ITaxCell txCell = null;

        TaxData taxData = txFrmItem?.TaxData;
        object prsItm   = null;
        // None is only a starting value; the next statements always overwrite both prsItm and
        // prsCol.
        EPrsCol prsCol  = EPrsCol.None;

        // Unlike ResolveFrmCell, txFrmItem resolves a string PrsItm or an Evaluate PrsCol only
        // when it is present; with a null form item taxData stays null and null is returned.
        prsItm = txFrmItem != null && txBind.PrsItm is string keyPrsItm ? txFrmItem.ResolvePrsItm(keyPrsItm) : txBind.PrsItm;
        // The column is resolved from the already resolved prsItm, so the item has to be worked
        // out first. A PrsCol other than Evaluate is used directly.
        prsCol = txBind.PrsCol == EPrsCol.Evaluate && txFrmItem != null
               ? txFrmItem.ResolvePrsCol(prsItm) : txBind.PrsCol;

        if (taxData != null)
        {
            // Looks up the Prs entry by item and then the cell by column. Unlike the form path
            // there is no int conversion, so prsItm is passed as whatever object it resolved to.
            txCell  = taxData.Prs[prsItm][prsCol];
        }

        return txCell;
    }

    #endregion

    #region ResolveTblLine Support

    /// <summary>
    /// EvaluateTblView
    /// </summary>
    /// <param name="txFrmItem"></param>
    /// <param name="tblData"></param>
    /// <param name="tblView"></param>
    /// <returns></returns>
    public static TblView EvaluateTblView(ITxFrmItem txFrmItem, object tblData, int tblView)
    {
        // txFrmItem must not be null here, since every path uses it, including the final TaxData
        // lookup. A string tblData is a key resolved through it; other values are used as is.
        object txData = tblData is string txStr ? txFrmItem.ResolveTblData(txStr) : tblData;
        // The view is resolved from the resolved data, so this step must follow the data step; a
        // concrete view number is kept.
        int    txView = tblView == TxBind.Evaluate ? txFrmItem.ResolveTblView(txData) : tblView;

        // Returns the whole view of the table, whereas EvaluateTblLine goes further down to page
        // and row.
        return txFrmItem.TaxData.Tbl[txData].View[txView];
    }

    /// <summary>
    /// EvaluateTblLine
    /// </summary>
    /// <param name="txFrmItem"></param>
    /// <param name="tblData"></param>
    /// <param name="tblView"></param>
    /// <param name="tblPage"></param>
    /// <param name="tblRow"></param>
    /// <returns></returns>
    public static ITblLine EvaluateTblLine(ITxFrmItem txFrmItem, object tblData, int tblView, int tblPage, int tblRow)
    {
        if (txFrmItem != null)
        {
            // Each step feeds the next: data first, then the view from the data, then the page
            // from data and view. For example, TblData "T", TblView 2 and TblPage equal to
            // TxBind.Evaluate resolve "T", keep view 2, and ask ResolveTblPage for the page of
            // view 2 of that data.
            tblData = tblData is string txStr ? txFrmItem.ResolveTblData(txStr) : tblData;
            tblView = tblView == TxBind.Evaluate ? txFrmItem.ResolveTblView(tblData) : tblView;
            // tblRow has no resolve step, so the caller must pass a concrete row number.
            tblPage = tblPage == TxBind.Evaluate ? txFrmItem.ResolveTblPage(tblData, tblView) : tblPage;
        }

        // The null check above only guards the resolve steps; a null form item yields no table
        // here.
        TblData taxTbl  = txFrmItem?.TaxData.Tbl[tblData];
        // The result is null when taxTbl is null; otherwise the view, page and row indexers are
        // applied in turn and their line is returned.
        return taxTbl?.View[tblView].Page[tblPage].Row[tblRow];
    }
    #endregion
}
