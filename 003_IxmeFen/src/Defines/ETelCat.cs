/*
 * Phone categories stored as a byte; None is 0, and three placeholder values close the list.
 */
namespace IxmeFen.Defines;
public enum ETelCat : byte
{
    None,
    Corporate,
    Private,
    Mobile,
    Work,
    Fax,
    Undefined1,
    Undefined2,
    Undefined3,
}
