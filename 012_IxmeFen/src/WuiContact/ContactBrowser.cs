/*
 * Child window for the contact browser, whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiContact {
    public partial class ContactBrowser : DxChildWnd {

        #region constructor

        public ContactBrowser() {
            InitializeComponent();
        }

        #endregion
    }
}
