/*
 * View model and user control for address settings. The view model's save and cancel commands
 * route to virtual execute and can-execute methods, which derived view models can override and
 * which here always allow the command to run.
 */
using System.Windows;

using IxmeFen.Client;
using IxmeFen.Logging;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiContact {
    public class AdrSettingsVM : ViewModelPage {

        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }

        public AdrSettingsVM() {
            // Each command is bound to an overridable method pair, so a subclass changes behaviour
            // without rewiring the commands.
            FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);
        }

        #region methods

        public virtual void ExeFormSaveCmd(object param) {
        }

        public virtual bool CanFormSaveCmd(object param) {
            return true;
        }

        public virtual void ExeFormCancelCmd(object param) {
        }

        public virtual bool CanFormCancelCmd(object param) {
            return true;
        }

        #endregion
    }

    public partial class AdrSettings : System.Windows.Controls.UserControl, IDxMenuBoxCtrl {

        #region constructor

        public AdrSettings() {
            this.InitializeComponent();
        }

        #endregion
    }
}
