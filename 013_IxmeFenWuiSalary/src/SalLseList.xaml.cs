/*
 * Shows SalLseData records through a ViewModelSalList that uses SalLseEdit_VM as its per-record
 * editor, hosted in a DxCatHCrud control that loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;

using IxmeFen.Messaging;
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    public class SalLseList_VM : ViewModelSalList<SalLseData, SalLseEdit_VM, Enull>
    {
        public SalLseList_VM() : base()
        {
            // Only the save and cancel flags are set here, so the new and clear flags keep their
            // base values.
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
        }
    }

    /// <summary>
    /// Interaktionslogik für SalLseList.xaml
    /// </summary>
    public partial class SalLseList : DxCatHCrud, IDxMenuBoxCtrl
    {
        public SalLseList()
        {
            InitializeComponent();
        }
    }


}
