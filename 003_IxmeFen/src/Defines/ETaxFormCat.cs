namespace IxmeFen.Defines;
/// <summary>
/// Byte-backed. The values follow declaration order from Category01 = 1 up to Category16 = 16.
/// </summary>
public enum ETaxFormCat : byte
{
    None,
    // natural persons
    // !! category 1 and 2 are the same in 2020
    Category01,
    Category02,
    Category03,
    Category04,
    // legal entities
    Category05,
    // natural persons
    Category06,
    // legal entities
    Category07,
    // natural persons
    Category08,
    Category09,
    // legal entities
    Category10 = 10,
    Category11,
    Category12,
    Category13,
    Category14,
    // natural persons
    Category15,
    // documents only
    Category16,
}
