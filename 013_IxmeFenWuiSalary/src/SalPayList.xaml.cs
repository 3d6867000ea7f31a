/*
 * Shows SalPayData records through a ViewModelObjList with SalPayEdit_VM as the editor and int as
 * its third type argument, hosted in a DxCatVCrud control rather than DxCatHCrud.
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
    public class SalPayList_VM : ViewModelObjList<SalPayData, SalPayEdit_VM, int>
    {
        public SalPayList_VM() : base()
        {
            // All four form flags are set: new, save, cancel and clear.
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;
        }
    }

    /// <summary>
    /// Interaktionslogik für SalPayList.xaml
    /// </summary>
    public partial class SalPayList : DxCatVCrud, IDxMenuBoxCtrl
    {
        public SalPayList()
        {
            InitializeComponent();
        }
    }

}
