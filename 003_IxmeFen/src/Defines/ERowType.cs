namespace IxmeFen.Defines;
/// <summary>
/// Header sorts before items (0) and footer after them, so ordering by value gives header, items,
/// footer.
/// </summary>
public enum ERowType
{
    Hdr = -1,
    Itm = 0,
    Ftr = 1,
    // the grid query's names
    Header = Hdr, Row = Itm, Footer = Ftr,
}
