using IxmeFen.Defines;

namespace IxmeFen.Query
{
    /// <summary>
    /// Class to remember the selected row to be focused.
    /// </summary>
    public class RowSelection
    {
        /// <summary>
        /// Remembers which row to focus again: its row type, its data key, and the tree key of the
        /// group it sits in.
        /// </summary>
        public ERowType RowType { get; set; }
        public Guid KeyData { get; set; } = Guid.Empty;
        public string KeyTree { get; set; }
    }
}
