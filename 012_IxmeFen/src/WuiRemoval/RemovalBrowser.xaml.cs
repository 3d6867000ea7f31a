using IxmeFen.XamlControls;

namespace IxmeFen.WuiRemoval
{
    /// <summary>
    /// Dialog that asks before a record is removed and lists what keeps it (RemovalQueryVM).
    /// </summary>
    public partial class RemovalBrowser : DxChildWnd
    {
        public RemovalBrowser()
        {
            InitializeComponent();
        }
    }
}
