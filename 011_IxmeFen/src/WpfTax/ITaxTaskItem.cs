using System;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface for dynamic TaskItem creation/access ...
  /// </summary>
  public interface ITaxTaskItem
  {
    /// <summary>
    /// Parameters are the item, an int and a bool, passed to the handler in that order.
    /// </summary>
    Action<ITaxTaskItem, int, bool> OnTaskItemChanged { get; set; }

    // General descriptions:

    string KeyString { get; }
    string FormName { get; }
    string DisplayName { get; }
    string Comment { get; }

    // Data import and export:

    byte[] GetRawTaskData();
    /// <summary>
    /// Accepts the bytes produced by GetRawTaskData.
    /// </summary>
    void SetRawTaskData(byte[] rawData);
    ITaxCell GetCellResult();

    // Infrastructure state:

    bool IsCreated { get; }
  }
}
