/*
 * Shows SalNlaData records through a ViewModelSalList that uses SalNlaEdit_VM as its editor,
 * hosted in a DxCatHCrud control that loads its XAML.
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
    public class SalNlaList_VM : ViewModelSalList<SalNlaData, SalNlaEdit_VM, Enull>
    {
        public SalNlaList_VM() : base()
        {
            // Unlike the Bst, Elm and Lse lists, this one also sets the new and clear flags, and
            // sets MinRecordCount to 1.
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;
            MinRecordCount = 1;
        }
    }

    /// <summary>
    /// Interaktionslogik für SalNlaList.xaml
    /// </summary>
    public partial class SalNlaList : DxCatHCrud, IDxMenuBoxCtrl
    {
        public SalNlaList()
        {
            InitializeComponent();
        }
    }


}
