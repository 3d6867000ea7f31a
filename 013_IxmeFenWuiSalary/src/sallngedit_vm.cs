using System.ComponentModel;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Editor-Support for data by using <see cref="SalLngData"/>.
    /// </summary>
    public class SalLngEdit_VM : ViewModelObjEdit<SalLngData>
    {
        /// <summary>
        /// All editing behaviour for SalLngData records comes from the base class.
        /// </summary>
        public SalLngEdit_VM() {
        }
    }
} // namespace IxmeFen.WuiSalary
