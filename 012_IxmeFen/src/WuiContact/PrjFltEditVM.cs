/*
 * Edit view model for PrjFltData that adds no members of its own, so all editing behavior comes
 * from ViewModelObjEdit.
 */
using System.Windows;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.List;

namespace IxmeFen.WuiContact
{
    public class PrjFltEditVM : ViewModelObjEdit<PrjFltData>
    {
        #region Construction

        // PrjFltEditVM
        public PrjFltEditVM()
            : base()
        {
        }

        #endregion
    }
}
