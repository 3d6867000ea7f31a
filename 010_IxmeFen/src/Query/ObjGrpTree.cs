/*
 * Holds the tree key for one grouped row, built from a column field and a group title, along with
 * header and footer keys and the expand and temporary flags.
 */
using IxmeFen.Defines;

namespace IxmeFen.Query
{
    /// <summary>
    /// Class information for objects displayed in group or tree arrangement.
    /// </summary>
    public class ObjGrpTree
    {
        private string m_keyTree = string.Empty;

        public ObjGrpTree(string fieldName, string grpFullTitle)
        {
            KeyTree = ComposeKey(fieldName, grpFullTitle);
            KeyHdrInfo = Guid.Empty;
            KeyFtrInfo = Guid.Empty;
        }

        #region METHODS

        /// <summary>
        /// Joins the parts with a pipe, so field "Region" and title "North" give "Region|North"; a
        /// null part becomes an empty string in the concatenation.
        /// </summary>
        public static string ComposeKey(string columnField, string grpFullTitle)
        {
            return columnField + "|" + grpFullTitle;
        }

        #endregion

        #region PROPERTIES

        public string KeyTree
        {
            get { return m_keyTree; }
            private set { m_keyTree = value; }
        }

        public Guid KeyHdrInfo { get; set; } = Guid.Empty;
        public Guid KeyFtrInfo { get; set; } = Guid.Empty;
        public bool IsExpanded { get; set; } = false;
        public bool IsTemporary { get; set; } = false;

        #endregion
    }
}
