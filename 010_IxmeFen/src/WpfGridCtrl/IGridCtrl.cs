using System.Collections;

namespace IxmeFen.WpfGridCtrl
{
    /// <summary>A data grid as the exports (Excel) read it: the rows it shows.</summary>
    public interface IGridCtrl
    {
        IEnumerable ItemsSource { get; }
    }
}
