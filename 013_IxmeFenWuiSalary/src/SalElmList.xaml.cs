/*
 * Shows SalElmData records through a ViewModelSalList that uses SalElmEdit_VM as its per-record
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
    public class SalElmList_VM : ViewModelSalList<SalElmData, SalElmEdit_VM, Enull>
    {
        public SalElmList_VM() : base()
        {
            // Only the save and cancel flags are set here, so the new and clear flags keep their
            // base values.
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
        }
    }

    /// <summary>
    /// Interaktionslogik für SalElmList.xaml
    /// </summary>
    public partial class SalElmList : DxCatHCrud, IDxMenuBoxCtrl
    {
        public SalElmList()
        {
            InitializeComponent();
        }
    }


}
