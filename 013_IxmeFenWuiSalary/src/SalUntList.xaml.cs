/*
 * Shows SalUntData records through a ViewModelObjList with SalUntEdit_VM as the editor and Enull
 * as its third type argument. The view derives from plain UserControl, not from a DxCat control.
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
    public class SalUntList_VM : ViewModelObjList<SalUntData, SalUntEdit_VM, Enull>
    {
        public SalUntList_VM() : base()
        {
            // All four form flags are set: new, save, cancel and clear.
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;
        }
    }

    /// <summary>
    /// Interaktionslogik für SalUntList.xaml
    /// </summary>
    public partial class SalUntList : UserControl, IDxMenuBoxCtrl
    {
        public SalUntList()
        {
            InitializeComponent();
        }
    }

}
