/*
 * Row view model for the assignments in AdrPrjCreditVM; it adds nothing to
 * ChoiceModel_VM<PrsTortezaAssign>.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Model;
using IxmeFen.Query;
using IxmeFen.Mvvm;

using IxmeFen.Client;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiContact
{
    public class TORTEZAAssign_VM : ChoiceModel_VM<PrsTortezaAssign>
    {
    }

} //namespace IxmeFen.WuiContact
