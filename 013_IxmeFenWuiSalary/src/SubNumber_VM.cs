/*
 * Wraps one sub-number string as a SubNumber; replacing it raises a property-changed notification.
 */
using IxmeFen.Model;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
  public class SubNumber_VM : PropNotify
  {
    public SubNumber_VM(string subNumber) => EditObj = new SubNumber(subNumber);
    public SubNumber EditObj { get => m_editObj; set => SetPropChanged(ref m_editObj, value); }

    private SubNumber m_editObj;
  }
}
