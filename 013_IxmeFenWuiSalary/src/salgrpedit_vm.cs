using System.ComponentModel;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Editor-Support for group data by using <see cref="SalGrpData"/>.
    /// </summary>
    public class SalGrpEdit_VM : ViewModelObjEdit<SalGrpData>
    {
        /// <summary>
        /// All editing behaviour for group records comes from ViewModelObjEdit.
        /// </summary>
        public SalGrpEdit_VM() {
        }
    }
} // namespace IxmeFen.WuiSalary
