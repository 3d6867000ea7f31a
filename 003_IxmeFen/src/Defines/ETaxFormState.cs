namespace IxmeFen.Defines;
/// <summary>
/// Byte-backed. The states advance in value order, from None to Archive.
/// </summary>
public enum ETaxFormState : byte
{
    None,       // item not processed

    Todo,       // items to complete
    Work,       // items to complete, actual reminding
    Done,       // all info handled, form generated

    Archive,    // form archived with returned data, read only

    // the tax engine's names
    NEEDSOPEN = Todo, TAXPDFEDIT = Archive,
    Workday = Work, Complete = Done, ERLEDIGT = Done, ClosedWaiting = Done, IstMapped = Done, TaxationDone = Done, Converted = Archive
}
