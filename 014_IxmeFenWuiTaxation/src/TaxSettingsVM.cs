/*
 * Page view-model for tax settings that exposes five commands. Save and cancel are disabled by
 * default, and three always-enabled commands each open a modal dialog. Every handler is virtual,
 * so subclasses can replace both the actions and their enabled state.
 */
using System.Windows;

using IxmeFen.Defines;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiTaxation {
    //*******************************************************************
    public class TaxSettingsVM
        : ViewModelPage {
        //---------------------------------------------------------------
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand EnhanceRefCmd { get; private set; }
        public VMCommand EnhanceStaCmd { get; private set; }
        public VMCommand EnhanceTitCmd { get; private set; }

        //---------------------------------------------------------------
        public TaxSettingsVM() {
            // Each command pairs an execute method with the can-execute method that decides
            // whether it is enabled.
            FormSaveCmd = new( ExeFormSaveCmd, CanFormSaveCmd );
            FormCancelCmd = new( ExeFormCancelCmd, CanFormCancelCmd );
            EnhanceRefCmd = new VMCommand( ExeEnhanceRefCmd, CanEnhanceRefCmd );
            EnhanceStaCmd = new VMCommand( ExeEnhanceStaCmd, CanEnhanceStaCmd );
            EnhanceTitCmd = new VMCommand( ExeEnhanceTitCmd, CanEnhanceTitCmd );
        }

        //---------------------------------------------------------------
        public virtual void ExeFormSaveCmd( object param ) {
        }

        /// <summary>
        /// Returns false, so save stays disabled unless a subclass overrides it.
        /// </summary>
        public virtual bool CanFormSaveCmd( object param ) {
            return false;
        }

        public virtual void ExeFormCancelCmd( object param ) {
        }

        /// <summary>
        /// Returns false, so cancel stays disabled unless a subclass overrides it.
        /// </summary>
        public virtual bool CanFormCancelCmd( object param ) {
            return false;
        }

        public virtual void ExeEnhanceRefCmd( object param ) {
            // Creates a new dialog instance on every run and shows it modally.
            new TaxEnhanceRefDlg().ShowModal();
        }
        public virtual bool CanEnhanceRefCmd( object param ) {
            // Always true, so this command is always enabled; the two commands below follow the
            // same pattern with their own dialogs.
            return true;
        }

        public virtual void ExeEnhanceStaCmd( object param ) {
            new TaxEnhanceStaDlg().ShowModal();
        }
        public virtual bool CanEnhanceStaCmd( object param ) {
            return true;
        }

        public virtual void ExeEnhanceTitCmd( object param ) {
            new TaxEnhanceTitDlg().ShowModal();
        }
        public virtual bool CanEnhanceTitCmd( object param ) {
            return true;
        }
        //---------------------------------------------------------------
    }
}
