/*
 * Code-behind for the SysUsrEdit user control; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace IxmeFen.WuiSystem
{
    public partial class SysUsrEdit : UserControl
    {
        public SysUsrEdit()
        {
            InitializeComponent();
        }
    }
}
