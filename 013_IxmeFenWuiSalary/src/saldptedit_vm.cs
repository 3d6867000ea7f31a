using System.ComponentModel;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Editor-Support for department data by using <see cref="SalDptData"/>.
    /// </summary>
    public class SalDptEdit_VM : ViewModelObjEdit<SalDptData>
    {
        /// <summary>
        /// All editing behaviour for department records comes from ViewModelObjEdit.
        /// </summary>
        public SalDptEdit_VM() {
        }
    }
} // namespace IxmeFen.WuiSalary
