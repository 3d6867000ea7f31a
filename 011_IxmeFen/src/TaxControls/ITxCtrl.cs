/*
 * Contract for a tax control on top of the two inherited interfaces: it exposes its form and line,
 * handles line property changes, starts and clears edits, and reports its menu, cell, total and
 * print state.
 */
namespace IxmeFen.TaxControls {

    using System;
    using System.Windows;

    public interface ITxCtrl : WpfTax.ITxBind, WpfControls.IDxCtrl {

      /// <summary>
      /// Form and line are held through WeakReference, so the control does not keep them alive; a
      /// reader must allow for Target being null.
      /// </summary>
      WeakReference FormReference { get; set; }
      WeakReference LineReference { get; set; }
      void        OnLineNPC      (object sender, System.ComponentModel.PropertyChangedEventArgs eArgs);
      bool        IsLineNPC      { get; set; }
      bool        IsLineVirtual  { get; set; }
      bool        IsLineDirty    { get; set; }

      DependencyProperty DPCellState     { get; }
      DependencyProperty DPIsCellContext { get; }

      bool        TryStartEdit  (System.Windows.Input.KeyEventArgs eArgs);
      bool        TryClearEdit  ();

      bool        IsMenuAvailable (bool launchPopup);
      bool        IsDialogCtrl    { get; set; }
      bool        NoPrint         { get; }

      Style       TxStyle         { get; }
      WpfTax.EMenuType MenuType     { get; }
      WpfTax.ITaxCell CellContext  { get; set; }
      bool IsCellContext {  get; set; }
      WpfTax.ECellState CellState       { get; }
      bool        IsTotal         { get; }
      bool        IsForwarded     { get; }

      bool        IsTaskItem      { get; }

      }

    }
