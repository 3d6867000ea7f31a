namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalRowEdit.xaml
    /// </summary>
    public partial class SalRowEdit
    {
        public SalRowEdit()
        {
            // Loads the XAML layout, which holds only the root grid.
            InitializeComponent();
        }
    }
}
